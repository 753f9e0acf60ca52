// Typed dataset of the asynchronous requests to ISZR (table szrsasc).
using System;
using System.Data;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Asynchronní požadavky do ISZR (tabulka szrsasc) s texty číselníků.
	/// </summary>
	public class GSzrsascDataSet : DataSet {

		/// <summary>
		/// Only table of the dataset; the constructor creates it, and Szrsasc returns this same
		/// instance.
		/// </summary>
		private SzrsascDataTable m_szrsasc;

		public GSzrsascDataSet() {
			DataSetName = "GSzrsascDataSet";
			m_szrsasc = new SzrsascDataTable();
			Tables.Add(m_szrsasc);
		}

		/// <summary>
		/// Asynchronní požadavky.
		/// </summary>
		public SzrsascDataTable Szrsasc {
			get { return m_szrsasc; }
		}

		/// <summary>
		/// Tabulka požadavků, sloupce jako ve vas.szrsasc a texty k jejím kódům.
		/// </summary>
		public class SzrsascDataTable : DataTable {
			/// <summary>
			/// Some code columns have string text columns alongside them (typ_registr_txt,
			/// stav_async_txt, typ_sluzby_txt, zmenu_prov_txt). The order is not grouped, so
			/// typ_sluzby comes last, after its text column; this matters only to code that fills
			/// rows by position.
			/// </summary>
			public SzrsascDataTable() : base("Szrsasc") {
				Columns.Add("iszr_zadost_id", typeof(string));
				Columns.Add("agenda_zadost_id", typeof(string));
				Columns.Add("typ_registr", typeof(short));
				Columns.Add("stav_async", typeof(short));
				Columns.Add("pocet_dotazu", typeof(short));
				Columns.Add("ixs_esu", typeof(int));
				Columns.Add("ixs", typeof(int));
				Columns.Add("ixp", typeof(int));
				Columns.Add("nazev", typeof(string));
				Columns.Add("ico", typeof(string));
				Columns.Add("icp", typeof(string));
				Columns.Add("agenda", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("ovm", typeof(string));
				Columns.Add("ixs_fun", typeof(int));
				Columns.Add("dat_odpoved", typeof(DateTime));
				Columns.Add("cas_cekani", typeof(int));
				Columns.Add("aktivita", typeof(short));
				Columns.Add("ixs_lpc", typeof(int));
				Columns.Add("dat_zmena", typeof(DateTime));
				Columns.Add("zmenu_prov", typeof(int));
				Columns.Add("typ_registr_txt", typeof(string));
				Columns.Add("zmenu_prov_txt", typeof(string));
				Columns.Add("agendova_role", typeof(string));
				Columns.Add("duvod_ucel", typeof(string));
				Columns.Add("typ_sluzby_txt", typeof(string));
				Columns.Add("dat_dotaz", typeof(DateTime));
				Columns.Add("stav_async_txt", typeof(string));
				Columns.Add("typ_sluzby", typeof(short));
			}

			/// <summary>
			/// Reports SzrsascRow as the row type, which agrees with what NewRowFromBuilder
			/// creates; DataTable uses this type when it builds arrays of rows.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrsascRow);
			}

			/// <summary>
			/// Every row this table creates, whether by NewRow or while loading data, is built
			/// here, so any row from Rows can be cast to SzrsascRow to use the typed getters below.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrsascRow(builder);
			}
		}

		/// <summary>
		/// Řádek asynchronního požadavku.
		/// </summary>
		public class SzrsascRow : DataRow {
			internal SzrsascRow(DataRowBuilder builder) : base(builder) {
			}

			/// <summary>
			/// Each getter reads the raw column value and builds a new framework value through
			/// FromColumn on every read. There are no setters and only six columns have getters, so
			/// all writes and the other columns go through the DataRow indexer.
			/// </summary>
			public GString agenda_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda_zadost_id"); }
			}

			public GString agenda {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda"); }
			}

			public GInt32 ais {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "ais"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GString agendova_role {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agendova_role"); }
			}

			public GString duvod_ucel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "duvod_ucel"); }
			}
		}
	}
}
