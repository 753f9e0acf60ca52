// Typed dataset of a person in ROB with documents, citizenships and certificates (szrsrob, szrsdok, szrsobo, szrscrt).
using System;
using System.Data;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Údaje osoby z registru ROB (tabulka szrsrob) s doklady, občanstvím a certifikáty.
	/// </summary>
	public class GSzrsrobDataSet : DataSet {

		/// <summary>
		/// One field per table; the constructor creates all four, and no DataRelation or constraint
		/// links them. Documents, citizenships and certificates therefore belong to a person only
		/// through equal aifo values matched by the calling code.
		/// </summary>
		private SzrsrobDataTable m_szrsrob;
		private SzrsdokDataTable m_szrsdok;
		private SzrsoboDataTable m_szrsobo;
		private SzrscrtDataTable m_szrscrt;

		/// <summary>
		/// The tables are added in this order, so by index Tables[0] is Szrsrob, followed by
		/// Szrsdok, Szrsobo and Szrscrt; each can also be looked up by its name.
		/// </summary>
		public GSzrsrobDataSet() {
			DataSetName = "GSzrsrobDataSet";
			m_szrsrob = new SzrsrobDataTable();
			m_szrsdok = new SzrsdokDataTable();
			m_szrsobo = new SzrsoboDataTable();
			m_szrscrt = new SzrscrtDataTable();
			Tables.Add(m_szrsrob);
			Tables.Add(m_szrsdok);
			Tables.Add(m_szrsobo);
			Tables.Add(m_szrscrt);
		}

		/// <summary>
		/// Osoby.
		/// </summary>
		public SzrsrobDataTable Szrsrob {
			// Returns the instance created in the constructor, the same one held in Tables.
			get { return m_szrsrob; }
		}

		/// <summary>
		/// Doklady osob.
		/// </summary>
		public SzrsdokDataTable Szrsdok {
			// Document rows for every person in the dataset share this one table.
			get { return m_szrsdok; }
		}

		/// <summary>
		/// Občanství osob.
		/// </summary>
		public SzrsoboDataTable Szrsobo {
			get { return m_szrsobo; }
		}

		/// <summary>
		/// Certifikáty BPK osob.
		/// </summary>
		public SzrscrtDataTable Szrscrt {
			get { return m_szrscrt; }
		}

		/// <summary>
		/// Tabulka osob, sloupce jako ve vas.szrsrob (stat_kod_naroz jako stat_kod_narozeni, adresa_uradu jako adresa_urad).
		/// </summary>
		public class SzrsrobDataTable : DataTable {
			/// <summary>
			/// The table has 63 columns, and their order is the parameter order of AddSzrsrobRow,
			/// because GTypedDataSetValues.AddRow writes value i into column i. Adding, removing or
			/// moving a column here needs the same change in the parameter list and in the AddRow
			/// call. Otherwise values land in the wrong columns, or the row indexer throws when
			/// there are more values than columns.
			/// </summary>
			public SzrsrobDataTable() : base("Szrsrob") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("adresni_misto_kod", typeof(int));
				Columns.Add("stav_adr_pobytu", typeof(short));
				Columns.Add("datum_narozeni", typeof(DateTime));
				Columns.Add("datum_umrti", typeof(DateTime));
				Columns.Add("dat_prav_moc_umrti", typeof(DateTime));
				Columns.Add("jmeno", typeof(string));
				Columns.Add("prijmeni", typeof(string));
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
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("stat_kod_narozeni", typeof(short));
				Columns.Add("stat_kod_umrti", typeof(short));
				Columns.Add("id_ds", typeof(string));
				Columns.Add("misto_nar_obec", typeof(short));
				Columns.Add("misto_umr_obec", typeof(short));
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
				Columns.Add("adresa_urad", typeof(short));
				// From email on, these columns have no counterpart in the journal table of
				// GSzrlrobDataSet. Each new item comes as a value followed by its zmn_ DateTime,
				// and the matching stav_ short columns follow at the end.
				Columns.Add("email", typeof(string));
				Columns.Add("zmn_email", typeof(DateTime));
				Columns.Add("omezeni_svp", typeof(short));
				Columns.Add("zmn_omezeni_svp", typeof(DateTime));
				Columns.Add("pohlavi", typeof(short));
				Columns.Add("zmn_pohlavi", typeof(DateTime));
				Columns.Add("rod_par_stav", typeof(short));
				Columns.Add("zmn_rod_par_stav", typeof(DateTime));
				Columns.Add("rod_prijmeni", typeof(string));
				Columns.Add("zmn_rod_prijmeni", typeof(DateTime));
				Columns.Add("telefon", typeof(string));
				Columns.Add("zmn_telefon", typeof(DateTime));
				Columns.Add("stav_email", typeof(short));
				Columns.Add("stav_omezeni_svp", typeof(short));
				Columns.Add("stav_pohlavi", typeof(short));
				Columns.Add("stav_rod_par_stav", typeof(short));
				Columns.Add("stav_rod_prijmeni", typeof(short));
				Columns.Add("stav_telefon", typeof(short));
			}

			/// <summary>
			/// Přidá osobu; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public DataRow AddSzrsrobRow(GString aifo, GInt32 adresni_misto_kod, GInt16 stav_adr_pobytu, GDateTime datum_narozeni,
				GDate datum_umrti, GDate dat_prav_moc_umrti, GString jmeno, GString prijmeni, GInt16 stav_doruc_adr, GInt32 doruc_adr_cr,
				GString doruc_adr_ostatni, GInt16 stav_misto_naroz, GInt32 misto_naroz_cr, GString misto_naroz_svet, GInt16 stav_misto_umrti,
				GInt32 misto_umrti_cr, GString misto_umrti_svet, GDateTime cas_odpovedi, GString ovm, GInt32 ais, GString agenda,
				GInt16 stat_kod_narozeni, GInt16 stat_kod_umrti, GString id_ds, GInt16 misto_nar_obec, GInt16 misto_umr_obec,
				GInt16 stav_id_ds, GInt16 stav_datum_naroz, GInt16 stav_datum_umrti, GInt16 stav_dat_pra_umr, GInt16 stav_jmeno,
				GInt16 stav_prijmeni, GInt16 stav_aifo, GDateTime zmn_aifo, GDateTime zmn_adr_pobytu, GDateTime zmn_doruc_adr,
				GDateTime zmn_misto_naroz, GDateTime zmn_misto_umrti, GDateTime zmn_id_ds, GDateTime zmn_datum_naroz,
				GDateTime zmn_datum_umrti, GDateTime zmn_dat_pra_umr, GDateTime zmn_jmeno, GDateTime zmn_prijmeni, GInt16 adresa_urad,
				GString email, GDateTime zmn_email, GInt16 omezeni_svp, GDateTime zmn_omezeni_svp, GInt16 pohlavi, GDateTime zmn_pohlavi,
				GInt16 rod_par_stav, GDateTime zmn_rod_par_stav, GString rod_prijmeni, GDateTime zmn_rod_prijmeni, GString telefon,
				GDateTime zmn_telefon, GInt16 stav_email, GInt16 stav_omezeni_svp, GInt16 stav_pohlavi, GInt16 stav_rod_par_stav,
				GInt16 stav_rod_prijmeni, GInt16 stav_telefon) {
				// Values are handed over by position: the 22nd argument, stat_kod_narozeni, is
				// written to row[21], which is the column stat_kod_narozeni. A null argument, or
				// one whose IsNull is set, becomes DBNull, so callers can leave any item empty.
				// Date and time arguments reach the DateTime columns as DateTime values, because
				// ToColumn stores the Value of any GValueType<DateTime> rather than its DbValue.
				// The row is already in Rows when it is returned.
				return GTypedDataSetValues.AddRow(this, aifo, adresni_misto_kod, stav_adr_pobytu, datum_narozeni,
					datum_umrti, dat_prav_moc_umrti, jmeno, prijmeni, stav_doruc_adr, doruc_adr_cr,
					doruc_adr_ostatni, stav_misto_naroz, misto_naroz_cr, misto_naroz_svet, stav_misto_umrti,
					misto_umrti_cr, misto_umrti_svet, cas_odpovedi, ovm, ais, agenda,
					stat_kod_narozeni, stat_kod_umrti, id_ds, misto_nar_obec, misto_umr_obec,
					stav_id_ds, stav_datum_naroz, stav_datum_umrti, stav_dat_pra_umr, stav_jmeno,
					stav_prijmeni, stav_aifo, zmn_aifo, zmn_adr_pobytu, zmn_doruc_adr,
					zmn_misto_naroz, zmn_misto_umrti, zmn_id_ds, zmn_datum_naroz,
					zmn_datum_umrti, zmn_dat_pra_umr, zmn_jmeno, zmn_prijmeni, adresa_urad,
					email, zmn_email, omezeni_svp, zmn_omezeni_svp, pohlavi, zmn_pohlavi,
					rod_par_stav, zmn_rod_par_stav, rod_prijmeni, zmn_rod_prijmeni, telefon,
					zmn_telefon, stav_email, stav_omezeni_svp, stav_pohlavi, stav_rod_par_stav,
					stav_rod_prijmeni, stav_telefon);
			}
		}

		/// <summary>
		/// Tabulka dokladů, sloupce jako ve vas.szrsdok.
		/// </summary>
		public class SzrsdokDataTable : DataTable {
			/// <summary>
			/// This Szrsdok has six columns. The separate table of the same name in GSzrsdokDataSet
			/// has nine, adding aktivita, dat_zmena and zmenu_prov, so the two schemas differ.
			/// </summary>
			public SzrsdokDataTable() : base("Szrsdok") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("doklad_druh", typeof(string));
				Columns.Add("doklad_cislo", typeof(string));
				Columns.Add("zmena_cas_doklady", typeof(DateTime));
				Columns.Add("stav_doklady", typeof(short));
				Columns.Add("cas_odpovedi", typeof(DateTime));
			}

			/// <summary>
			/// Přidá doklad osoby.
			/// </summary>
			public DataRow AddSzrsdokRow(GString aifo, GString doklad_druh, GString doklad_cislo, GDateTime zmena_cas_doklady,
				GInt16 stav_doklady, GDateTime cas_odpovedi) {
				// The six arguments map one to one onto the six columns in order. The table has no
				// primary key, so adding the same document twice gives two rows.
				return GTypedDataSetValues.AddRow(this, aifo, doklad_druh, doklad_cislo, zmena_cas_doklady, stav_doklady, cas_odpovedi);
			}
		}

		/// <summary>
		/// Tabulka občanství, sloupce jako ve vas.szrsobo.
		/// </summary>
		public class SzrsoboDataTable : DataTable {
			/// <summary>
			/// Five columns, against eight in the same-named table of GSzrsoboDataSet, which adds
			/// aktivita, dat_zmena and zmenu_prov.
			/// </summary>
			public SzrsoboDataTable() : base("Szrsobo") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("kod_stat", typeof(int));
				Columns.Add("zmena_cas_obcanst", typeof(DateTime));
				Columns.Add("stav_obcanstvi", typeof(short));
				Columns.Add("cas_odpovedi", typeof(DateTime));
			}

			/// <summary>
			/// Přidá občanství osoby.
			/// </summary>
			public DataRow AddSzrsoboRow(GString aifo, GInt32 kod_stat, GDateTime zmena_cas_obcanst, GInt16 stav_obcanstvi,
				GDateTime cas_odpovedi) {
				// Arguments go in column order, with kod_stat taken from a GInt32 into the int
				// column; a null value becomes DBNull through ToColumn.
				return GTypedDataSetValues.AddRow(this, aifo, kod_stat, zmena_cas_obcanst, stav_obcanstvi, cas_odpovedi);
			}
		}

		/// <summary>
		/// Tabulka certifikátů BPK, sloupce jako ve vas.szrscrt.
		/// </summary>
		public class SzrscrtDataTable : DataTable {
			/// <summary>
			/// seriove_cislo is a long column, which is why AddSzrscrtRow takes a GInt64;
			/// platnost_do and odvolano_od are DateTime columns.
			/// </summary>
			public SzrscrtDataTable() : base("Szrscrt") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("seriove_cislo", typeof(long));
				Columns.Add("vydavatel", typeof(string));
				Columns.Add("platnost_do", typeof(DateTime));
				Columns.Add("odvolano_od", typeof(DateTime));
			}

			/// <summary>
			/// Přidá certifikát osoby.
			/// </summary>
			public DataRow AddSzrscrtRow(GString aifo, GInt64 seriove_cislo, GString vydavatel, GDateTime platnost_do,
				GDateTime odvolano_od) {
				// Writes the five arguments into the five columns in order and returns the added
				// row. Certificates of several people can share this table and are told apart by
				// their aifo column.
				return GTypedDataSetValues.AddRow(this, aifo, seriove_cislo, vydavatel, platnost_do, odvolano_od);
			}
		}
	}
}
