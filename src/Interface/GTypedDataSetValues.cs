// Shared value handling of the typed datasets: framework values into columns and back.
using System;
using System.Data;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Převod hodnot frameworku do sloupců typových datasetů a zpět.
	/// </summary>
	internal static class GTypedDataSetValues {

		/// <summary>
		/// Hodnota pro sloupec: null nebo Null dává DBNull, datum a čas se ukládá jako DateTime.
		/// </summary>
		internal static object ToColumn(IGDbType value) {
			if (value == null || value.IsNull)
				return DBNull.Value;
			// GDate and GDateTime give ISO text as DbValue; a DateTime column takes the value itself.
			if (value is GValueType<DateTime> datum)
				return datum.Value;
			return value.DbValue;
		}

		/// <summary>
		/// Přidá do tabulky řádek s hodnotami v pořadí sloupců tabulky.
		/// </summary>
		internal static DataRow AddRow(DataTable table, params IGDbType[] values) {
			DataRow row = table.NewRow();
			for (int i = 0; i < values.Length; i++)
				row[i] = ToColumn(values[i]);
			table.Rows.Add(row);
			return row;
		}

		/// <summary>
		/// Hodnota sloupce řádku jako hodnota frameworku; DBNull dává Null.
		/// </summary>
		internal static T FromColumn<T>(DataRow row, string column) where T : GDbType, new() {
			T value = new T();
			value.SetDbValue(row[column]);
			return value;
		}
	}
}
