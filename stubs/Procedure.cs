// Stand-in for the GeneXus .NET runtime (GeneXus.Procedure, GeneXus.Encryption): the base class of
// the procedures and the encryption they call.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context;
		protected bool IsMain;

		public abstract void initialize();

		public virtual void cleanup()
		{
		}

		protected msglist GX_msglist => context.GX_msglist;

		/// <summary>Ends the procedure's run; this stand-in has no request or process of its own to end.</summary>
		protected void ExitApp()
		{
		}

		protected string Encrypt64(string text, string key) => Convert.ToBase64String(Encryption.Crypto.Aes(key, true, Encoding.UTF8.GetBytes(text)));

		/// <summary>Text that does not decrypt with the key gives "".</summary>
		protected string Decrypt64(string text, string key)
		{
			try
			{
				return Encoding.UTF8.GetString(Encryption.Crypto.Aes(key, false, Convert.FromBase64String(text)));
			}
			catch (Exception e) when (e is FormatException || e is CryptographicException)
			{
				return "";
			}
		}

		protected string UriEncrypt64(string text, string key) => Encrypt64(text, key).Replace('+', '-').Replace('/', '_').TrimEnd('=');

		protected string formatLink(string link) => link;

		public static WaitCallback PropagateCulture(WaitCallback callback)
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			CultureInfo uiCulture = CultureInfo.CurrentUICulture;
			return state =>
			{
				CultureInfo.CurrentCulture = culture;
				CultureInfo.CurrentUICulture = uiCulture;
				callback(state);
			};
		}
	}
}

namespace GeneXus.Encryption
{
	public static class Crypto
	{
		private static readonly string serverKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
		private static readonly string encryptionKey = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

		public static string GetServerKey() => serverKey;

		public static string GetEncryptionKey() => encryptionKey;

		public static string CheckSum(string text, int length) => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).Substring(0, length);

		/// <summary>AES keyed by a hash of the key text, with a fixed IV: the same text and key give the same result.</summary>
		internal static byte[] Aes(string key, bool encrypt, byte[] data)
		{
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
				byte[] iv = new byte[16];
				return encrypt ? aes.EncryptCbc(data, iv) : aes.DecryptCbc(data, iv);
			}
		}
	}
}
