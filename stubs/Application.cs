// Stand-in for the GeneXus .NET runtime (GeneXus.Application, GeneXus.Http): the context that the
// procedures share, with its session, cookies, settings, messages, pop-ups and datastores.
using System;
using System.Collections.Generic;
using System.IO;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.Http
{
	public interface IGxSession
	{
		string Get(string key);
		void Set(string key, string value);
	}

	/// <summary>One user's session values; a key never set reads as "".</summary>
	public class GxSession : IGxSession
	{
		private readonly Dictionary<string, string> values = new Dictionary<string, string>();
		public string Get(string key) => values.TryGetValue(key, out string value) ? value : "";
		public void Set(string key, string value) => values[key] = value;
	}
}

namespace GeneXus.Application
{
	public interface IGxContext
	{
		short Gx_err { get; set; }
		msglist GX_msglist { get; }
		Dictionary<string, string> Config { get; }
		void SetDefaultTheme(string theme);
		void SetSubmitInitialConfig(IGxContext caller);
		GxDataStore GetDataStore(string id);
		IGxSession GetSession();
		string GetPhysicalPath();
		short FileExists(string fileName);
		string GetMessage(string id, string language);
		string GetCookie(string name);
		short SetCookie(string name, string value, string path, DateTime expires, string domain, int secure);
		int GetHttpSecure();
		void PopUp(string url, Object[] parms);
		void CommitDataStores(string name, IDataStoreProvider provider);
		void CloseConnections();
	}

	/// <summary>
	/// One user's context. The application folder is the current directory. What the procedures
	/// leave for the page (messages, pop-ups, cookies) is kept here, in order, for the host to read.
	/// </summary>
	public class GxContext : IGxContext
	{
		private static readonly Dictionary<string, string> messages = new Dictionary<string, string> {
			{ "GXM_noupdate", "No se pudo grabar el registro" } };
		private readonly Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>(StringComparer.OrdinalIgnoreCase);
		private IGxSession session = new GxSession();
		private Dictionary<string, string> cookies = new Dictionary<string, string>();

		public short Gx_err { get; set; }
		public msglist GX_msglist { get; } = new msglist();
		public Dictionary<string, string> Config { get; private set; } = new Dictionary<string, string>();
		public List<string> PopUps { get; } = new List<string>();
		public string Theme { get; private set; } = "";

		public void SetDefaultTheme(string theme) => Theme = theme;

		public void SetSubmitInitialConfig(IGxContext caller)
		{
			GxContext from = (GxContext)caller;
			session = from.session;
			cookies = from.cookies;
			Config = from.Config;
		}

		public GxDataStore GetDataStore(string id)
		{
			if (!dataStores.TryGetValue(id, out GxDataStore store))
			{
				store = new GxDataStore(this, id);
				dataStores[id] = store;
			}
			return store;
		}

		public IGxSession GetSession() => session;

		public string GetPhysicalPath() => Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;

		public short FileExists(string fileName) => (short)(File.Exists(Path.Combine(GetPhysicalPath(), fileName)) ? 1 : 0);

		public string GetMessage(string id, string language) => messages.TryGetValue(id, out string text) ? text : id;

		public string GetCookie(string name) => cookies.TryGetValue(name, out string value) ? value : "";

		public short SetCookie(string name, string value, string path, DateTime expires, string domain, int secure)
		{
			// Only the value is kept, for this context and any context that shares its cookies;
			// path, expiry, domain and secure are ignored and nothing reaches a browser, unlike
			// the GeneXus runtime, which adds the cookie to the HTTP response.
			cookies[name] = value;
			return 0;
		}

		/// <summary>No request reaches this stand-in over HTTPS.</summary>
		public int GetHttpSecure() => 0;

		/// <summary>
		/// Only the URL is recorded and the parameters are dropped, unlike the GeneXus runtime,
		/// which passes them to the page it opens.
		/// </summary>
		public void PopUp(string url, Object[] parms) => PopUps.Add(url);

		public void CommitDataStores(string name, IDataStoreProvider provider)
		{
			foreach (GxDataStore store in dataStores.Values)
				store.Commit();
		}

		public void CloseConnections()
		{
			foreach (GxDataStore store in dataStores.Values)
				store.Close();
		}
	}
}
