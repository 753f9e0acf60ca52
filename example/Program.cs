// The start: does the host's part (the application server that creates the server classes and
// calls their interfaces) and no more. Usage: <database file> <register file> <AIFO>
using System;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;

namespace Telvovio.SzrRob.Example
{
	public static class Program
	{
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
				IszrDefaultAgenda = "A1234"
			};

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
