// Typed dataset of the persons linked to a person in the ISEO register (szrvaeo with szrsieo).
using System;
using System.Data;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Osoby vázané na osobu registru ISEO (vazby szrvaeo s údaji osob szrsieo), pouze pro zobrazení.
	/// </summary>
	public class GSzrAiseoSezDataSet : DataSet {

		/// <summary>
		/// Holds the single table created in the constructor; the Szrvieo property returns this
		/// same instance.
		/// </summary>
		private SzrvieoDataTable m_szrvieo;

		/// <summary>
		/// Registers one table named "Szrvieo" under the DataSetName "GSzrAiseoSezDataSet". The
		/// table name is the same string as the links table in GSzrAiseoDataSet, but each dataset
		/// owns its own instance.
		/// </summary>
		public GSzrAiseoSezDataSet() {
			DataSetName = "GSzrAiseoSezDataSet";
			m_szrvieo = new SzrvieoDataTable();
			Tables.Add(m_szrvieo);
		}

		/// <summary>
		/// Vázané osoby.
		/// </summary>
		public SzrvieoDataTable Szrvieo {
			get { return m_szrvieo; }
		}

		/// <summary>
		/// Tabulka vázaných osob: vazba (vas.szrvaeo, text typu z vas.szrcveo) a údaje vázané osoby (vas.szrsieo).
		/// </summary>
		public class SzrvieoDataTable : DataTable {
			/// <summary>
			/// This is a separate nested type from GSzrAiseoDataSet.SzrvieoDataTable despite the
			/// shared name. It has 52 columns: typ_vaifo and typ_vaifo_txt follow aifo and
			/// nahradni_aifo, and the person columns then follow in Szrsieo's order, without
			/// agendova_role through reg_zadost_id. There is no typed Add method, so rows are
			/// filled by column name through NewRow and Rows.Add.
			/// </summary>
			public SzrvieoDataTable() : base("Szrvieo") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("nahradni_aifo", typeof(short));
				Columns.Add("typ_vaifo", typeof(short));
				Columns.Add("typ_vaifo_txt", typeof(string));
				Columns.Add("rc", typeof(string));
				Columns.Add("jmeno", typeof(string));
				Columns.Add("prijmeni", typeof(string));
				Columns.Add("datum_narozeni", typeof(DateTime));
				Columns.Add("datum_umrti", typeof(DateTime));
				Columns.Add("pohlavi", typeof(string));
				Columns.Add("rodne_prijm", typeof(string));
				Columns.Add("rod_stav_kod", typeof(string));
				Columns.Add("rod_stav_txt", typeof(string));
				Columns.Add("rod_stav_pl", typeof(string));
				Columns.Add("stav_dat_kod", typeof(string));
				Columns.Add("stav_dat_txt", typeof(string));
				Columns.Add("st_obcan_txt", typeof(string));
				Columns.Add("typ_pobyt_kod", typeof(string));
				Columns.Add("typ_pobyt_txt", typeof(string));
				Columns.Add("st_obcan_csu", typeof(string));
				Columns.Add("prohl_umr", typeof(string));
				Columns.Add("umr_interval", typeof(string));
				Columns.Add("stav_osoby_do", typeof(DateTime));
				Columns.Add("umr_platnost", typeof(string));
				Columns.Add("umr_dat_npm", typeof(string));
				Columns.Add("umr_cj", typeof(string));
				Columns.Add("tpcrod", typeof(string));
				Columns.Add("tpcrdo", typeof(string));
				Columns.Add("os_zpus_kod", typeof(string));
				Columns.Add("os_zpus_txt", typeof(string));
				Columns.Add("os_zpus_promez", typeof(string));
				Columns.Add("os_zpus_przbav", typeof(string));
				Columns.Add("zz_nazev", typeof(string));
				Columns.Add("zz_rc", typeof(string));
				Columns.Add("zz_adresa1", typeof(string));
				Columns.Add("zz_adresa2", typeof(string));
				Columns.Add("zz_adresa3", typeof(string));
				Columns.Add("manzdnpmnepl", typeof(string));
				Columns.Add("manzdnpmneex", typeof(string));
				Columns.Add("manzdnpmrozv", typeof(string));
				Columns.Add("manzzanikumr", typeof(string));
				Columns.Add("partdnpmnepl", typeof(string));
				Columns.Add("partdnpmneex", typeof(string));
				Columns.Add("partdnpmzrus", typeof(string));
				Columns.Add("partzanikumr", typeof(string));
				Columns.Add("umrdatnpm", typeof(string));
				Columns.Add("datum_uzp", typeof(string));
				Columns.Add("osvojeni_pr", typeof(string));
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
			}

			/// <summary>
			/// Must match the type created in NewRowFromBuilder.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrvieoRow);
			}

			/// <summary>
			/// Every row of this table is this dataset's SzrvieoRow, not the row type of
			/// GSzrAiseoDataSet, so the two cannot be cast to each other.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrvieoRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrvieo.
		/// </summary>
		public class SzrvieoRow : DataRow {
			internal SzrvieoRow(DataRowBuilder builder) : base(builder) {
			}

			/// <summary>
			/// Only aifo, nahradni_aifo and typ_vaifo have typed getters. Other columns are read by
			/// name through the DataRow indexer, for example row["jmeno"], which returns
			/// DBNull.Value when the column was never set.
			/// </summary>
			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 nahradni_aifo {
				// nahradni_aifo is a short column, read as GInt16.
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "nahradni_aifo"); }
			}

			public GInt16 typ_vaifo {
				// typ_vaifo is a short column at index 2, read as GInt16.
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "typ_vaifo"); }
			}
		}
	}
}
