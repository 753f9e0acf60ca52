// Stand-in for the maker's database layer (Telvovio.General.ApplicationServer, Database) over
// SQLite (Microsoft.Data.Sqlite). Positional ? parameters are rewritten to numbered ones and bound
// in order; :name parameters are bound from the properties of an object. Framework values bind
// their DbValue, dates as ISO 8601 text.
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Text;
using Microsoft.Data.Sqlite;
using Telvovio.General;
using Telvovio.Support.Database;

namespace Database
{
	/// <summary>SQL constants of the database.</summary>
	public static class DBConst
	{
		/// <summary>The database's current local time, as SQL text.</summary>
		public static string Sysdate
		{
			get { return "datetime('now','localtime')"; }
		}
	}
}

namespace Telvovio.Support.Database
{
	/// <summary>SQL constants reached through the database.</summary>
	public class GDBConst
	{
		public string Sysdate
		{
			get { return global::Database.DBConst.Sysdate; }
		}
	}
}

namespace Telvovio.General.ApplicationServer
{
	/// <summary>The database of a server context.</summary>
	public class GDatabase
	{
		internal GDatabase(GServerContext context)
		{
			SQL = new GSql(context);
		}

		public GSql SQL { get; private set; }

		/// <summary>SQL constants, as Database.DBConst.Sysdate.</summary>
		public GDBConst DBConst { get; } = new GDBConst();

		/// <summary>The count that a SELECT COUNT gives; parameters :name from the object's properties.</summary>
		public int DbSelectCount(int errCode, string sql, object parameters)
		{
			try
			{
				return SQL.SelectCountNamed(sql, parameters);
			}
			catch (Exception ex)
			{
				throw new GException(errCode, errCode, ex);
			}
		}
	}

	/// <summary>Runs SQL in the server context's connection and transaction.</summary>
	public class GSql
	{
		private readonly GServerContext m_context;

		internal GSql(GServerContext context)
		{
			m_context = context;
		}

		/// <summary>
		/// Reads the first row into the out values. With no row they stay as they were; a DB NULL
		/// makes a value Null. Returns whether a row came back.
		/// </summary>
		public bool SelectImmediate(string sql, IGDbType[] inParams, IGDbType[] outParams)
		{
			using (SqliteCommand cmd = Command(sql, inParams))
			using (SqliteDataReader reader = cmd.ExecuteReader())
			{
				if (!reader.Read())
					return false;
				for (int i = 0; i < outParams.Length && i < reader.FieldCount; i++)
					outParams[i].SetDbValue(reader.GetValue(i));
				return true;
			}
		}

		/// <summary>The first column of the first row; 0 when no row comes back.</summary>
		public GInt16 SelectGInt16(string sql, params object[] values)
		{
			GInt16 result = new GInt16(0);
			SelectImmediate(sql, ToDbTypes(values), new IGDbType[] { result });
			return result;
		}

		/// <summary>The count that a SELECT COUNT gives.</summary>
		public int SelectCount(string sql, params object[] values)
		{
			return SelectCountNamed(sql, values);
		}

		internal int SelectCountNamed(string sql, object parameters)
		{
			using (SqliteCommand cmd = Command(sql, parameters))
			{
				object value = cmd.ExecuteScalar();
				return value == null || value is DBNull ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Runs a change in the context's transaction; returns the rows changed.</summary>
		public int Execute(string sql, params object[] values)
		{
			m_context.BeginWrite();
			using (SqliteCommand cmd = Command(sql, values))
			{
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Adds the rows of the select to the table. Columns that the table has take the values
		/// converted to their type; a table without columns gets the select's columns.
		/// </summary>
		public void FillDataTable(DataTable table, string sql, params object[] values)
		{
			using (SqliteCommand cmd = Command(sql, values))
			using (SqliteDataReader reader = cmd.ExecuteReader())
			{
				if (table.Columns.Count == 0)
				{
					for (int i = 0; i < reader.FieldCount; i++)
						table.Columns.Add(reader.GetName(i), typeof(object));
				}
				while (reader.Read())
				{
					DataRow row = table.NewRow();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						DataColumn column = table.Columns[reader.GetName(i)];
						if (column != null)
							row[column] = column.DataType == typeof(object) ? reader.GetValue(i) : GDbType.ConvertFromDb(reader.GetValue(i), column.DataType);
					}
					table.Rows.Add(row);
				}
			}
		}

		private static IGDbType[] ToDbTypes(object[] values)
		{
			IGDbType[] result = new IGDbType[values == null ? 0 : values.Length];
			for (int i = 0; i < result.Length; i++)
				result[i] = values[i] as IGDbType;
			return result;
		}

		private SqliteCommand Command(string sql, object parameters)
		{
			SqliteCommand cmd = m_context.Connection.CreateCommand();
			cmd.Transaction = m_context.Transaction;
			if (parameters is Array values)
			{
				cmd.CommandText = NumberParameters(sql);
				for (int i = 0; i < values.Length; i++)
					cmd.Parameters.AddWithValue("$p" + (i + 1), BindValue(values.GetValue(i)));
			}
			else
			{
				cmd.CommandText = sql;
				if (parameters != null)
				{
					foreach (PropertyInfo property in parameters.GetType().GetProperties())
						cmd.Parameters.AddWithValue(":" + property.Name, BindValue(property.GetValue(parameters)));
				}
			}
			return cmd;
		}

		/// <summary>Rewrites each ? outside quotes to $p1, $p2 …</summary>
		private static string NumberParameters(string sql)
		{
			StringBuilder sb = new StringBuilder();
			bool inQuotes = false;
			int number = 0;
			foreach (char c in sql)
			{
				if (c == '\'')
					inQuotes = !inQuotes;
				if (c == '?' && !inQuotes)
					sb.Append("$p").Append(++number);
				else
					sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>The value as SQLite takes it.</summary>
		internal static object BindValue(object value)
		{
			if (value == null)
				return DBNull.Value;
			if (value is IGDbType dbType)
				return dbType.DbValue;
			if (value is DateTime dateTime)
				return GDbType.FormatDateTime(dateTime);
			if (value is Enum)
				return Convert.ToInt32(value, CultureInfo.InvariantCulture);
			return value;
		}
	}
}
