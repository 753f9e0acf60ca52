// The framework rules that the jobs rest on: Null handling of the value types, parameter binding,
// and the transaction of a server context.
using System;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	public class FrameworkTests : SzrRobTest
	{
		/// <summary>A server class of the test's own, to reach the framework as the server code does.</summary>
		private class Server : GAppLogic
		{
			/// <summary>
			/// The caller opens a fresh server context and always closes it in the finally block.
			/// The inserted row is kept only when commit is true. Transakce_BezCommitNicNezustane
			/// relies on an uncommitted insert being gone once CondDbDisconnect has run.
			/// </summary>
			public void Zapis(string hodnota, bool commit)
			{
				ReinitServerContext();
				try
				{
					// The single ? binds the GString value. The tests pass a value holding an
					// apostrophe and a question mark, so neither character may break the
					// statement.
					SQL.Execute("INSERT INTO tttsrob (prijmeni) VALUES (?)", new GString(hodnota));
					if (commit)
						Commit();
				}
				finally
				{
					CondDbDisconnect();
				}
			}

			public DataTable Cti(string sql, params object[] values)
			{
				DataTable dt = new DataTable();
				FillDataTable(dt, sql, values);
				return dt;
			}

			public int Pocet(string sql, object parametry)
			{
				return Database.DbSelectCount(1, sql, parametry);
			}
		}

		[Fact]
		public void HodnotyNull_RovnostAPorovnani()
		{
			// A default GInt16 equals Null, but GInt16(0) does not, so zero and Null stay distinct
			// values.
			Assert.True(GString.Null == null);
			Assert.True(new GInt16() == GInt16.Null);
			Assert.False(new GInt16(0) == GInt16.Null);
			Assert.True(new GString("x") != GString.Null);
			Assert.True(GString.Left("abcdef", 3) == "abc");
		}

		[Fact]
		public void Parametry_OtaznikVUvozovkachAPojmenovane()
		{
			Server server = new Server();
			server.Zapis("O'Neil?", true);
			// The quoted '?' literals must not count as placeholders. With one bound value, the
			// query is expected to find exactly the row inserted above.
			Assert.Equal(1, server.Cti("SELECT prijmeni FROM vas.tttsrob WHERE prijmeni = ? AND '?' = '?'", new GString("O'Neil?")).Rows.Count);
			Assert.Equal(1, server.Pocet("SELECT COUNT(*) FROM vas.tttsrob WHERE prijmeni = :prijmeni", new { prijmeni = new GString("O'Neil?") }));
			// GWhereBuilder writes the value into the text as a literal and doubles the apostrophe
			// inside it.
			Assert.Equal("prijmeni = 'O''Neil?'", new GWhereBuilder().Add("prijmeni", OperatorEnum.Equal, new GString("O'Neil?")).Where);
		}

		[Fact]
		public void Transakce_BezCommitNicNezustane()
		{
			Server server = new Server();
			server.Zapis("potvrzeno", true);
			server.Zapis("nepotvrzeno", false);
			// Only the committed row remains, so the count is 1 and its prijmeni is the committed
			// value.
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM tttsrob"));
			Assert.Equal("potvrzeno", Scalar("SELECT prijmeni FROM tttsrob"));
		}
	}
}
