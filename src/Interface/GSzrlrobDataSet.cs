// Typed dataset of the journal of ROB requests (table szrlrob).
using System;
using System.Data;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Žurnál dotazů do registru ROB (tabulka szrlrob).
	/// </summary>
	public class GSzrlrobDataSet : DataSet {

		/// <summary>
		/// Holds the only table of the dataset; it is created once in the constructor and Szrlrob
		/// returns this same instance, so rows added through the property are the ones the
		/// dataset's Tables collection sees.
		/// </summary>
		private SzrlrobDataTable m_szrlrob;

		/// <summary>
		/// Adding the table to Tables is what lets dataset-wide operations such as
		/// Tables["Szrlrob"], Clear or WriteXml reach it; the property alone would not.
		/// </summary>
		public GSzrlrobDataSet() {
			DataSetName = "GSzrlrobDataSet";
			m_szrlrob = new SzrlrobDataTable();
			Tables.Add(m_szrlrob);
		}

		/// <summary>
		/// Záznamy žurnálu.
		/// </summary>
		public SzrlrobDataTable Szrlrob {
			get { return m_szrlrob; }
		}

		/// <summary>
		/// Tabulka žurnálu, sloupce jako ve vas.szrlrob.
		/// </summary>
		public class SzrlrobDataTable : DataTable {
			/// <summary>
			/// Rows stay plain DataRow objects, because this table overrides neither GetRowType nor
			/// NewRowFromBuilder, so values are read through the indexer by column name. Two
			/// columns are named differently from the matching ones in GSzrsrobDataSet.Szrsrob:
			/// stat_kod_naroz against stat_kod_narozeni, and adresa_uradu against adresa_urad. Code
			/// that copies between those tables by column name must map these two.
			/// </summary>
			public SzrlrobDataTable() : base("Szrlrob") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("adresni_misto_kod", typeof(int));
				Columns.Add("stav_adr_pobytu", typeof(short));
				Columns.Add("datum_narozeni", typeof(DateTime));
				Columns.Add("datum_umrti", typeof(DateTime));
				Columns.Add("dat_prav_moc_umrti", typeof(DateTime));
				Columns.Add("jmeno", typeof(string));
				Columns.Add("prijmeni", typeof(string));
				Columns.Add("prihlaseni_zmen", typeof(short));
				Columns.Add("stav_doruc_adr", typeof(short));
				Columns.Add("doruc_adr_cr", typeof(int));
				Columns.Add("doruc_adr_ostatni", typeof(string));
				Columns.Add("stav_misto_naroz", typeof(short));
				Columns.Add("misto_naroz_cr", typeof(int));
				Columns.Add("misto_naroz_svet", typeof(string));
				Columns.Add("stav_misto_umrti", typeof(short));
				Columns.Add("misto_umrti_cr", typeof(int));
				Columns.Add("misto_umrti_svet", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
				Columns.Add("agenda", typeof(string));
				Columns.Add("agendova_role", typeof(string));
				Columns.Add("uzivatel", typeof(string));
				Columns.Add("duvod_ucel", typeof(string));
				Columns.Add("agenda_zadost_id", typeof(string));
				Columns.Add("iszr_zadost_id", typeof(string));
				Columns.Add("reg_odpoved_id", typeof(string));
				Columns.Add("dat_zmena", typeof(DateTime));
				Columns.Add("zmenu_prov", typeof(int));
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("stat_kod_naroz", typeof(short));
				Columns.Add("stat_kod_umrti", typeof(short));
				Columns.Add("id_ds", typeof(string));
				Columns.Add("misto_nar_obec", typeof(short));
				Columns.Add("misto_umr_obec", typeof(short));
				// The stav_ short columns and the zmn_ DateTime columns below come in matching
				// sets named after the same items, for example stav_jmeno with zmn_jmeno and
				// stav_aifo with zmn_aifo.
				Columns.Add("stav_id_ds", typeof(short));
				Columns.Add("stav_datum_naroz", typeof(short));
				Columns.Add("stav_datum_umrti", typeof(short));
				Columns.Add("stav_dat_pra_umr", typeof(short));
				Columns.Add("stav_jmeno", typeof(short));
				Columns.Add("stav_prijmeni", typeof(short));
				Columns.Add("stav_aifo", typeof(short));
				Columns.Add("zmn_aifo", typeof(DateTime));
				Columns.Add("zmn_adr_pobytu", typeof(DateTime));
				Columns.Add("zmn_doruc_adr", typeof(DateTime));
				Columns.Add("zmn_misto_naroz", typeof(DateTime));
				Columns.Add("zmn_misto_umrti", typeof(DateTime));
				Columns.Add("zmn_id_ds", typeof(DateTime));
				Columns.Add("zmn_datum_naroz", typeof(DateTime));
				Columns.Add("zmn_datum_umrti", typeof(DateTime));
				Columns.Add("zmn_dat_pra_umr", typeof(DateTime));
				Columns.Add("zmn_jmeno", typeof(DateTime));
				Columns.Add("zmn_prijmeni", typeof(DateTime));
				Columns.Add("adresa_uradu", typeof(short));
			}
		}
	}
}
