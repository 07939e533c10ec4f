// Stand-in for the GeneXus .NET runtime (GeneXus.Data and its ADO and NTier parts): datastores and
// cursors. The SQL Server statements of the procedures run on SQLite through Microsoft.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier.ADO;
using Microsoft.Data.Sqlite;

namespace GeneXus.Data
{
	public enum GXType { Int16, Int32, Decimal, NChar, NVarChar, Date }

	[Flags]
	public enum GxErrorMask { GX_NOMASK = 0, GX_MASKLOOPLOCK = 1 }

	public enum GxCacheFrequency { OFF }

	public interface IGxDataStore
	{
		GxSmartCacheProvider SmartCacheProvider { get; }
	}

	/// <summary>Keeps the names of the tables that were written, so cached reads of them can be dropped.</summary>
	public class GxSmartCacheProvider
	{
		public HashSet<string> UpdatedTables { get; } = new HashSet<string>();

		public void SetUpdated(string table) => UpdatedTables.Add(table);
	}
}

namespace GeneXus.Data.ADO
{
	public class GxConnection
	{
		public string UserId { get; set; } = "";
		public string UserPassword { get; set; } = "";
		public string Data { get; set; } = "";
		public short ShowPrompt { get; set; }
	}

	/// <summary>
	/// One datastore of a context. The first statement connects it: the procedure named by the
	/// setting Connection-Id-BeforeConnect runs first, then "Database=X;Server=Y;" opens the
	/// SQLite file Y/X.db under the application folder. SQLite checks no user or password.
	/// </summary>
	public class GxDataStore : IGxDataStore
	{
		private readonly IGxContext context;
		private SqliteConnection connection;
		private SqliteTransaction transaction;

		public GxDataStore(IGxContext context, string id)
		{
			this.context = context;
			Id = id;
		}

		public string Id { get; }
		public GxConnection Connection { get; } = new GxConnection();
		public GxSmartCacheProvider SmartCacheProvider { get; } = new GxSmartCacheProvider();

		/// <summary>A command in this datastore's transaction, which the first statement after a commit opens.</summary>
		internal SqliteCommand CreateCommand(string statement)
		{
			if (connection == null)
				Connect();
			if (transaction == null)
				transaction = connection.BeginTransaction(true);
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = statement;
			command.Transaction = transaction;
			return command;
		}

		private void Connect()
		{
			if (context.Config.TryGetValue("Connection-" + Id + "-BeforeConnect", out string procedure) && procedure.Trim().Length > 0)
				RunBeforeConnect(procedure.Trim());
			Dictionary<string, string> data = Connection.Data.Split(';', StringSplitOptions.RemoveEmptyEntries)
				.Select(part => part.Split('=', 2)).Where(pair => pair.Length == 2)
				.ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim(), StringComparer.OrdinalIgnoreCase);
			data.TryGetValue("Database", out string database);
			data.TryGetValue("Server", out string server);
			if (string.IsNullOrEmpty(database))
				throw new InvalidOperationException("Datastore " + Id + ": no database in connection data \"" + Connection.Data + "\"");
			string file = Path.Combine(context.GetPhysicalPath(), server ?? "", database + ".db");
			if (!File.Exists(file))
				throw new FileNotFoundException("Datastore " + Id + ": database file " + file + " not found", file);
			connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Mode = SqliteOpenMode.ReadWrite }.ToString());
			connection.Open();
		}

		private void RunBeforeConnect(string name)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Select(assembly => assembly.GetType("GeneXus.Programs." + name, false, true))
				.FirstOrDefault(found => found != null)
				?? throw new InvalidOperationException("BeforeConnect procedure not found: " + name);
			Object procedure = Activator.CreateInstance(type, context);
			type.GetMethod("execute", new[] { typeof(GxDataStore).MakeByRefType() }).Invoke(procedure, new Object[] { this });
		}

		internal void Commit()
		{
			transaction?.Commit();
			transaction = null;
		}

		/// <summary>Rolls back what was not committed and closes.</summary>
		internal void Close()
		{
			transaction?.Rollback();
			transaction = null;
			connection?.Close();
			connection = null;
		}
	}
}

namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		/// <summary>Reads the string values of the object "appSettings" of appsettings.json in the application folder.</summary>
		public static void LoadDataStores(IGxContext context)
		{
			string file = Path.Combine(context.GetPhysicalPath(), "appsettings.json");
			if (!File.Exists(file))
				return;
			using (JsonDocument settings = JsonDocument.Parse(File.ReadAllText(file)))
			{
				if (settings.RootElement.TryGetProperty("appSettings", out JsonElement appSettings))
				{
					foreach (JsonProperty setting in appSettings.EnumerateObject())
						context.Config[setting.Name] = setting.Value.GetString();
				}
			}
		}
	}

	public class ParDef
	{
		public ParDef(string name, GXType type, int length, int decimals)
		{
			Name = name;
			Type = type;
		}

		public string Name { get; }
		public GXType Type { get; }
	}

	public class CursorDef
	{
		public CursorDef(string name, string statement, bool hasNestedCursor, GxErrorMask errorMask, bool hasBlob, IDataStoreHelper parent, Object[] parms, int fetchSize, GxCacheFrequency cacheFrequency, bool isForFirst, bool hasLock)
			: this(name, statement, errorMask, parms)
		{
		}

		public CursorDef(string name, string statement, GxErrorMask errorMask, Object[] parms)
		{
			Name = name;
			Statement = statement;
			Parms = parms;
		}

		public string Name { get; }
		public string Statement { get; }
		public Object[] Parms { get; }
	}

	public interface IFieldGetter
	{
		short getShort(int column);
		int getInt(int column);
		decimal getDecimal(int column);
		string getString(int column, int length);
		DateTime getGXDate(int column);
		bool wasNull(int column);
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors();
		void getResults(int cursor, IFieldGetter rslt, Object[] buf);
	}

	public abstract class DataStoreHelperBase
	{
		/// <summary>The statement of a cursor given dynParam, and a short[] whose 1s mark the parameters left out.</summary>
		public virtual Object[] getDynamicStatement(int cursor, IGxContext context, Object[] dynConstraints) => null;
	}

	public interface ICursor
	{
	}

	public abstract class Cursor : ICursor
	{
		/// <summary>
		/// SQL Server syntax is rewritten for SQLite. The UPDLOCK and NOLOCK hints are removed, so
		/// a read meant to lock its rows for update locks no rows here, unlike SQL Server. Integer
		/// and yyyymmdd date conversions become plain literals, and an empty varbinary becomes an
		/// empty blob.
		/// </summary>
		private static readonly (Regex, string)[] dialect = {
			(new Regex(@"\s*WITH \((UPDLOCK|NOLOCK)\)", RegexOptions.IgnoreCase), ""),
			(new Regex(@"convert\(\s*int\s*,\s*(-?\d+)\s*\)", RegexOptions.IgnoreCase), "$1"),
			(new Regex(@"convert\(\s*DATETIME\s*,\s*'(\d{4})(\d{2})(\d{2})'\s*,\s*112\s*\)", RegexOptions.IgnoreCase), "'$1-$2-$3'"),
			(new Regex(@"convert\(\s*varbinary\(\d+\)\s*,\s*''\s*\)", RegexOptions.IgnoreCase), "X''") };

		protected Cursor(CursorDef def)
		{
			Def = def;
		}

		internal CursorDef Def { get; }
		internal Object[] DynConstraints { get; set; }
		internal short Status { get; set; }

		internal abstract void Execute(SqliteCommand command, IDataStoreHelper helper, int cursor, Object[] buffers);

		internal virtual void Next(IDataStoreHelper helper, int cursor, Object[] buffers)
		{
		}

		internal virtual void Close()
		{
		}

		/// <summary>The statement in SQLite's dialect, its parameters bound by name, leaving out those the dynamic statement omits.</summary>
		internal SqliteCommand Prepare(GxDataStore store, IGxContext context, IDataStoreHelper helper, int cursor, Object[] values)
		{
			string statement = Def.Statement;
			short[] omitted = null;
			if (DynConstraints != null)
			{
				Object[] dynamic = ((DataStoreHelperBase)helper).getDynamicStatement(cursor, context, DynConstraints);
				statement = (string)dynamic[0];
				omitted = (short[])dynamic[1];
			}
			foreach ((Regex pattern, string replacement) in dialect)
				statement = pattern.Replace(statement, replacement);
			SqliteCommand command = store.CreateCommand(statement);
			for (int i = 0; i < Def.Parms.Length; i++)
			{
				if (omitted != null && omitted[i] == 1)
					continue;
				ParDef parm = (ParDef)Def.Parms[i];
				Object value = values[i];
				// Dates are bound as yyyy-MM-dd text and decimals as double, so a decimal keeps
				// only double precision here, where a SQL Server decimal parameter is exact.
				if (parm.Type == GXType.Date)
					value = ((DateTime)value).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
				else if (value is decimal number)
					value = (double)number;
				command.Parameters.AddWithValue(parm.Name, value ?? DBNull.Value);
			}
			return command;
		}
	}

	/// <summary>A select: execute loads the first row into the buffers (status 0), or gives 101 when there is none.</summary>
	public class ForEachCursor : Cursor
	{
		private SqliteDataReader reader;

		public ForEachCursor(CursorDef def) : base(def)
		{
		}

		internal override void Execute(SqliteCommand command, IDataStoreHelper helper, int cursor, Object[] buffers)
		{
			Close();
			reader = command.ExecuteReader();
			Next(helper, cursor, buffers);
		}

		internal override void Next(IDataStoreHelper helper, int cursor, Object[] buffers)
		{
			if (reader != null && reader.Read())
			{
				Status = 0;
				helper.getResults(cursor, new GxFieldGetter(reader), buffers);
			}
			else
				Status = 101;
		}

		internal override void Close()
		{
			reader?.Dispose();
			reader = null;
		}
	}

	/// <summary>An insert or update: 101 when it changed no row, 1 when a constraint refused it, else 0.</summary>
	public class UpdateCursor : Cursor
	{
		public UpdateCursor(CursorDef def) : base(def)
		{
		}

		internal override void Execute(SqliteCommand command, IDataStoreHelper helper, int cursor, Object[] buffers)
		{
			try
			{
				Status = (short)(command.ExecuteNonQuery() == 0 ? 101 : 0);
			}
			catch (SqliteException e) when (e.SqliteErrorCode == 19)
			{
				Status = 1;
			}
		}
	}

	public interface IDataStoreProvider
	{
		void execute(int cursor, Object[] parms);
		short getStatus(int cursor);
		void readNext(int cursor);
		void close(int cursor);
		void dynParam(int cursor, Object[] dynConstraints);
	}

	/// <summary>Runs a helper's cursors on the context's Default datastore, filling the buffers of each.</summary>
	public class DataStoreProvider : IDataStoreProvider
	{
		private readonly IGxContext context;
		private readonly IDataStoreHelper helper;
		private readonly ICursor[] cursors;
		private readonly Object[][] buffers;

		public DataStoreProvider(IGxContext context, IDataStoreHelper helper, Object[][] buffers)
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
		}

		private Cursor Get(int cursor) => (Cursor)cursors[cursor];

		public void execute(int cursor, Object[] parms)
		{
			SqliteCommand command = Get(cursor).Prepare(context.GetDataStore("Default"), context, helper, cursor, parms);
			Get(cursor).Execute(command, helper, cursor, buffers[cursor]);
		}

		public short getStatus(int cursor) => Get(cursor).Status;

		public void readNext(int cursor) => Get(cursor).Next(helper, cursor, buffers[cursor]);

		public void close(int cursor) => Get(cursor).Close();

		/// <summary>The first element holds the constraint values that getDynamicStatement receives.</summary>
		public void dynParam(int cursor, Object[] dynConstraints) => Get(cursor).DynConstraints = (Object[])dynConstraints[0];
	}
}

namespace GeneXus.Data.NTier.ADO
{
	/// <summary>Reads the current row of a SQLite reader; columns count from 1.</summary>
	public class GxFieldGetter : GeneXus.Data.NTier.IFieldGetter
	{
		private static readonly DateTime[] emptyDates = { new DateTime(1, 1, 1), new DateTime(1753, 1, 1) };
		private readonly SqliteDataReader reader;

		public GxFieldGetter(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		private Object Value(int column) => reader.IsDBNull(column - 1) ? null : reader.GetValue(column - 1);

		public short getShort(int column) => Convert.ToInt16(Value(column) ?? 0);

		public int getInt(int column) => Convert.ToInt32(Value(column) ?? 0);

		public decimal getDecimal(int column) => Convert.ToDecimal(Value(column) ?? 0, CultureInfo.InvariantCulture);

		public string getString(int column, int length) => Convert.ToString(Value(column) ?? "", CultureInfo.InvariantCulture);

		/// <summary>NULL, 0001-01-01 and 1753-01-01 read as DateTime.MinValue.</summary>
		public DateTime getGXDate(int column)
		{
			Object value = Value(column);
			if (value == null)
				return DateTime.MinValue;
			DateTime date = Convert.ToDateTime(value, CultureInfo.InvariantCulture).Date;
			return emptyDates.Contains(date) ? DateTime.MinValue : date;
		}

		public bool wasNull(int column) => reader.IsDBNull(column - 1);
	}
}
