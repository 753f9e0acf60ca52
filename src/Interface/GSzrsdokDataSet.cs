// Typed dataset of the documents of a person in ROB (table szrsdok).
using System;
using System.Data;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Doklady osoby z registru ROB (tabulka szrsdok).
	/// </summary>
	public class GSzrsdokDataSet : DataSet {

		private SzrsdokDataTable m_szrsdok;

		public GSzrsdokDataSet() {
			DataSetName = "GSzrsdokDataSet";
			m_szrsdok = new SzrsdokDataTable();
			Tables.Add(m_szrsdok);
		}

		/// <summary>
		/// Doklady osoby.
		/// </summary>
		public SzrsdokDataTable Szrsdok {
			get { return m_szrsdok; }
		}

		/// <summary>
		/// Tabulka dokladů, sloupce jako ve vas.szrsdok.
		/// </summary>
		public class SzrsdokDataTable : DataTable {
			public SzrsdokDataTable() : base("Szrsdok") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("doklad_druh", typeof(string));
				Columns.Add("doklad_cislo", typeof(string));
				Columns.Add("zmena_cas_doklady", typeof(DateTime));
				Columns.Add("stav_doklady", typeof(short));
				Columns.Add("cas_odpovedi", typeof(DateTime));
				Columns.Add("aktivita", typeof(short));
				Columns.Add("dat_zmena", typeof(DateTime));
				Columns.Add("zmenu_prov", typeof(int));
			}
		}
	}
}
