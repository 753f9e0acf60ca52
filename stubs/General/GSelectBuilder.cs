// Stand-in for the maker's select builder and list requests (Telvovio.General.ApplicationServer,
// Telvovio.General.ApplicationInterface.ObjTable): builds a SELECT with bound values, runs it in
// the current server context and fills a DTO per row (members named after the columns).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Telvovio.General;
using Telvovio.General.ApplicationInterface.ObjTable;

namespace Telvovio.General.ApplicationInterface.ObjTable
{
	/// <summary>A list request of a service, with filters of type TFilter (the code sets none).</summary>
	public class GServiceListRequest<TFilter>
	{
	}

	/// <summary>The answer to a list request: the rows as DTOs.</summary>
	public class GServiceListResponse<T>
	{
		public IList<T> Data { get; set; }
	}
}

namespace Telvovio.General.ApplicationServer
{
	/// <summary>A SELECT whose rows become DTOs of type T.</summary>
	public class GSelectBuilder<T> where T : new()
	{
		private readonly List<string> m_columns = new List<string>();
		private readonly List<GWhere> m_where = new List<GWhere>();
		private string m_from;

		/// <summary>Every column of the table.</summary>
		public GSelectBuilder<T> AddAll()
		{
			m_columns.Add("*");
			return this;
		}

		/// <summary>A column (of the table alias when given), under the alias when given; distinct and function (an aggregate such as MAX) apply to it.</summary>
		public GSelectBuilder<T> Add(string column, string alias, string table, bool distinct, string function)
		{
			string sql = (distinct ? "DISTINCT " : "") + (string.IsNullOrEmpty(table) ? "" : table + ".") + column;
			if (!string.IsNullOrEmpty(function))
				sql = function + "(" + sql + ")";
			m_columns.Add(sql + " AS " + (string.IsNullOrEmpty(alias) ? column : alias));
			return this;
		}

		/// <summary>The table of the DTO in schema vas, under its own name.</summary>
		public GSelectBuilder<T> FromDtoTable(string table)
		{
			return From("vas." + table, table);
		}

		/// <summary>The table, under the alias when given.</summary>
		public GSelectBuilder<T> From(string table, string alias)
		{
			m_from = table + (string.IsNullOrEmpty(alias) ? "" : " " + alias);
			return this;
		}

		/// <summary>
		/// A condition column op value. OP_IN takes a list of values, or a text that lists SQL
		/// literals ('a', 'b' or 1, 2); each value is bound.
		/// </summary>
		public GSelectBuilder<T> Where(string column, OperatorEnum op, object value)
		{
			if (op == OperatorEnum.OP_IN && (value is string || value is GString))
				value = Seznam(value.ToString());
			m_where.Add(new GWhere(column, op, value));
			return this;
		}

		/// <summary>Runs the select in the current server context of the logic.</summary>
		public GServiceListResponse<T> ExecuteRequest<TFilter>(GAppLogic logic, GServiceListRequest<TFilter> request)
		{
			GWhereBuilder where = new GWhereBuilder();
			foreach (GWhere w in m_where)
				where.Add(w);
			DataTable table = new DataTable();
			GServerContext.Current.Database.SQL.FillDataTable(table,
				"SELECT " + string.Join(", ", m_columns) + " FROM " + m_from + " WHERE " + where.WhereQM, where.WhereValues);
			return new GServiceListResponse<T> { Data = table.Rows.Cast<DataRow>().Select(Dto).ToList() };
		}

		private static T Dto(DataRow row)
		{
			T dto = new T();
			foreach (DataColumn column in row.Table.Columns)
			{
				PropertyInfo property = typeof(T).GetProperty(column.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
				if (property == null || !typeof(IGDbType).IsAssignableFrom(property.PropertyType))
					continue;
				IGDbType value = (IGDbType)Activator.CreateInstance(property.PropertyType);
				value.SetDbValue(row[column]);
				property.SetValue(dto, value);
			}
			return dto;
		}

		private static List<object> Seznam(string text)
		{
			if (text.Contains("'"))
				return Regex.Matches(text, "'((?:[^']|'')*)'").Cast<Match>().Select(m => (object)m.Groups[1].Value.Replace("''", "'")).ToList();
			return text.Split(',').Select(t => t.Trim()).Where(t => t.Length > 0).Select(t => (object)t).ToList();
		}
	}
}
