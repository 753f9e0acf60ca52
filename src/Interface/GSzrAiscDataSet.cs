// Typed dataset of a foreigner from AISC with addresses, citizenships, legal capacity and representatives
// (szrsisc/szrlisc, szrsadc/szrladc, szrsocz/szrlocz, szrssvp/szrlsvp, szrszak).
using System;
using System.Data;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Údaje cizince z registru AISC s adresami, občanstvím, svéprávností a zákonnými zástupci.
	/// </summary>
	public class GSzrAiscDataSet : DataSet {

		/// <summary>
		/// The table field is set once in the constructor and never reassigned, so the Szrlisc
		/// property and Tables["Szrlisc"] return the same DataTable, and rows added through either
		/// one show up in the other.
		/// </summary>
		private SzrliscDataTable m_szrlisc;
		/// <summary>
		/// Address rows link to a person only through the shared aifo column. The constructor
		/// declares no DataRelation or constraint, so an address row can exist without a matching
		/// Szrlisc row.
		/// </summary>
		private SzrladcDataTable m_szrladc;
		/// <summary>
		/// Citizenship rows are joined to the person by aifo alone, like every other table in this
		/// dataset.
		/// </summary>
		private SzrloczDataTable m_szrlocz;
		/// <summary>
		/// Legal-capacity rows are also joined to the person by aifo only, with no relation to
		/// Szrlisc.
		/// </summary>
		private SzrlsvpDataTable m_szrlsvp;
		/// <summary>
		/// Parent and representative rows carry two identifiers, aifo and aifo_zas. Only aifo is
		/// used when DataOsoby selects a person's rows.
		/// </summary>
		private SzrszakDataTable m_szrszak;

		/// <summary>
		/// Builds the empty schema: it names the dataset, creates the five typed tables and
		/// registers them in a fixed order. DataOsoby walks the tables in that same order.
		/// </summary>
		public GSzrAiscDataSet() {
			// DataSet uses DataSetName as the root element name when the data is written as XML,
			// so changing this string changes the serialized form.
			DataSetName = "GSzrAiscDataSet";
			// Each table's constructor sets its own TableName and columns. The names must stay
			// distinct, because Tables.Add rejects a second table with the same name in the same
			// namespace.
			m_szrlisc = new SzrliscDataTable();
			m_szrladc = new SzrladcDataTable();
			m_szrlocz = new SzrloczDataTable();
			m_szrlsvp = new SzrlsvpDataTable();
			m_szrszak = new SzrszakDataTable();
			// Every new instance registers the same five table names. DataOsoby relies on this
			// when it looks up data.Tables[table.TableName] in its freshly built copy.
			Tables.Add(m_szrlisc);
			Tables.Add(m_szrladc);
			Tables.Add(m_szrlocz);
			Tables.Add(m_szrlsvp);
			Tables.Add(m_szrszak);
		}

		/// <summary>
		/// Tabulka osob.
		/// </summary>
		public SzrliscDataTable Szrlisc {
			// Returns the instance created in the constructor, so callers may keep the reference
			// for as long as the dataset lives.
			get { return m_szrlisc; }
		}

		/// <summary>
		/// Tabulka adres.
		/// </summary>
		public SzrladcDataTable Szrladc {
			// Returns the address table created in the constructor, the same object found in
			// Tables under "Szrladc".
			get { return m_szrladc; }
		}

		/// <summary>
		/// Tabulka občanství.
		/// </summary>
		public SzrloczDataTable Szrlocz {
			// Returns the citizenship table created in the constructor, the same object found in
			// Tables under "Szrlocz".
			get { return m_szrlocz; }
		}

		/// <summary>
		/// Tabulka svéprávnosti.
		/// </summary>
		public SzrlsvpDataTable Szrlsvp {
			// Returns the legal-capacity table created in the constructor, the same object found
			// in Tables under "Szrlsvp".
			get { return m_szrlsvp; }
		}

		/// <summary>
		/// Tabulka rodičů a zákonných zástupců.
		/// </summary>
		public SzrszakDataTable Szrszak {
			// Returns the representatives table created in the constructor, the same object found
			// in Tables under "Szrszak".
			get { return m_szrszak; }
		}

		/// <summary>
		/// Kopie s řádky jedné osoby (podle aifo) ve všech tabulkách.
		/// </summary>
		public GSzrAiscDataSet DataOsoby(GString aifo) {
			// The result is a new dataset of the same type, so its tables have identical names and
			// columns. The source dataset is only read and never changed.
			GSzrAiscDataSet data = new GSzrAiscDataSet();
			// Walks the tables in the order the constructor added them. Every one of the five
			// tables has an aifo column, so the column read below finds it in each table.
			foreach (DataTable table in Tables) {
				// Every row of every table is scanned, because no primary key or index exists on
				// aifo; the cost grows with the total row count. ImportRow copies the row's values
				// and RowState into the copy's table of the same name. That table's
				// NewRowFromBuilder creates the typed row class, so imported rows can be cast to
				// it as well.
				foreach (DataRow row in table.Rows) {
					// Two-argument Equals here is the static object.Equals, which compares the
					// boxed values with their own Equals. Strings match only when every character
					// matches, case included: for aifo "123", a row holding "123" is copied, but
					// one holding " 123" or "123 " is not. A row whose aifo is DBNull matches only
					// if DbValue is DBNull.Value. The read assumes no row is in the Deleted state,
					// because DataRow throws when the current value of a deleted row is read.
					if (Equals(row["aifo"], aifo.DbValue))
						data.Tables[table.TableName].ImportRow(row);
				}
			}
			// When no row carries the given aifo, the result still holds all five tables, each of
			// them empty; it is not null.
			return data;
		}

		/// <summary>
		/// Cizinec (tabulky vas.szrsisc a vas.szrlisc).
		/// </summary>
		public class SzrliscDataTable : DataTable {
			/// <summary>
			/// base("Szrlisc") fixes TableName, which is the key DataOsoby matches on. The 45
			/// columns below define the positional order in which AddSzrliscRow passes its 45
			/// values.
			/// </summary>
			public SzrliscDataTable() : base("Szrlisc") {
				// aifo is the only column every table shares and the only key for grouping a
				// person's rows. No primary key is set, so duplicate aifo values are accepted
				// without error.
				Columns.Add("aifo", typeof(string));
				// Each stav_ column follows the value it belongs to and is a short column. This
				// matches the GInt16 parameter in AddSzrliscRow and the GInt16 property on
				// SzrliscRow.
				Columns.Add("stav_aifo", typeof(short));
				Columns.Add("jmeno", typeof(string));
				Columns.Add("stav_jmeno", typeof(short));
				Columns.Add("prijmeni", typeof(string));
				Columns.Add("stav_prijmeni", typeof(short));
				// Date values are stored in DateTime columns, and the row properties hand them
				// back as GDate. Any conversion between the two happens inside the
				// GTypedDataSetValues calls.
				Columns.Add("datum_narozeni", typeof(DateTime));
				Columns.Add("stav_datum_naroz", typeof(short));
				Columns.Add("datum_umrti", typeof(DateTime));
				Columns.Add("stav_datum_umrti", typeof(short));
				Columns.Add("dat_prav_moc_umrti", typeof(DateTime));
				Columns.Add("stav_dat_pra_umr", typeof(short));
				Columns.Add("rc", typeof(string));
				Columns.Add("ostatni_jmena", typeof(string));
				Columns.Add("pohlavi", typeof(string));
				Columns.Add("rodne_prijmeni", typeof(string));
				Columns.Add("rod_stav_kod", typeof(string));
				Columns.Add("rod_stav_nazev", typeof(string));
				Columns.Add("rod_stav_dat_od", typeof(DateTime));
				Columns.Add("skut_pobyt_dat_od", typeof(DateTime));
				Columns.Add("skut_pobyt_dat_do", typeof(DateTime));
				Columns.Add("konec_pobytu_kod", typeof(string));
				Columns.Add("konec_pobytu_nazev", typeof(string));
				Columns.Add("povol_pobyt_cislo", typeof(string));
				Columns.Add("povol_pobyt_dat_od", typeof(DateTime));
				Columns.Add("povol_pobyt_dat_do", typeof(DateTime));
				Columns.Add("prav_zp_kod", typeof(string));
				Columns.Add("prav_zp_nazev", typeof(string));
				Columns.Add("prav_zp_popis", typeof(string));
				Columns.Add("typ_pobytu_kod", typeof(string));
				Columns.Add("typ_pobytu_nazev", typeof(string));
				Columns.Add("zarazen_do_sip", typeof(string));
				Columns.Add("zivy", typeof(string));
				Columns.Add("minule_pohl_dat", typeof(DateTime));
				// The block from ovm through cas_odpovedi recurs in the same order in Szrladc.
				// Szrlocz has it without cas_odpovedi, and Szrlsvp has it with ais placed before
				// ovm.
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("agendova_role", typeof(string));
				Columns.Add("uzivatel", typeof(string));
				Columns.Add("duvod_ucel", typeof(string));
				Columns.Add("agenda_zadost_id", typeof(string));
				Columns.Add("iszr_zadost_id", typeof(string));
				Columns.Add("reg_zadost_id", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
				// nahradni_aifo is the last column and therefore the last argument of
				// AddSzrliscRow. A column added here needs a parameter at the matching position
				// there so the positional mapping stays aligned.
				Columns.Add("nahradni_aifo", typeof(short));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrliscRow AddSzrliscRow(GString aifo, GInt16 stav_aifo, GString jmeno, GInt16 stav_jmeno, GString prijmeni, GInt16 stav_prijmeni,
				GDate datum_narozeni, GInt16 stav_datum_naroz, GDate datum_umrti, GInt16 stav_datum_umrti,
				GDate dat_prav_moc_umrti, GInt16 stav_dat_pra_umr, GString rc, GString ostatni_jmena, GString pohlavi,
				GString rodne_prijmeni, GString rod_stav_kod, GString rod_stav_nazev, GDate rod_stav_dat_od,
				GDate skut_pobyt_dat_od, GDate skut_pobyt_dat_do, GString konec_pobytu_kod, GString konec_pobytu_nazev,
				GString povol_pobyt_cislo, GDate povol_pobyt_dat_od, GDate povol_pobyt_dat_do, GString prav_zp_kod,
				GString prav_zp_nazev, GString prav_zp_popis, GString typ_pobytu_kod, GString typ_pobytu_nazev,
				GString zarazen_do_sip, GString zivy, GDate minule_pohl_dat, GString ovm, GInt32 ais, GString agenda,
				GString agendova_role, GString uzivatel, GString duvod_ucel, GString agenda_zadost_id,
				GString iszr_zadost_id, GString reg_zadost_id, GDateTime cas_odpovedi, GInt16 nahradni_aifo) {
				// Values reach the columns by position, not by name, so the argument order must
				// mirror the Columns.Add order exactly. Swapping two arguments of the same type,
				// such as jmeno and prijmeni, would store each in the other's column with no
				// error. The cast succeeds because NewRowFromBuilder makes every row of this table
				// a SzrliscRow.
				return (SzrliscRow)GTypedDataSetValues.AddRow(this, aifo, stav_aifo, jmeno, stav_jmeno, prijmeni, stav_prijmeni, datum_narozeni, stav_datum_naroz, datum_umrti,
					stav_datum_umrti, dat_prav_moc_umrti, stav_dat_pra_umr, rc, ostatni_jmena, pohlavi, rodne_prijmeni,
					rod_stav_kod, rod_stav_nazev, rod_stav_dat_od, skut_pobyt_dat_od, skut_pobyt_dat_do, konec_pobytu_kod,
					konec_pobytu_nazev, povol_pobyt_cislo, povol_pobyt_dat_od, povol_pobyt_dat_do, prav_zp_kod, prav_zp_nazev,
					prav_zp_popis, typ_pobytu_kod, typ_pobytu_nazev, zarazen_do_sip, zivy, minule_pohl_dat, ovm, ais, agenda,
					agendova_role, uzivatel, duvod_ucel, agenda_zadost_id, iszr_zadost_id, reg_zadost_id, cas_odpovedi,
					nahradni_aifo);
			}

			/// <summary>
			/// Reports the typed row class to DataTable, which uses it whenever it creates arrays
			/// of this table's rows.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrliscRow);
			}

			/// <summary>
			/// Every row this table creates is built here, whether it comes from NewRow, from
			/// AddRow or from ImportRow in DataOsoby. That is why any row of this table can be cast
			/// to SzrliscRow.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrliscRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrlisc.
		/// </summary>
		public class SzrliscRow : DataRow {
			/// <summary>
			/// The constructor is internal, so rows come only from the table's row builder. Outside
			/// the assembly a row is obtained through AddSzrliscRow or NewRow.
			/// </summary>
			internal SzrliscRow(DataRowBuilder builder) : base(builder) {
			}

			/// <summary>
			/// Each property reads its column by name through FromColumn, so the string must equal
			/// a name given in the table constructor; a renamed column must be renamed in both
			/// places. The properties are read-only, so values are written through the add method
			/// or the DataRow indexer.
			/// </summary>
			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 stav_aifo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_aifo"); }
			}

			public GString jmeno {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "jmeno"); }
			}

			public GInt16 stav_jmeno {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_jmeno"); }
			}

			public GString prijmeni {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prijmeni"); }
			}

			public GInt16 stav_prijmeni {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_prijmeni"); }
			}

			/// <summary>
			/// The column is DateTime but the property is GDate. This holds for every date column
			/// of this table except cas_odpovedi, which is read as GDateTime.
			/// </summary>
			public GDate datum_narozeni {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "datum_narozeni"); }
			}

			public GInt16 stav_datum_naroz {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_datum_naroz"); }
			}

			public GDate datum_umrti {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "datum_umrti"); }
			}

			public GInt16 stav_datum_umrti {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_datum_umrti"); }
			}

			public GDate dat_prav_moc_umrti {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "dat_prav_moc_umrti"); }
			}

			public GInt16 stav_dat_pra_umr {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_dat_pra_umr"); }
			}

			public GString rc {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rc"); }
			}

			public GString ostatni_jmena {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ostatni_jmena"); }
			}

			public GString pohlavi {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "pohlavi"); }
			}

			public GString rodne_prijmeni {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rodne_prijmeni"); }
			}

			public GString rod_stav_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rod_stav_kod"); }
			}

			public GString rod_stav_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rod_stav_nazev"); }
			}

			public GDate rod_stav_dat_od {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "rod_stav_dat_od"); }
			}

			public GDate skut_pobyt_dat_od {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "skut_pobyt_dat_od"); }
			}

			public GDate skut_pobyt_dat_do {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "skut_pobyt_dat_do"); }
			}

			public GString konec_pobytu_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "konec_pobytu_kod"); }
			}

			public GString konec_pobytu_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "konec_pobytu_nazev"); }
			}

			public GString povol_pobyt_cislo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "povol_pobyt_cislo"); }
			}

			public GDate povol_pobyt_dat_od {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "povol_pobyt_dat_od"); }
			}

			public GDate povol_pobyt_dat_do {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "povol_pobyt_dat_do"); }
			}

			public GString prav_zp_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prav_zp_kod"); }
			}

			public GString prav_zp_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prav_zp_nazev"); }
			}

			public GString prav_zp_popis {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prav_zp_popis"); }
			}

			public GString typ_pobytu_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobytu_kod"); }
			}

			public GString typ_pobytu_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobytu_nazev"); }
			}

			public GString zarazen_do_sip {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zarazen_do_sip"); }
			}

			public GString zivy {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zivy"); }
			}

			public GDate minule_pohl_dat {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "minule_pohl_dat"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GInt32 ais {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "ais"); }
			}

			public GString agenda {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda"); }
			}

			public GString agendova_role {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agendova_role"); }
			}

			public GString uzivatel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "uzivatel"); }
			}

			public GString duvod_ucel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "duvod_ucel"); }
			}

			public GString agenda_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda_zadost_id"); }
			}

			public GString iszr_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "iszr_zadost_id"); }
			}

			public GString reg_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "reg_zadost_id"); }
			}

			/// <summary>
			/// cas_odpovedi is the one date in this row read as GDateTime, matching the GDateTime
			/// parameter of AddSzrliscRow.
			/// </summary>
			public GDateTime cas_odpovedi {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "cas_odpovedi"); }
			}

			/// <summary>
			/// Read as GInt16 to match the short column. Szrszak has a column with the same name
			/// and type, read the same way.
			/// </summary>
			public GInt16 nahradni_aifo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "nahradni_aifo"); }
			}
		}

		/// <summary>
		/// Adresy a místa cizince (tabulky vas.szrsadc a vas.szrladc, text typu z vas.szrcadc).
		/// </summary>
		public class SzrladcDataTable : DataTable {
			/// <summary>
			/// Same pattern as Szrlisc: TableName Szrladc is the key for DataOsoby, and the 38
			/// columns below fix the argument order of AddSzrladcRow.
			/// </summary>
			public SzrladcDataTable() : base("Szrladc") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("stav_adc", typeof(short));
				// por_cislo and typ_adc are short columns. Several rows may share one aifo,
				// because nothing here makes aifo or any combination of columns unique.
				Columns.Add("por_cislo", typeof(short));
				Columns.Add("typ_adc", typeof(short));
				// typ_adc_txt sits next to its numeric code but has no typed property on
				// SzrladcRow. It is read through the indexer, for example row["typ_adc_txt"].
				Columns.Add("typ_adc_txt", typeof(string));
				Columns.Add("typ_dor_adr", typeof(string));
				// idam is the only decimal column in the dataset and maps to GDecimal in both the
				// add method and the row property.
				Columns.Add("idam", typeof(decimal));
				// pcd, psc, kod_obce, kod_okresu and the house numbers are int columns. They are
				// stored as numbers, so any text formatting, such as padding, is left to whoever
				// displays them.
				Columns.Add("pcd", typeof(int));
				Columns.Add("psc", typeof(int));
				Columns.Add("ulice", typeof(string));
				Columns.Add("cast_obce", typeof(string));
				Columns.Add("mestska_cast", typeof(string));
				Columns.Add("prazsky_obvod", typeof(string));
				Columns.Add("kod_obce", typeof(int));
				Columns.Add("obec", typeof(string));
				Columns.Add("kod_okresu", typeof(int));
				Columns.Add("okres", typeof(string));
				Columns.Add("cislo_domovni", typeof(int));
				Columns.Add("druh_cisla_domov", typeof(string));
				Columns.Add("cislo_orientacni", typeof(int));
				Columns.Add("znak_cisla_orien", typeof(string));
				Columns.Add("datum_od", typeof(DateTime));
				Columns.Add("datum_do", typeof(DateTime));
				Columns.Add("adresa", typeof(string));
				Columns.Add("kod_statu", typeof(string));
				Columns.Add("kod_statu_csu", typeof(string));
				Columns.Add("stat", typeof(string));
				Columns.Add("misto", typeof(string));
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("agendova_role", typeof(string));
				Columns.Add("uzivatel", typeof(string));
				Columns.Add("duvod_ucel", typeof(string));
				Columns.Add("agenda_zadost_id", typeof(string));
				Columns.Add("iszr_zadost_id", typeof(string));
				Columns.Add("reg_zadost_id", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrladcRow AddSzrladcRow(GString aifo, GInt16 stav_adc, GInt16 por_cislo, GInt16 typ_adc, GString typ_adc_txt, GString typ_dor_adr,
				GDecimal idam, GInt32 pcd, GInt32 psc, GString ulice, GString cast_obce, GString mestska_cast,
				GString prazsky_obvod, GInt32 kod_obce, GString obec, GInt32 kod_okresu, GString okres, GInt32 cislo_domovni,
				GString druh_cisla_domov, GInt32 cislo_orientacni, GString znak_cisla_orien, GDate datum_od, GDate datum_do,
				GString adresa, GString kod_statu, GString kod_statu_csu, GString stat, GString misto, GString ovm,
				GInt32 ais, GString agenda, GString agendova_role, GString uzivatel, GString duvod_ucel,
				GString agenda_zadost_id, GString iszr_zadost_id, GString reg_zadost_id, GDateTime cas_odpovedi) {
				// Positional like AddSzrliscRow: the 38 arguments follow the column order.
				// typ_adc_txt is passed fifth even though the row exposes no property for it.
				return (SzrladcRow)GTypedDataSetValues.AddRow(this, aifo, stav_adc, por_cislo, typ_adc, typ_adc_txt, typ_dor_adr, idam, pcd, psc, ulice, cast_obce, mestska_cast,
					prazsky_obvod, kod_obce, obec, kod_okresu, okres, cislo_domovni, druh_cisla_domov, cislo_orientacni,
					znak_cisla_orien, datum_od, datum_do, adresa, kod_statu, kod_statu_csu, stat, misto, ovm, ais, agenda,
					agendova_role, uzivatel, duvod_ucel, agenda_zadost_id, iszr_zadost_id, reg_zadost_id, cas_odpovedi);
			}

			/// <summary>
			/// Reports SzrladcRow as the row type, so row arrays of this table are typed.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrladcRow);
			}

			/// <summary>
			/// Builds every row of this table as a SzrladcRow, which is what the cast in
			/// AddSzrladcRow relies on.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrladcRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrladc.
		/// </summary>
		public class SzrladcRow : DataRow {
			/// <summary>
			/// Internal, so address rows come only from the table's builder.
			/// </summary>
			internal SzrladcRow(DataRowBuilder builder) : base(builder) {
			}

			/// <summary>
			/// Read by the column name given in the constructor, like every property below. The
			/// indexer order plays no part in these reads.
			/// </summary>
			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 stav_adc {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_adc"); }
			}

			public GInt16 por_cislo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "por_cislo"); }
			}

			public GInt16 typ_adc {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "typ_adc"); }
			}

			public GString typ_dor_adr {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_dor_adr"); }
			}

			public GDecimal idam {
				get { return GTypedDataSetValues.FromColumn<GDecimal>(this, "idam"); }
			}

			public GInt32 pcd {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "pcd"); }
			}

			public GInt32 psc {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "psc"); }
			}

			public GString ulice {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ulice"); }
			}

			public GString cast_obce {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "cast_obce"); }
			}

			public GString mestska_cast {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "mestska_cast"); }
			}

			public GString prazsky_obvod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prazsky_obvod"); }
			}

			public GInt32 kod_obce {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "kod_obce"); }
			}

			public GString obec {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "obec"); }
			}

			public GInt32 kod_okresu {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "kod_okresu"); }
			}

			public GString okres {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "okres"); }
			}

			public GInt32 cislo_domovni {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "cislo_domovni"); }
			}

			public GString druh_cisla_domov {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "druh_cisla_domov"); }
			}

			public GInt32 cislo_orientacni {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "cislo_orientacni"); }
			}

			public GString znak_cisla_orien {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "znak_cisla_orien"); }
			}

			/// <summary>
			/// datum_od and datum_do are read as GDate here, whereas Szrlsvp reads its columns of
			/// the same names as GDateTime.
			/// </summary>
			public GDate datum_od {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "datum_od"); }
			}

			public GDate datum_do {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "datum_do"); }
			}

			public GString adresa {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "adresa"); }
			}

			public GString kod_statu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "kod_statu"); }
			}

			public GString kod_statu_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "kod_statu_csu"); }
			}

			public GString stat {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "stat"); }
			}

			public GString misto {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "misto"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GInt32 ais {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "ais"); }
			}

			public GString agenda {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda"); }
			}

			public GString agendova_role {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agendova_role"); }
			}

			public GString uzivatel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "uzivatel"); }
			}

			public GString duvod_ucel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "duvod_ucel"); }
			}

			public GString agenda_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda_zadost_id"); }
			}

			public GString iszr_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "iszr_zadost_id"); }
			}

			public GString reg_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "reg_zadost_id"); }
			}

			public GDateTime cas_odpovedi {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "cas_odpovedi"); }
			}
		}

		/// <summary>
		/// Občanství cizince (tabulky vas.szrsocz a vas.szrlocz).
		/// </summary>
		public class SzrloczDataTable : DataTable {
			/// <summary>
			/// This table has 16 columns and, unlike Szrlisc and Szrladc, no cas_odpovedi.
			/// AddSzrloczRow therefore ends with reg_zadost_id.
			/// </summary>
			public SzrloczDataTable() : base("Szrlocz") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("stav_ocz", typeof(short));
				Columns.Add("por_cislo", typeof(short));
				Columns.Add("typ_ocz", typeof(short));
				Columns.Add("kod", typeof(string));
				Columns.Add("nazev", typeof(string));
				// kod is a string column while kod_csu is an int column, so the two codes of one
				// citizenship are held and compared as different types.
				Columns.Add("kod_csu", typeof(int));
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("agendova_role", typeof(string));
				Columns.Add("uzivatel", typeof(string));
				Columns.Add("duvod_ucel", typeof(string));
				Columns.Add("agenda_zadost_id", typeof(string));
				Columns.Add("iszr_zadost_id", typeof(string));
				Columns.Add("reg_zadost_id", typeof(string));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrloczRow AddSzrloczRow(GString aifo, GInt16 stav_ocz, GInt16 por_cislo, GInt16 typ_ocz, GString kod, GString nazev, GInt32 kod_csu,
				GString ovm, GInt32 ais, GString agenda, GString agendova_role, GString uzivatel, GString duvod_ucel,
				GString agenda_zadost_id, GString iszr_zadost_id, GString reg_zadost_id) {
				// Positional: the 16 arguments must follow the column order above, with stav_ocz,
				// por_cislo and typ_ocz as the three GInt16 values after aifo.
				return (SzrloczRow)GTypedDataSetValues.AddRow(this, aifo, stav_ocz, por_cislo, typ_ocz, kod, nazev, kod_csu, ovm, ais, agenda, agendova_role, uzivatel,
					duvod_ucel, agenda_zadost_id, iszr_zadost_id, reg_zadost_id);
			}

			/// <summary>
			/// Reports SzrloczRow as the row type for this table.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrloczRow);
			}

			/// <summary>
			/// Builds every citizenship row as a SzrloczRow, so the cast in AddSzrloczRow and typed
			/// reads after ImportRow both hold.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrloczRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrlocz.
		/// </summary>
		public class SzrloczRow : DataRow {
			/// <summary>
			/// Internal, so citizenship rows come only from the table's builder.
			/// </summary>
			internal SzrloczRow(DataRowBuilder builder) : base(builder) {
			}

			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 stav_ocz {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_ocz"); }
			}

			public GInt16 por_cislo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "por_cislo"); }
			}

			public GInt16 typ_ocz {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "typ_ocz"); }
			}

			/// <summary>
			/// kod and nazev are plain strings. The numeric counterpart is kod_csu, read as GInt32.
			/// </summary>
			public GString kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "kod"); }
			}

			public GString nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "nazev"); }
			}

			public GInt32 kod_csu {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "kod_csu"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GInt32 ais {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "ais"); }
			}

			public GString agenda {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda"); }
			}

			public GString agendova_role {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agendova_role"); }
			}

			public GString uzivatel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "uzivatel"); }
			}

			public GString duvod_ucel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "duvod_ucel"); }
			}

			public GString agenda_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda_zadost_id"); }
			}

			public GString iszr_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "iszr_zadost_id"); }
			}

			public GString reg_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "reg_zadost_id"); }
			}
		}

		/// <summary>
		/// Svéprávnost cizince (tabulky vas.szrssvp a vas.szrlsvp).
		/// </summary>
		public class SzrlsvpDataTable : DataTable {
			/// <summary>
			/// The 21 columns come in an order unlike the other tables: ais comes before ovm, and
			/// por_cislo, soud_kod and nazev follow cas_odpovedi at the end. AddSzrlsvpRow must be
			/// called in this order, not the order used in Szrlisc.
			/// </summary>
			public SzrlsvpDataTable() : base("Szrlsvp") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("ovm", typeof(string));
				Columns.Add("stav_svp", typeof(short));
				Columns.Add("pravni_moc", typeof(string));
				Columns.Add("cislo_jednaci", typeof(string));
				// For datum_od and datum_do, both the add method and the row use GDateTime rather
				// than GDate, unlike the columns of the same names in Szrladc.
				Columns.Add("datum_od", typeof(DateTime));
				Columns.Add("datum_do", typeof(DateTime));
				// soud_nazev and soud_kod are far apart in the column order. The add method takes
				// soud_nazev as its ninth argument and soud_kod as its twentieth.
				Columns.Add("soud_nazev", typeof(string));
				Columns.Add("kod", typeof(string));
				Columns.Add("agenda", typeof(string));
				Columns.Add("agendova_role", typeof(string));
				Columns.Add("uzivatel", typeof(string));
				Columns.Add("duvod_ucel", typeof(string));
				Columns.Add("agenda_zadost_id", typeof(string));
				Columns.Add("iszr_zadost_id", typeof(string));
				Columns.Add("reg_zadost_id", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
				Columns.Add("por_cislo", typeof(short));
				Columns.Add("soud_kod", typeof(string));
				Columns.Add("nazev", typeof(string));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrlsvpRow AddSzrlsvpRow(GString aifo, GInt32 ais, GString ovm, GInt16 stav_svp, GString pravni_moc, GString cislo_jednaci,
				GDateTime datum_od, GDateTime datum_do, GString soud_nazev, GString kod, GString agenda,
				GString agendova_role, GString uzivatel, GString duvod_ucel, GString agenda_zadost_id,
				GString iszr_zadost_id, GString reg_zadost_id, GDateTime cas_odpovedi, GInt16 por_cislo, GString soud_kod,
				GString nazev) {
				// Positional: the 21 arguments follow the column order exactly. A short such as
				// por_cislo is passed nineteenth, after cas_odpovedi.
				return (SzrlsvpRow)GTypedDataSetValues.AddRow(this, aifo, ais, ovm, stav_svp, pravni_moc, cislo_jednaci, datum_od, datum_do, soud_nazev, kod, agenda,
					agendova_role, uzivatel, duvod_ucel, agenda_zadost_id, iszr_zadost_id, reg_zadost_id, cas_odpovedi,
					por_cislo, soud_kod, nazev);
			}

			/// <summary>
			/// Reports SzrlsvpRow as the row type for this table.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrlsvpRow);
			}

			/// <summary>
			/// Builds every legal-capacity row as a SzrlsvpRow, which makes the cast in
			/// AddSzrlsvpRow hold.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrlsvpRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrlsvp.
		/// </summary>
		public class SzrlsvpRow : DataRow {
			/// <summary>
			/// Internal, so legal-capacity rows come only from the table's builder.
			/// </summary>
			internal SzrlsvpRow(DataRowBuilder builder) : base(builder) {
			}

			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt32 ais {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "ais"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GInt16 stav_svp {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "stav_svp"); }
			}

			public GString pravni_moc {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "pravni_moc"); }
			}

			public GString cislo_jednaci {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "cislo_jednaci"); }
			}

			/// <summary>
			/// Read as GDateTime, matching the GDateTime parameter of AddSzrlsvpRow.
			/// </summary>
			public GDateTime datum_od {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "datum_od"); }
			}

			public GDateTime datum_do {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "datum_do"); }
			}

			public GString soud_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "soud_nazev"); }
			}

			public GString kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "kod"); }
			}

			public GString agenda {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda"); }
			}

			public GString agendova_role {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agendova_role"); }
			}

			public GString uzivatel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "uzivatel"); }
			}

			public GString duvod_ucel {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "duvod_ucel"); }
			}

			public GString agenda_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda_zadost_id"); }
			}

			public GString iszr_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "iszr_zadost_id"); }
			}

			public GString reg_zadost_id {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "reg_zadost_id"); }
			}

			public GDateTime cas_odpovedi {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "cas_odpovedi"); }
			}

			public GInt16 por_cislo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "por_cislo"); }
			}

			public GString soud_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "soud_kod"); }
			}

			public GString nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "nazev"); }
			}
		}

		/// <summary>
		/// Rodiče a zákonní zástupci cizince (tabulka vas.szrszak, text vztahu z vas.szrcvzt).
		/// </summary>
		public class SzrszakDataTable : DataTable {
			/// <summary>
			/// The 19 columns have no ovm, ais, agenda or request-id block. A row carries only the
			/// person, the other party, the relation and citizenship details.
			/// </summary>
			public SzrszakDataTable() : base("Szrszak") {
				// aifo is the person the row belongs to and is the value DataOsoby filters on.
				// aifo_zas is not consulted there, so a copy made for a given aifo does not pick
				// up rows where that identifier appears only as aifo_zas.
				Columns.Add("aifo", typeof(string));
				Columns.Add("por_cislo", typeof(short));
				Columns.Add("aifo_zas", typeof(string));
				Columns.Add("nazev", typeof(string));
				Columns.Add("rc", typeof(string));
				Columns.Add("dat_nar", typeof(DateTime));
				Columns.Add("prijmeni", typeof(string));
				Columns.Add("jmeno", typeof(string));
				Columns.Add("rod_prij", typeof(string));
				// stav_zas, typ_vzta_txt and obc_stav have columns and add-method parameters but
				// no typed property on SzrszakRow. They are read through the indexer.
				Columns.Add("stav_zas", typeof(short));
				Columns.Add("jmeno_mat", typeof(string));
				Columns.Add("prijmeni_mat", typeof(string));
				Columns.Add("typ_vzta", typeof(short));
				Columns.Add("typ_vzta_txt", typeof(string));
				Columns.Add("obc_kod", typeof(string));
				Columns.Add("obc_nazev", typeof(string));
				Columns.Add("obc_kod_csu", typeof(int));
				Columns.Add("obc_stav", typeof(short));
				Columns.Add("nahradni_aifo", typeof(short));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrszakRow AddSzrszakRow(GString aifo, GInt16 por_cislo, GString aifo_zas, GString nazev, GString rc, GDate dat_nar, GString prijmeni,
				GString jmeno, GString rod_prij, GInt16 stav_zas, GString jmeno_mat, GString prijmeni_mat, GInt16 typ_vzta,
				GString typ_vzta_txt, GString obc_kod, GString obc_nazev, GInt32 obc_kod_csu, GInt16 obc_stav,
				GInt16 nahradni_aifo) {
				// Positional: the 19 arguments follow the column order. aifo_zas is third and
				// nahradni_aifo is last.
				return (SzrszakRow)GTypedDataSetValues.AddRow(this, aifo, por_cislo, aifo_zas, nazev, rc, dat_nar, prijmeni, jmeno, rod_prij, stav_zas, jmeno_mat, prijmeni_mat,
					typ_vzta, typ_vzta_txt, obc_kod, obc_nazev, obc_kod_csu, obc_stav, nahradni_aifo);
			}

			/// <summary>
			/// Reports SzrszakRow as the row type for this table.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrszakRow);
			}

			/// <summary>
			/// Builds every representative row as a SzrszakRow, so the cast in AddSzrszakRow holds.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrszakRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrszak.
		/// </summary>
		public class SzrszakRow : DataRow {
			/// <summary>
			/// Internal, so representative rows come only from the table's builder.
			/// </summary>
			internal SzrszakRow(DataRowBuilder builder) : base(builder) {
			}

			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 por_cislo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "por_cislo"); }
			}

			/// <summary>
			/// aifo_zas is read as GString, the same type as aifo. The two identifiers can
			/// therefore be compared directly when relating a representative to a person row.
			/// </summary>
			public GString aifo_zas {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo_zas"); }
			}

			public GString nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "nazev"); }
			}

			public GString rc {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rc"); }
			}

			/// <summary>
			/// dat_nar is stored in a DateTime column and returned as GDate, like the date columns
			/// of Szrlisc.
			/// </summary>
			public GDate dat_nar {
				get { return GTypedDataSetValues.FromColumn<GDate>(this, "dat_nar"); }
			}

			public GString prijmeni {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prijmeni"); }
			}

			public GString jmeno {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "jmeno"); }
			}

			public GString rod_prij {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rod_prij"); }
			}

			public GString jmeno_mat {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "jmeno_mat"); }
			}

			public GString prijmeni_mat {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prijmeni_mat"); }
			}

			/// <summary>
			/// typ_vzta is the short relation code. Its text, typ_vzta_txt, is reached only through
			/// the indexer.
			/// </summary>
			public GInt16 typ_vzta {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "typ_vzta"); }
			}

			public GString obc_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "obc_kod"); }
			}

			public GString obc_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "obc_nazev"); }
			}

			public GInt32 obc_kod_csu {
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "obc_kod_csu"); }
			}

			/// <summary>
			/// Read as GInt16 from the short column, the same way as nahradni_aifo in SzrliscRow.
			/// </summary>
			public GInt16 nahradni_aifo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "nahradni_aifo"); }
			}
		}
	}
}
