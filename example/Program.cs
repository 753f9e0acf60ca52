// The start: does the host's part (the application server that creates the server classes and
// calls their interfaces) and no more. Usage: <database file> <register file> <AIFO>
using System;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;

namespace Telvovio.SzrRob.Example
{
	public static class Program
	{
		private const string Agenda = "A1001";
		private const string Role = "CR1";

		public static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("Použití: dotnet run --project example -- <databáze> <soubor registru> <AIFO>");
				return 2;
			}
			string databaze = Path.GetFullPath(args[0]);
			if (!File.Exists(databaze))
				VytvorDatabazi(databaze);

			// Session: user and function; no licence address.
			GApplicationServer.DatabaseFile = databaze;
			GApplicationServer.SharedLogic = new GSharedLogic
			{
				SessionInfo = new GSessionInfo { IxsZmp = 1, IxsFun = 1 },
				IszrDefaultAgenda = Agenda
			};

			// The register settings: who asks, for which agenda and why; synchronous answers.
			GRobCtiAifo server = GApplicationServer.CreateServer<GRobCtiAifo>();
			server.SetConfig(new ISZRConfiguration
			{
				WS_SyncMode = true,
				RegistrDataSoubor = Path.GetFullPath(args[1]),
				ISZR_ZadostInfoIszr = new ZadostInfoIszrType { Agenda = Agenda, AgendovaRole = Role, Ovm = "00012345", Ais = 1, Uzivatel = "example", DuvodUcel = "ukázka" }
			});
			IGRobCtiAifo robCtiAifo = server;
			robCtiAifo.RobCtiAifo(args[2]);
			Console.WriteLine("Stav: " + ((IGSzrCommon)robCtiAifo).ErrInfoTxt);

			IGRobBase rob = GApplicationServer.CreateServer<GRobBase>();
			GSzrsrobDataSet osoba = rob.RobCtiAifoDataDb(args[2]);
			Console.WriteLine("Uložená osoba (" + osoba.Szrsrob.Rows.Count + " řádků):");
			Vypis(osoba.Szrsrob);
			return 0;
		}

		private static void VytvorDatabazi(string soubor)
		{
			string schema = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"));
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + soubor))
			{
				connection.Open();
				using (SqliteCommand cmd = connection.CreateCommand())
				{
					cmd.CommandText = schema;
					cmd.ExecuteNonQuery();
					// The items that the agenda role may read from ROB.
					cmd.CommandText = "INSERT INTO szrsagr (agenda, agendova_role, seznam_udaju) VALUES ($agenda, $role, 'Jmeno Prijmeni DatumNarozeni AdresaPobytu Doklad Obcanstvi')";
					cmd.Parameters.AddWithValue("$agenda", Agenda);
					cmd.Parameters.AddWithValue("$role", Role);
					cmd.ExecuteNonQuery();
				}
			}
			SqliteConnection.ClearAllPools();
		}

		private static void Vypis(DataTable table)
		{
			foreach (DataRow row in table.Rows)
			{
				foreach (DataColumn column in table.Columns)
				{
					if (!(row[column] is DBNull))
						Console.WriteLine("  " + column.ColumnName + " = " + row[column]);
				}
			}
		}
	}
}
