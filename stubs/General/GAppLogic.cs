// Stand-in for the maker's application server (Telvovio.General.ApplicationServer): the host
// settings, the server context with its connection and transaction, the session, and GAppLogic,
// the base of every server class. A call with newTransaction starts a fresh context
// (ReinitServerContext) and releases it (CondDbDisconnect, which commits nothing); objects made
// with new inside a call share the current context.
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.Sqlite;
using Telvovio.General;

namespace Telvovio.General.ApplicationServer
{
	/// <summary>The host's part: the database file and the shared logic of the session.</summary>
	public static class GApplicationServer
	{
		/// <summary>The database file that is attached as schema vas.</summary>
		public static string DatabaseFile { get; set; }

		/// <summary>The session and its settings.</summary>
		public static GSharedLogic SharedLogic { get; set; } = new GSharedLogic();

		/// <summary>Creates a server class as the host does.</summary>
		public static T CreateServer<T>() where T : GAppLogic, new()
		{
			return new T();
		}
	}

	/// <summary>The user's session.</summary>
	public class GSessionInfo
	{
		/// <summary>The user (the person who makes a change).</summary>
		public GInt32 IxsZmp { get; set; } = new GInt32(0);

		/// <summary>The user's function.</summary>
		public GInt32 IxsFun { get; set; } = new GInt32(0);

		/// <summary>The licence address of the installation.</summary>
		public GString LicAdr { get; set; } = GString.Null;
	}

	/// <summary>Logic shared by all server classes of a session.</summary>
	public class GSharedLogic
	{
		public GSessionInfo SessionInfo { get; set; } = new GSessionInfo();

		/// <summary>The default agenda of the register calls.</summary>
		public string IszrDefaultAgenda { get; set; }

		public GString GetIszrDefaultAgenda()
		{
			return new GString(IszrDefaultAgenda);
		}

		/// <summary>The kind of the office that asks AISC (TypOvm of its requests).</summary>
		public string IszrTypOvmAisc { get; set; }

		/// <summary>
		/// Whether a licence certificate of the product exists. This replacement holds no
		/// certificates, so the answer is always false.
		/// </summary>
		public bool LicencniCertifikatExists(GString produkt, GString certifikat)
		{
			return false;
		}
	}

	/// <summary>A server context: one connection with its transaction.</summary>
	public class GServerContext : IDisposable
	{
		[ThreadStatic]
		private static Stack<GServerContext> s_contexts;

		private SqliteConnection m_connection;
		private SqliteTransaction m_transaction;
		private int[] m_dbVersion;
		private GDatabase m_database;

		private static Stack<GServerContext> Contexts
		{
			get { return s_contexts ?? (s_contexts = new Stack<GServerContext>()); }
		}

		/// <summary>
		/// The context of the running call; outside any call, one that commits nothing (made anew
		/// when the host points at another database).
		/// </summary>
		public static GServerContext Current
		{
			get
			{
				if (Contexts.Count == 1 && Contexts.Peek().m_file != GApplicationServer.DatabaseFile)
					Pop();
				if (Contexts.Count == 0)
					Contexts.Push(new GServerContext());
				return Contexts.Peek();
			}
		}

		private readonly string m_file = GApplicationServer.DatabaseFile;

		internal static void Push()
		{
			Contexts.Push(new GServerContext());
		}

		internal static void Pop()
		{
			if (Contexts.Count > 0)
				Contexts.Pop().Dispose();
		}

		public GDatabase Database
		{
			get { return m_database ?? (m_database = new GDatabase(this)); }
		}

		public GSharedLogic GetSharedLogic()
		{
			return GApplicationServer.SharedLogic;
		}

		internal SqliteConnection Connection
		{
			get
			{
				if (m_connection == null)
				{
					if (string.IsNullOrEmpty(m_file))
						throw new InvalidOperationException("Databáze není nastavena (GApplicationServer.DatabaseFile).");
					m_connection = new SqliteConnection("Data Source=:memory:;Pooling=False");
					m_connection.Open();
					using (SqliteCommand attach = m_connection.CreateCommand())
					{
						attach.CommandText = "ATTACH DATABASE $file AS vas; PRAGMA vas.journal_mode = WAL; PRAGMA busy_timeout = 10000;";
						attach.Parameters.AddWithValue("$file", m_file);
						attach.ExecuteNonQuery();
					}
				}
				return m_connection;
			}
		}

		internal SqliteTransaction Transaction
		{
			get { return m_transaction; }
		}

		/// <summary>Starts the transaction at the first change, so reads alone hold no lock.</summary>
		internal void BeginWrite()
		{
			if (m_transaction == null)
				m_transaction = Connection.BeginTransaction();
		}

		public void Commit()
		{
			if (m_transaction != null)
			{
				m_transaction.Commit();
				m_transaction.Dispose();
				m_transaction = null;
			}
		}

		public void Rollback()
		{
			if (m_transaction != null)
			{
				m_transaction.Rollback();
				m_transaction.Dispose();
				m_transaction = null;
			}
		}

		/// <summary>
		/// Whether the database is at least the given version. Triples are (major, minor, build);
		/// all but the last apply to their own major line only, the last to every later version.
		/// </summary>
		public bool TestMinDbVersion(params int[] verze)
		{
			if (m_dbVersion == null)
			{
				DataTable dt = new DataTable();
				Database.SQL.FillDataTable(dt, "SELECT verze_major, verze_minor, verze_build FROM vas.dbverze");
				m_dbVersion = dt.Rows.Count == 0 ? new int[] { 0, 0, 0 }
					: new int[] { Convert.ToInt32(dt.Rows[0][0]), Convert.ToInt32(dt.Rows[0][1]), Convert.ToInt32(dt.Rows[0][2]) };
			}
			for (int i = 0; i + 2 < verze.Length; i += 3)
			{
				bool posledni = i + 3 >= verze.Length;
				if (!posledni && m_dbVersion[0] != verze[i])
					continue;
				int rozdil = m_dbVersion[0] != verze[i] ? m_dbVersion[0] - verze[i]
					: m_dbVersion[1] != verze[i + 1] ? m_dbVersion[1] - verze[i + 1] : m_dbVersion[2] - verze[i + 2];
				if (rozdil >= 0)
					return true;
			}
			return false;
		}

		/// <summary>Releases the connection; a change not committed is rolled back.</summary>
		public void Dispose()
		{
			Rollback();
			if (m_connection != null)
			{
				m_connection.Dispose();
				m_connection = null;
			}
		}
	}

	/// <summary>Base of the server classes.</summary>
	public abstract class GAppLogic
	{
		protected GServerContext ServerContext
		{
			get { return GServerContext.Current; }
		}

		protected GSharedLogic SharedLogic
		{
			get { return ServerContext.GetSharedLogic(); }
		}

		protected GSessionInfo SessionInfo
		{
			get { return SharedLogic.SessionInfo; }
		}

		protected GDatabase Database
		{
			get { return ServerContext.Database; }
		}

		protected GSql SQL
		{
			get { return Database.SQL; }
		}

		/// <summary>Starts a fresh server context for a call of its own.</summary>
		protected void ReinitServerContext()
		{
			GServerContext.Push();
		}

		/// <summary>Releases the context that ReinitServerContext started; commits nothing.</summary>
		protected void CondDbDisconnect()
		{
			GServerContext.Pop();
		}

		protected void Commit()
		{
			ServerContext.Commit();
		}

		protected void Rollback()
		{
			ServerContext.Rollback();
		}

		/// <summary>Creates another server class in the current context.</summary>
		protected T CreateServer<T>() where T : GAppLogic, new()
		{
			return new T();
		}

		/// <summary>Wraps an error that no method code covers.</summary>
		protected GException GetUnexpectedException(Exception ex)
		{
			return new GException(10000001, 10000001, ex);
		}

		/// <summary>Fills the table by select (which ends in WHERE), the conditions and an order.</summary>
		protected void FillDataTable(DataTable table, string select, GWhereBuilder where, string orderBy = "")
		{
			SQL.FillDataTable(table, select + where.WhereQM + (orderBy ?? ""), where.WhereValues);
		}

		/// <summary>The same, at most top rows.</summary>
		protected void FillDataTable(DataTable table, int top, string select, GWhereBuilder where, string orderBy = "")
		{
			SQL.FillDataTable(table, select + where.WhereQM + (orderBy ?? "") + " LIMIT " + top, where.WhereValues);
		}

		protected void FillDataTable(DataTable table, string sql, params object[] values)
		{
			SQL.FillDataTable(table, sql, values);
		}
	}
}
