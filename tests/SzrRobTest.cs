// Shared setup of the tests: a new database from src/Schema.sql in a temporary file, the session
// as the host sets it up, and plain SQL to put data in and read it back.
using System;
using System.Data;
using System.IO;
using Microsoft.Data.Sqlite;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Telvovio.SzrRob.Tests
{
	public abstract class SzrRobTest : IDisposable
	{
		protected const string Agenda = "A1234";
		protected const string Role = "CR1";
		protected readonly string DatabaseFile = Path.Combine(Path.GetTempPath(), "szrrob-" + Guid.NewGuid().ToString("N") + ".db");
		protected readonly string RegistrFile = Path.Combine(Path.GetTempPath(), "registr-" + Guid.NewGuid().ToString("N") + ".xml");

		protected SzrRobTest()
		{
			Sql(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql")));
			GApplicationServer.DatabaseFile = DatabaseFile;
			GApplicationServer.SharedLogic = new GSharedLogic
			{
				SessionInfo = new GSessionInfo { IxsZmp = 7, IxsFun = 3 },
				IszrDefaultAgenda = Agenda
			};
		}

		/// <summary>A server class as the host creates it, with the register settings of the tests.</summary>
		protected T Server<T>(bool synchronne = true) where T : GAppLogic, IGISZRConfigurable, new()
		{
			T server = GApplicationServer.CreateServer<T>();
			server.SetConfig(new ISZRConfiguration
			{
				WS_SyncMode = synchronne,
				RegistrDataSoubor = RegistrFile,
				ISZR_ZadostInfoIszr = new ZadostInfoIszrType { Agenda = Agenda, AgendovaRole = Role, Ovm = "OVM1", Ais = 5, Uzivatel = "tester", DuvodUcel = "test" }
			});
			return server;
		}

		/// <summary>Writes the register data file; the role may ask for the items listed.</summary>
		protected void Registr(string xml)
		{
			File.WriteAllText(RegistrFile, "<registr>" + xml + "</registr>");
			Sql("INSERT INTO szrsagr (agenda, agendova_role, seznam_udaju) VALUES ($1, $2, 'Jmeno Prijmeni AdresaPobytu')", Agenda, Role);
		}

		/// <summary>Runs SQL on the database file outside the server code.</summary>
		protected void Sql(string sql, params object[] values)
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand cmd = Command(connection, sql, values))
				cmd.ExecuteNonQuery();
		}

		/// <summary>The first value that the select gives, outside the server code.</summary>
		protected object Scalar(string sql, params object[] values)
		{
			using (SqliteConnection connection = Open())
			using (SqliteCommand cmd = Command(connection, sql, values))
				return cmd.ExecuteScalar();
		}

		/// <summary>The only row of the table.</summary>
		protected static DataRow Radek(DataTable table)
		{
			Assert.Equal(1, table.Rows.Count);
			return table.Rows[0];
		}

		private SqliteConnection Open()
		{
			SqliteConnection connection = new SqliteConnection("Data Source=" + DatabaseFile + ";Pooling=False");
			connection.Open();
			return connection;
		}

		private static SqliteCommand Command(SqliteConnection connection, string sql, object[] values)
		{
			SqliteCommand cmd = connection.CreateCommand();
			cmd.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
				cmd.Parameters.AddWithValue("$" + (i + 1), values[i] ?? DBNull.Value);
			return cmd;
		}

		public void Dispose()
		{
			SqliteConnection.ClearAllPools();
			foreach (string file in new[] { DatabaseFile, DatabaseFile + "-wal", DatabaseFile + "-shm", RegistrFile })
				File.Delete(file);
		}
	}
}
