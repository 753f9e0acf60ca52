// Stand-in for the maker's SQL builders (Telvovio.General.ApplicationServer): WHERE conditions,
// filters, and the INSERT / UPDATE builder with its upsert.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Telvovio.General;

namespace Telvovio.General.ApplicationServer
{
	/// <summary>Comparison operators of a condition.</summary>
	public enum OperatorEnum
	{
		Equal,
		GreaterEqual,
		OP_EQUAL,
		OP_GTE,
		OP_IN
	}

	/// <summary>A filter that a caller gives: which field, how, and the value.</summary>
	public interface IGFilter
	{
		OperatorEnum Operator { get; }
		object Value { get; }
	}

	/// <summary>A filter on the field FilterId.</summary>
	public class GFilter<T> : IGFilter
	{
		public GFilter(T filterId, OperatorEnum op, object value)
		{
			FilterId = filterId;
			Operator = op;
			Value = value;
		}

		public T FilterId { get; private set; }
		public OperatorEnum Operator { get; private set; }
		public object Value { get; private set; }
	}

	/// <summary>One condition: column, operator, value.</summary>
	public class GWhere
	{
		public GWhere(IGFilter filtr)
		{
			Operator = filtr.Operator;
			Value = filtr.Value;
		}

		public GWhere(string column, OperatorEnum op, object value)
		{
			Column = column;
			Operator = op;
			Value = value;
		}

		public string Column { get; set; }
		public OperatorEnum Operator { get; set; }
		public object Value { get; set; }

		/// <summary>The values of the condition: one, or each of a list (OP_IN).</summary>
		internal object[] Values
		{
			get
			{
				if (Operator == OperatorEnum.OP_IN && Value is System.Collections.IEnumerable list && !(Value is string) && !(Value is GString))
					return list.Cast<object>().ToArray();
				return new object[] { Value };
			}
		}

		internal string Sql(Func<object, string> value)
		{
			switch (Operator)
			{
				case OperatorEnum.GreaterEqual:
				case OperatorEnum.OP_GTE:
					return Column + " >= " + value(Value);
				case OperatorEnum.OP_IN:
					return Column + " IN (" + string.Join(", ", Values.Select(value)) + ")";
				default:
					return Column + " = " + value(Value);
			}
		}
	}

	/// <summary>Conditions joined by AND.</summary>
	public class GWhereBuilder
	{
		private readonly List<object> m_items = new List<object>();

		/// <summary>A condition column op value.</summary>
		public GWhereBuilder Add(string column, OperatorEnum op, object value)
		{
			m_items.Add(new GWhere(column, op, value));
			return this;
		}

		/// <summary>A condition written as SQL.</summary>
		public GWhereBuilder Add(string condition)
		{
			m_items.Add(condition);
			return this;
		}

		public GWhereBuilder Add(GWhere where)
		{
			m_items.Add(where);
			return this;
		}

		/// <summary>The conditions with their values written in as literals.</summary>
		public string Where
		{
			get { return Join(v => GInsertUpdateBuilder.Literal(v)); }
		}

		/// <summary>The conditions with a ? for each value (see WhereValues).</summary>
		public string WhereQM
		{
			get { return Join(v => "?"); }
		}

		/// <summary>The values of WhereQM, in order.</summary>
		public object[] WhereValues
		{
			get { return m_items.OfType<GWhere>().SelectMany(w => w.Values).ToArray(); }
		}

		private string Join(Func<object, string> value)
		{
			if (m_items.Count == 0)
				return " 1 = 1 ";
			return string.Join(" AND ", m_items.Select(i => i is GWhere w ? w.Sql(value) : "(" + i + ")"));
		}
	}

	/// <summary>Builds the INSERT and UPDATE of one table row.</summary>
	public class GInsertUpdateBuilder
	{
		private readonly List<KeyValuePair<string, object>> m_keys = new List<KeyValuePair<string, object>>();
		// A value is either bound (object) or written as SQL text (Direct).
		private readonly List<KeyValuePair<string, object>> m_values = new List<KeyValuePair<string, object>>();

		private class Direct
		{
			public string Sql;
		}

		/// <summary>A column and its value (a framework value, a number, a text…).</summary>
		public GInsertUpdateBuilder Add(string column, object value)
		{
			m_values.Add(new KeyValuePair<string, object>(column, value));
			return this;
		}

		/// <summary>A key column: it finds the row to update.</summary>
		public GInsertUpdateBuilder AddKey(string column, object value)
		{
			m_keys.Add(new KeyValuePair<string, object>(column, value));
			return this;
		}

		/// <summary>A column whose value is SQL text, such as DBConst.Sysdate.</summary>
		public GInsertUpdateBuilder AddDirect(string column, string sql)
		{
			m_values.Add(new KeyValuePair<string, object>(column, new Direct { Sql = sql }));
			return this;
		}

		/// <summary>The change stamp: dat_zmena, zmenu_prov of the session, and aktivita when given.</summary>
		public GInsertUpdateBuilder AddDZ(object aktivita = null)
		{
			if (aktivita != null)
				Add("aktivita", aktivita);
			AddDirect("dat_zmena", global::Database.DBConst.Sysdate);
			Add("zmenu_prov", GServerContext.Current.GetSharedLogic().SessionInfo.IxsZmp);
			return this;
		}

		/// <summary>The SET part of an UPDATE: bound values as ?, direct ones as their SQL.</summary>
		public string UpdateSet
		{
			get { return string.Join(", ", m_values.Select(v => v.Key + " = " + (v.Value is Direct d ? d.Sql : "?"))); }
		}

		/// <summary>The bound values of UpdateSet, in order.</summary>
		public object[] InParams
		{
			get { return m_values.Where(v => !(v.Value is Direct)).Select(v => v.Value).ToArray(); }
		}

		/// <summary>Inserts the row, keys included.</summary>
		public int RunInsert(GDatabase database, string table, bool checkRowCount = true)
		{
			List<KeyValuePair<string, object>> all = m_keys.Concat(m_values).ToList();
			string sql = "INSERT INTO " + table + " (" + string.Join(", ", all.Select(v => v.Key)) + ") VALUES ("
				+ string.Join(", ", all.Select(v => v.Value is Direct d ? d.Sql : "?")) + ")";
			return database.SQL.Execute(sql, all.Where(v => !(v.Value is Direct)).Select(v => v.Value).ToArray());
		}

		/// <summary>
		/// Updates the rows that the keys find (every row without keys when useKeys is false).
		/// With mustExist, no row found is an error.
		/// </summary>
		public int RunUpdate(GDatabase database, string table, bool useKeys, bool mustExist)
		{
			StringBuilder sql = new StringBuilder("UPDATE " + table + " SET " + UpdateSet);
			List<object> values = InParams.ToList();
			if (useKeys && m_keys.Count > 0)
			{
				sql.Append(" WHERE " + string.Join(" AND ", m_keys.Select(k => k.Key + " = ?")));
				values.AddRange(m_keys.Select(k => k.Value));
			}
			int count = database.SQL.Execute(sql.ToString(), values.ToArray());
			if (mustExist && count == 0)
				throw new InvalidOperationException("Řádek tabulky " + table + " nebyl nalezen.");
			return count;
		}

		/// <summary>Updates the row that the keys find, or inserts it when there is none.</summary>
		public int RunInsertOrUpdate(GDatabase database, string table, bool useKeys = true)
		{
			int count = RunUpdate(database, table, true, false);
			return count > 0 ? count : RunInsert(database, table, true);
		}

		/// <summary>A value written as an SQL literal.</summary>
		internal static string Literal(object value)
		{
			object bound = GSql.BindValue(value);
			if (bound is DBNull)
				return "NULL";
			if (bound is string text)
				return "'" + text.Replace("'", "''") + "'";
			if (bound is bool flag)
				return flag ? "1" : "0";
			return Convert.ToString(bound, CultureInfo.InvariantCulture);
		}
	}
}
