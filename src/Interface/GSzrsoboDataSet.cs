// Typed dataset of the citizenships of a person in ROB (table szrsobo).
using System;
using System.Data;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Občanství osoby z registru ROB (tabulka szrsobo).
	/// </summary>
	public class GSzrsoboDataSet : DataSet {

		private SzrsoboDataTable m_szrsobo;

		public GSzrsoboDataSet() {
			DataSetName = "GSzrsoboDataSet";
			m_szrsobo = new SzrsoboDataTable();
			Tables.Add(m_szrsobo);
		}

		/// <summary>
		/// Občanství osoby.
		/// </summary>
		public SzrsoboDataTable Szrsobo {
			get { return m_szrsobo; }
		}

		/// <summary>
		/// Tabulka občanství, sloupce jako ve vas.szrsobo.
		/// </summary>
		public class SzrsoboDataTable : DataTable {
			public SzrsoboDataTable() : base("Szrsobo") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("kod_stat", typeof(int));
				Columns.Add("zmena_cas_obcanst", typeof(DateTime));
				Columns.Add("stav_obcanstvi", typeof(short));
				Columns.Add("cas_odpovedi", typeof(DateTime));
				Columns.Add("aktivita", typeof(short));
				Columns.Add("dat_zmena", typeof(DateTime));
				Columns.Add("zmenu_prov", typeof(int));
			}
		}
	}
}
