// Example host: does the part of the web application's pages. One context, so every command
// shares one session, as one user's pages do; one command a line from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using GeneXus.Application;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;

GxContext context = new GxContext();
// Runs once, before the loop, so every command below works against the same datastores set up on
// the one context.
DataStoreUtil.LoadDataStores(context);

void Print(string name, object value) => Console.WriteLine(name + "=" + Convert.ToString(value, CultureInfo.InvariantCulture));

// Reads the list that getsdtliquidacion builds from the session; with nothing stored it has no
// items, so store the list first with the session command.
GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> Liquidaciones()
{
	new getsdtliquidacion(context).execute(out GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> list);
	return list;
}

// Maps each command word to its exact argument count and its action; the loop checks the count
// before Run, so every a[i] an action reads exists.
var commands = new Dictionary<string, (int Count, Action<string[]> Run)>
{
	// The value is the last argument, so it keeps the rest of the line with its spaces, which lets
	// a whole XML list be stored in one command.
	["session"] = (2, a => context.GetSession().Set(a[0], a[1])),
	["setglobal"] = (1, a =>
	{
		SdtsdtGlobal global = new SdtsdtGlobal(context) { gxTpr_Base = a[0] };
		new setglobal(context).execute(ref global);
	}),
	["beforeconnect"] = (1, a =>
	{
		GxDataStore store = context.GetDataStore(a[0]);
		new beforeconnect(context).execute(ref store);
		Print("Data", store.Connection.Data);
		Print("UserId", store.Connection.UserId);
	}),
	["getgenteinipath"] = (0, a =>
	{
		new getgenteinipath(context).execute(out string path);
		Print("path", path);
	}),
	["getsdtliquidacion"] = (0, a =>
	{
		GXBaseCollection<SdtSDTLiquidaciones_SDTLiquidacion> list = Liquidaciones();
		// Runs from 1 to Count because the collection is 1-based.
		for (int i = 1; i <= list.Count; i++)
			Print("CorrelativoLiquidacion", list.Item(i).gxTpr_Correlativoliquidacion);
	}),
	["pencryp64"] = (1, a =>
	{
		new pencryp64(context).execute(a[0], out string textoEnc);
		Print("textoEnc", textoEnc);
	}),
	["pdecryp64"] = (1, a =>
	{
		new pdecryp64(context).execute(a[0], out string texto);
		Print("Texto", texto);
	}),
	["pgrababanco"] = (5, a =>
	{
		int corLiq = int.Parse(a[0]);
		short banId = short.Parse(a[1]), funcion = short.Parse(a[2]), otrosBancos = short.Parse(a[3]), hayBeneficiarios = short.Parse(a[4]);
		// pgrababanco can leave the message as it was, so an empty MsgTxt means nothing was
		// reported.
		string msgTxt = "";
		new pgrababanco(context).execute(ref corLiq, ref banId, ref funcion, ref otrosBancos, ref hayBeneficiarios, ref msgTxt);
		Print("MsgTxt", msgTxt);
	}),
	["pmuestraavisos"] = (2, a =>
	{
		string archivo = a[0], titulo = a[1], nohay = "";
		new pmuestraavisos(context).execute(ref archivo, ref titulo, ref nohay);
		Print("nohay", nohay);
	}),
	["pparamlee"] = (3, a =>
	{
		// pparamlee leaves the last three untouched when no row matches, so their starting values
		// are what prints for a missing key, the date as 0001-01-01.
		string tabla = a[0], param = a[1], valorCar = "";
		short indice = short.Parse(a[2]);
		decimal valorNum = 0;
		DateTime valorFec = DateTime.MinValue;
		new pparamlee(context).execute(ref tabla, ref param, ref indice, ref valorCar, ref valorNum, ref valorFec);
		Print("ValorCar", valorCar);
		Print("ValorNum", valorNum);
		Print("ValorFec", valorFec.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
	}),
	["ppargc"] = (4, a =>
	{
		string tabla = a[0], param = a[1], valor = a[3];
		short indice = short.Parse(a[2]);
		new ppargc(context).execute(ref tabla, ref param, ref indice, ref valor);
		Print("ParValorCa", valor);
	}),
	["ppargn40"] = (4, a =>
	{
		string tabla = a[0], param = a[1];
		short indice = short.Parse(a[2]), valor = short.Parse(a[3]);
		new ppargn40(context).execute(ref tabla, ref param, ref indice, ref valor);
		Print("ParValNum", valor);
	}),
	["verificarretencionsueldosrecelec"] = (4, a =>
	{
		new verificarretencionsueldosrecelec(context).execute(int.Parse(a[0]), int.Parse(a[1]), short.Parse(a[2]), short.Parse(a[3]), Liquidaciones(), out bool retorno, out string mensaje);
		Print("Retorno", retorno);
		Print("mensaje", mensaje);
	}),
};

string line;
while ((line = Console.ReadLine()) != null)
{
	line = line.Trim();
	if (line.Length == 0 || line.StartsWith('#'))
		continue;
	string[] words = line.Split(' ', 2);
	if (!commands.TryGetValue(words[0], out var command))
	{
		Console.WriteLine("Unknown command: " + words[0]);
		continue;
	}
	// Split stops at the command's count, so the last argument takes the rest of the line; the
	// count is at least 1 so that stray text after a command with no arguments still becomes one
	// argument and fails the check below. Empty entries are dropped, so extra spaces never make an
	// argument and an empty value cannot be given.
	string[] arguments = words.Length == 1 ? new string[0] : words[1].Split(' ', Math.Max(command.Count, 1), StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
	if (arguments.Length != command.Count)
	{
		Console.WriteLine(words[0] + " takes " + command.Count + " argument(s), not " + arguments.Length);
		continue;
	}
	// Echoes the accepted line before its output, so each result follows the command that made it.
	Console.WriteLine("> " + line);
	command.Run(arguments);
	// Messages and pop-ups gather on the shared context; printing and then clearing them after
	// every command keeps each command's output to its own.
	foreach (string message in context.GX_msglist.Items)
		Print("Message", message);
	foreach (string url in context.PopUps)
		Print("PopUp", url);
	context.GX_msglist.Items.Clear();
	context.PopUps.Clear();
}
context.CloseConnections();
