// Tests of the procedures in src/. Each test runs in a fresh application folder made the current
// directory (appsettings.json, gente.ini, data/gente.db from db/gente.sql), with one GxContext,
// so every database call goes through beforeconnect, leeservidor and gente.ini.
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;
using Microsoft.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gente.Tests;

/// <summary>A fresh application folder, its database and one user's context.</summary>
sealed class App : IDisposable
{
	/// <summary>
	/// Found once per run by walking up from the test binary folder to the folder that holds
	/// Gente.slnx; outside such a tree dir.Parent reaches null and the walk throws.
	/// </summary>
	static readonly string Root = FindRoot();
	/// <summary>
	/// Captured when the App is created and restored in Dispose.
	/// </summary>
	readonly string previous = Directory.GetCurrentDirectory();
	public readonly string Dir;
	/// <summary>
	/// One context per App, so a test's session, datastores and connections are those of one user.
	/// </summary>
	public readonly GxContext Ctx = new GxContext();

	static string FindRoot()
	{
		DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (!File.Exists(Path.Combine(dir.FullName, "Gente.slnx")))
			dir = dir.Parent;
		return dir.FullName;
	}

	/// <summary>Makes the folder, runs the rows' SQL on the new database and stores the global (Base "gente") unless told not to.</summary>
	public App(string rows = "", bool global = true)
	{
		// A GUID in the name gives each App a folder of its own under the temp directory.
		string dir = Path.Combine(Path.GetTempPath(), "gente-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Path.Combine(dir, "data"));
		foreach (string file in new[] { "appsettings.json", "gente.ini" })
			File.Copy(Path.Combine(Root, file), Path.Combine(dir, file));
		// The current directory is process-wide, which is why the assembly turns off parallel
		// tests; tests then use plain names such as "notas.txt" and File.Delete("gente.ini") in
		// this folder.
		Directory.SetCurrentDirectory(dir);
		// The trailing separator lets tests compare app.Dir + "gente.ini" with what
		// getgenteinipath returns.
		Dir = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar;
		// The schema and the test's rows run as one batch, with the rows after the schema so their
		// INSERTs find the tables, and all of it before the datastores load.
		Exec(File.ReadAllText(Path.Combine(Root, "db", "gente.sql")) + rows);
		DataStoreUtil.LoadDataStores(Ctx);
		// Most tests need Base "gente" for Default; the Setglobal test passes global: false to see
		// the empty base first.
		if (global)
			SetGlobal("gente");
	}

	public void SetGlobal(string database)
	{
		SdtsdtGlobal g = new SdtsdtGlobal(Ctx) { gxTpr_Base = database };
		new setglobal(Ctx).execute(ref g);
	}

	SqliteConnection Open()
	{
		// Closes the context's connections before the test opens its own on the same file.
		Ctx.CloseConnections();
		// Pooling=False makes disposing the connection release the file, so Dispose can delete the
		// folder.
		SqliteConnection c = new SqliteConnection("Data Source=" + Path.Combine(Dir, "data", "gente.db") + ";Mode=ReadWriteCreate;Pooling=False");
		c.Open();
		return c;
	}

	/// <summary>Runs SQL on the database with a connection of its own, after closing the context's.</summary>
	public void Exec(string sql)
	{
		using SqliteConnection c = Open();
		using SqliteCommand cmd = c.CreateCommand();
		cmd.CommandText = sql;
		cmd.ExecuteNonQuery();
	}

	/// <summary>The rows of a query, each row's columns joined by "|" (NULL as "").</summary>
	public List<string> Rows(string sql)
	{
		using SqliteConnection c = Open();
		using SqliteCommand cmd = c.CreateCommand();
		cmd.CommandText = sql;
		using SqliteDataReader r = cmd.ExecuteReader();
		List<string> rows = new List<string>();
		while (r.Read())
			rows.Add(string.Join("|", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r.GetValue(i), System.Globalization.CultureInfo.InvariantCulture))));
		return rows;
	}

	/// <summary>Runs beforeconnect on the context's datastore of that name.</summary>
	public GxConnection Connect(string id)
	{
		GxDataStore store = Ctx.GetDataStore(id);
		new beforeconnect(Ctx).execute(ref store);
		return store.Connection;
	}

	public string IniPath()
	{
		new getgenteinipath(Ctx).execute(out string path);
		return path;
	}

	public void Dispose()
	{
		// Order matters: connections are closed and pools cleared so no handle keeps the database
		// open, and the old directory is restored, before the folder is deleted.
		Ctx.CloseConnections();
		SqliteConnection.ClearAllPools();
		Directory.SetCurrentDirectory(previous);
		Directory.Delete(Dir, true);
	}
}

public class ProcedureTests
{
	/// <summary>
	/// Taken once per run, in the same yyyy-MM-dd form that HLFecTra reads back as.
	/// </summary>
	static readonly string Today = DateTime.Today.ToString("yyyy-MM-dd");

	static string Banco(App app, int corLiq, short banId, short funcion, short otros, short beneficiarios, string msgTxt = "")
	{
		// A starting msgTxt can be passed, so a test can see whether the procedure replaced it.
		new pgrababanco(app.Ctx).execute(ref corLiq, ref banId, ref funcion, ref otros, ref beneficiarios, ref msgTxt);
		return msgTxt;
	}

	static (bool, string) Verificar(App app, params int[] liquidaciones)
	{
		// Stores the list as the session XML that getsdtliquidacion reads, one item per
		// settlement; for 11 and 12 that is two SDTLiquidacion elements.
		app.Ctx.GetSession().Set("SDTLiquidaciones", "<SDTLiquidaciones xmlns=\"Gentexxxxgx16\">" + string.Concat(liquidaciones.Select(l =>
			"<SDTLiquidacion><CorrelativoLiquidacion>" + l + "</CorrelativoLiquidacion></SDTLiquidacion>")) + "</SDTLiquidaciones>");
		new getsdtliquidacion(app.Ctx).execute(out GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> list);
		// All four range arguments are 0, as in every test here.
		new verificarretencionsueldosrecelec(app.Ctx).execute(0, 0, 0, 0, list, out bool retorno, out string mensaje);
		return (retorno, mensaje);
	}

	// The retained-salary type RET (salary concept 5, meal-ticket concept 6).
	const string Retencion = "INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParValorNu) VALUES " +
		"('SUELDORET','TLID',1,'RET',0), ('SUELDORET','CONID',1,'',5), ('SUELDORET','CONIDTK',1,'',6); " +
		"INSERT INTO TipoLiq VALUES ('RET','Retenidos');";

	/// <summary>
	/// Every line gets HCobId 1, type SUE and concept 1; the plan goes into HConPlanRe and tipo
	/// into HConTipo.
	/// </summary>
	static string Linea(int liq, int fun, int lin, string plan, int tipo = 0) =>
		$"INSERT INTO HisLiq (HCorLiq, FunId, HCorLin, HCobId, TLId, HConId, HConTipo, HConPlanRe) VALUES ({liq},{fun},{lin},1,'SUE',1,{tipo},'{plan}');";

	// ---- One test a job ----

	[Fact]
	public void Beforeconnect_FillsTheDatastoresConnection()
	{
		using App app = new App();
		GxConnection c = app.Connect("Default");
		// The database comes from the global Base and the server from gente.ini; the user and the
		// decoded password come from the same file.
		Assert.Equal("Database=gente;Server=data;", c.Data);
		Assert.Equal("gente", c.UserId);
		Assert.Equal("clave", c.UserPassword);
		Assert.Empty(app.Ctx.GX_msglist.Items);
	}

	[Fact]
	public void Setglobal_GivesTheBaseThatDefaultConnectsTo()
	{
		using App app = new App(global: false);
		// Before setglobal the session has no global, so Default gets an empty database name, and
		// the rest stays the same.
		Assert.Equal("Database=;Server=data;", app.Connect("Default").Data);
		app.SetGlobal("gente");
		Assert.Equal("Database=gente;Server=data;", app.Connect("Default").Data);
	}

	[Fact]
	public void Getgenteinipath_WithoutTellavioIni_GivesTheSharedFile()
	{
		using App app = new App();
		app.Ctx.GetSession().Set("RemoteAddr", "127.0.0.1");
		// With only gente.ini in the folder, the path is the shared file even though a remote
		// address is set.
		Assert.Equal(app.Dir + "gente.ini", app.IniPath());
	}

	[Fact]
	public void Getsdtliquidacion_ReadsTheSessionList()
	{
		using App app = new App();
		new getsdtliquidacion(app.Ctx).execute(out GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> list);
		// Nothing is stored under SDTLiquidaciones yet, so the list is empty.
		Assert.Equal(0, list.Count);
		app.Ctx.GetSession().Set("SDTLiquidaciones", "<SDTLiquidaciones xmlns=\"Gentexxxxgx16\"><SDTLiquidacion><CorrelativoLiquidacion>11</CorrelativoLiquidacion></SDTLiquidacion>" +
			"<SDTLiquidacion><CorrelativoLiquidacion>12</CorrelativoLiquidacion></SDTLiquidacion></SDTLiquidaciones>");
		new getsdtliquidacion(app.Ctx).execute(out list);
		Assert.Equal(2, list.Count);
		// Items are 1-based and keep the order of the XML.
		Assert.Equal(11, list.Item(1).gxTpr_Correlativoliquidacion);
		Assert.Equal(12, list.Item(2).gxTpr_Correlativoliquidacion);
	}

	[Fact]
	public void Pencryp64_GivesTheTextOfGenteIni()
	{
		using App app = new App();
		new pencryp64(app.Ctx).execute("clave", out string enc);
		// The encoding gives a fixed result for a given text, so the expected value can be written
		// out; pdecryp64 turns it back into "clave".
		Assert.Equal("0PNpynVBI8T+N+Tziqz/1g==", enc);
	}

	[Fact]
	public void Pdecryp64_GivesThePlainText()
	{
		using App app = new App();
		new pdecryp64(app.Ctx).execute("0PNpynVBI8T+N+Tziqz/1g==", out string text);
		Assert.Equal("clave", text);
	}

	[Fact]
	public void Pgrababanco_RecordsTheOwnBankRow()
	{
		using App app = new App();
		Banco(app, 11, 1, 1, 0, 0);
		// Bank 1 with no other-bank or beneficiary flags gives one row, kind 1, dated today.
		Assert.Equal(new[] { $"11|1|1|BROU propio banco|{Today}" }, app.Rows("SELECT HLCorLiq, HLBanId, HLBanIdCor, HLBanDesc, HLFecTra FROM HisLiqBa"));
	}

	[Fact]
	public void Pmuestraavisos_FileWithALine_OpensThePopUp()
	{
		using App app = new App();
		File.WriteAllText("notas.txt", "Hay nuevos avisos\n");
		string archivo = "notas.txt", titulo = "Avisos", nohay = "";
		new pmuestraavisos(app.Ctx).execute(ref archivo, ref titulo, ref nohay);
		Assert.Equal("N", nohay);
		// Showing the pop-up also sets the session cookie; the empty-file test sees it stay empty.
		Assert.NotEqual("", app.Ctx.GetCookie("GX_SESSION_ID"));
		string url = Assert.Single(app.Ctx.PopUps);
		Assert.StartsWith("muestraavisos.aspx?", url);
		// The file name does not appear in plain text in the URL's query.
		Assert.DoesNotContain("notas", url.Substring(url.IndexOf('?')));
	}

	[Fact]
	public void Pparamlee_ReadsTheRowOrLeavesTheValues()
	{
		using App app = new App("INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa, ParValorNu, ParValorFe) VALUES ('T','P',1,'uno',7,'2024-03-01');");
		string tabla = "T", param = "P", car = "";
		short indice = 1;
		decimal num = 0;
		DateTime fec = DateTime.MinValue;
		new pparamlee(app.Ctx).execute(ref tabla, ref param, ref indice, ref car, ref num, ref fec);
		Assert.Equal(("uno", 7m, new DateTime(2024, 3, 1)), (car, num, fec));
		indice = 2;
		car = "x";
		num = 3;
		fec = new DateTime(2020, 1, 2);
		// Index 2 has no row, so the values set just before come back unchanged.
		new pparamlee(app.Ctx).execute(ref tabla, ref param, ref indice, ref car, ref num, ref fec);
		Assert.Equal(("x", 3m, new DateTime(2020, 1, 2)), (car, num, fec));
	}

	[Fact]
	public void Ppargc_InsertsANewKeyAndUpdatesAnExistingOne()
	{
		using App app = new App("INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorCa) VALUES ('T','VIEJO',1,'antes');");
		foreach ((string param, string value) in new[] { ("NUEVO", "uno"), ("VIEJO", "despues") })
		{
			// Fresh locals each round, since the procedure takes them by ref.
			string tabla = "T", p = param, v = value;
			short indice = 1;
			new ppargc(app.Ctx).execute(ref tabla, ref p, ref indice, ref v);
		}
		// NUEVO was inserted and VIEJO's value replaced, with no extra rows.
		Assert.Equal(new[] { "NUEVO|uno", "VIEJO|despues" }, app.Rows("SELECT ParParamet, ParValorCa FROM Parametr ORDER BY ParParamet"));
	}

	[Fact]
	public void Ppargn40_InsertsANewKeyAndUpdatesAnExistingOne()
	{
		using App app = new App("INSERT INTO Parametr (ParTabla, ParParamet, ParIndice, ParValorNu) VALUES ('T','VIEJO',1,1);");
		foreach ((string param, short value) in new[] { ("NUEVO", (short)5), ("VIEJO", (short)9) })
		{
			string tabla = "T", p = param;
			short indice = 1, v = value;
			new ppargn40(app.Ctx).execute(ref tabla, ref p, ref indice, ref v);
		}
		Assert.Equal(new[] { "NUEVO|5", "VIEJO|9" }, app.Rows("SELECT ParParamet, CAST(ParValorNu AS INTEGER) FROM Parametr ORDER BY ParParamet"));
	}

	[Fact]
	public void Verificarretencion_EmployeeWithoutEntries_Fails()
	{
		using App app = new App(Retencion + "INSERT INTO Funcionarios VALUES (1,'S');" + Linea(11, 1, 1, "P"));
		(bool retorno, string mensaje) = Verificar(app, 11);
		Assert.False(retorno);
		// Employee 1 has no retention entry, so its number is listed; the type shows as
		// TLId-description.
		Assert.Contains("Funcionarios Nro. 1.", mensaje);
		Assert.Contains("RET-Retenidos", mensaje);
	}

	// ---- The rules those jobs rest on ----

	[Fact]
	public void Beforeconnect_BaseByDatastore()
	{
		using App app = new App();
		Assert.Equal("Database=master;Server=data;", app.Connect("Master").Data);
		Assert.Empty(app.Ctx.GX_msglist.Items);
		// A datastore without a known base still gets user and password, but an empty database
		// name and one error message naming it.
		GxConnection other = app.Connect("Otra");
		Assert.Equal("Database=;Server=data;", other.Data);
		Assert.Equal(("gente", "clave"), (other.UserId, other.UserPassword));
		Assert.Equal(new[] { "Error en rutina BeforeConnect, base en blanco para datastore: Otra" }, app.Ctx.GX_msglist.Items);
	}

	[Fact]
	public void Leeservidor_WithoutGenteIni_LeavesServerUserAndPasswordBlank()
	{
		using App app = new App();
		File.Delete("gente.ini");
		GxConnection c = app.Connect("Default");
		// Without gente.ini the database name still comes from the global, while server, user and
		// password stay empty.
		Assert.Equal("Database=gente;Server=;", c.Data);
		Assert.Equal(("", ""), (c.UserId, c.UserPassword));
	}

	[Fact]
	public void Getgenteinipath_WithTellavioIni_GivesTheClientsFile()
	{
		using App app = new App();
		File.WriteAllText("tellavio.ini", "");
		app.Ctx.GetSession().Set("RemoteAddr", "127.0.0.2");
		// With the extra ini file present and an IPv4 address, a per-address copy of gente.ini is
		// made and used.
		Assert.Equal(app.Dir + "gente127.0.0.2.ini", app.IniPath());
		Assert.Equal(File.ReadAllText("gente.ini"), File.ReadAllText("gente127.0.0.2.ini"));
		app.Ctx.GetSession().Set("RemoteAddr", "::1");
		// For "::1" the shared file is used and no copy is made.
		Assert.Equal(app.Dir + "gente.ini", app.IniPath());
		Assert.False(File.Exists("gente::1.ini"));
	}

	[Fact]
	public void Pgrababanco_BankOneWithBothFlags_RecordsKindsOneToFourOnce()
	{
		using App app = new App();
		const string query = "SELECT HLBanIdCor, HLBanDesc, HLFecTra FROM HisLiqBa WHERE HLCorLiq = 11 AND HLBanId = 1 ORDER BY HLBanIdCor";
		string[] expected = { $"1|BROU propio banco|{Today}", $"2|BROU otros bancos|{Today}", $"3|BROU propio banco beneficiario|{Today}", $"4|BROU otros bancos beneficiario|{Today}" };
		Banco(app, 11, 1, 1, 1, 1);
		// Both flags with bank 1 add kinds 2, 3 and 4 next to kind 1.
		Assert.Equal(expected, app.Rows(query));
		app.Exec("UPDATE HisLiqBa SET HLFecTra = '2000-01-01'");
		Banco(app, 11, 1, 1, 1, 1);
		// A second run restores today's date on the same four rows instead of adding more.
		Assert.Equal(expected, app.Rows(query));
	}

	[Fact]
	public void Pgrababanco_OtherBank_AndCheckMode()
	{
		using App app = new App("INSERT INTO Bancos VALUES (2,'Banco Dos');" +
			"INSERT INTO HisLiqBa (HLCorLiq, HLBanId, HLBanIdCor, HLBanDesc, HLFecTra) VALUES (12,3,1,'Banco Tres',NULL);");
		Banco(app, 11, 1, 1, 0, 0);
		Banco(app, 11, 2, 1, 1, 1);
		app.Exec("UPDATE HisLiqBa SET HLFecTra = '2000-01-01' WHERE HLCorLiq = 11");
		Banco(app, 11, 2, 1, 1, 1);
		// Rerunning bank 2 refreshes only its own row's date, while bank 1's stays backdated; bank
		// 2 with both flags still makes a single row.
		Assert.Equal(new[] { "1|1|BROU propio banco|2000-01-01", $"2|1|Banco Dos|{Today}" }, app.Rows("SELECT HLBanId, HLBanIdCor, HLBanDesc, HLFecTra FROM HisLiqBa WHERE HLCorLiq = 11 ORDER BY HLBanId"));
		// Function 2 only checks: another bank already recorded for settlement 11 returns the
		// question.
		Assert.Equal("Ya se realizó una transferencia bancaria de esta liquidación para Banco Dos. ¿Desea continuar?", Banco(app, 11, 1, 2, 0, 0));
		// Settlement 12's only row, for bank 3 with no date, gives no question, and msgTxt comes
		// back as passed.
		Assert.Equal("como estaba", Banco(app, 12, 1, 2, 0, 0, "como estaba"));
	}

	[Fact]
	public void Pmuestraavisos_EmptyOrMissingFile_GivesS()
	{
		using App app = new App();
		File.WriteAllText("vacio.txt", "");
		foreach (string name in new[] { "vacio.txt", "falta.txt" })
		{
			string archivo = name, titulo = "Avisos", nohay = "";
			new pmuestraavisos(app.Ctx).execute(ref archivo, ref titulo, ref nohay);
			Assert.Equal("S", nohay);
		}
		// Neither file opens a pop-up or sets the session cookie.
		Assert.Empty(app.Ctx.PopUps);
		Assert.Equal("", app.Ctx.GetCookie("GX_SESSION_ID"));
	}

	[Fact]
	public void Verificarretencion_EntriesPlansAndFlags()
	{
		// 1: no entries in either settlement; 2: entry in Movimientos; 3: entry in HisLiq; 4: FunRetSue not "S" (NULL);
		// 5: plan R with an entry under the meal-ticket concept; 6: plan R with one under the salary concept only.
		using App app = new App(Retencion +
			"INSERT INTO Funcionarios VALUES (1,'S'), (2,'S'), (3,'S'), (4,NULL), (5,'S'), (6,'S');" +
			Linea(11, 1, 1, "P") + Linea(12, 1, 1, "P") + Linea(11, 2, 1, "S") + Linea(11, 3, 1, "P") + Linea(11, 4, 1, "P") + Linea(11, 5, 1, "R") + Linea(11, 6, 1, "R") +
			"INSERT INTO Movimientos VALUES (1,2,'RET',5,'D','Liq. 11'), (2,5,'RET',6,'D','Liq. 11'), (3,6,'RET',5,'D','Liq. 11');" +
			"INSERT INTO HisLiq (HCorLiq, FunId, HCorLin, TLId, HConId, HMovDetall) VALUES (99,3,1,'RET',5,'Liq. 11');");
		(bool retorno, string mensaje) = Verificar(app, 11, 12);
		Assert.False(retorno);
		// Employee 1 is listed once although it has lines in both settlements; 3 passes through
		// its entry in settlement 99, 4 is left out by its NULL flag, and between 5 and 6 only the
		// entry under meal-ticket concept 6 satisfies plan R.
		Assert.Contains("Funcionarios Nro. 1,6.", mensaje);
	}

	[Fact]
	public void Verificarretencion_NoRetainedTypeConfigured_Passes()
	{
		using App app = new App("INSERT INTO Funcionarios VALUES (1,'S');" + Linea(11, 1, 1, "P"));
		// Without SUELDORET parameters the check passes with an empty message.
		Assert.Equal((true, ""), Verificar(app, 11));
	}
}
