// Typed dataset of a person in the ISEO register with addresses and links to parents (szrsieo, szrsade, szrvaeo).
using System;
using System.Data;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Údaje osoby z registru ISEO (tabulka szrsieo) s adresami (szrsade) a vazbami na rodiče (szrvaeo).
	/// </summary>
	public class GSzrAiseoDataSet : DataSet {

		/// <summary>
		/// Each field holds the one table instance created in the constructor. The public
		/// properties return these same instances, so rows added through a property end up in this
		/// dataset's Tables collection and nowhere else.
		/// </summary>
		private SzrsieoDataTable m_szrsieo;
		private SzrsadeDataTable m_szrsade;
		private SzrvieoDataTable m_szrvieo;

		/// <summary>
		/// Builds the three tables and registers them in Tables. Their names, "Szrsieo", "Szrsade"
		/// and "Szrvieo", must stay distinct, because DataSet throws DuplicateNameException when a
		/// second table has the same name. The constructor declares no DataRelation, key or
		/// constraint. Rows of the three tables are therefore tied only by equal aifo values, and
		/// nothing added here prevents duplicate or unmatched rows.
		/// </summary>
		public GSzrAiseoDataSet() {
			// DataSetName becomes the root element name when the dataset is written as XML, for
			// example by WriteXml or GetXml.
			DataSetName = "GSzrAiseoDataSet";
			m_szrsieo = new SzrsieoDataTable();
			m_szrsade = new SzrsadeDataTable();
			m_szrvieo = new SzrvieoDataTable();
			// The order of the adds fixes the table indexes: Tables[0] is Szrsieo, Tables[1] is
			// Szrsade and Tables[2] is Szrvieo. Any code that reads tables by index relies on this
			// order.
			Tables.Add(m_szrsieo);
			Tables.Add(m_szrsade);
			Tables.Add(m_szrvieo);
		}

		/// <summary>
		/// Osoby.
		/// </summary>
		public SzrsieoDataTable Szrsieo {
			// Returns the instance created in the constructor, so it is never null after
			// construction and is the same object on every call.
			get { return m_szrsieo; }
		}

		/// <summary>
		/// Adresy osob.
		/// </summary>
		public SzrsadeDataTable Szrsade {
			// Same instance as Tables[1], created once in the constructor.
			get { return m_szrsade; }
		}

		/// <summary>
		/// Vazby osob (dítě – rodič a zpět).
		/// </summary>
		public SzrvieoDataTable Szrvieo {
			// Same instance as Tables[2], created once in the constructor.
			get { return m_szrvieo; }
		}

		/// <summary>
		/// Tabulka osob, sloupce jako ve vas.szrsieo a údaje žádosti jako ve vas.szrlieo.
		/// </summary>
		public class SzrsieoDataTable : DataTable {
			/// <summary>
			/// Adds 56 columns, from aifo to cas_odpovedi, in a fixed order that AddSzrsieoRow's
			/// parameter list mirrors one to one. Inserting, removing or reordering a column here
			/// without the same change in AddSzrsieoRow and in its AddRow call shifts every later
			/// value into the wrong column.
			/// </summary>
			public SzrsieoDataTable() : base("Szrsieo") {
				Columns.Add("aifo", typeof(string));
				// nahradni_aifo is typed short, so stored values must fit Int16 (−32768 to 32767).
				// The DataTable rejects a value it cannot convert to this type.
				Columns.Add("nahradni_aifo", typeof(short));
				Columns.Add("rc", typeof(string));
				Columns.Add("jmeno", typeof(string));
				Columns.Add("prijmeni", typeof(string));
				// Four columns are typed DateTime: datum_narozeni, datum_umrti, stav_osoby_do and
				// cas_odpovedi. Date-like columns such as umr_dat_npm, umrdatnpm and datum_uzp are
				// typed string, and their values are stored as passed, without date parsing.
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
				// ais is the only int column in this table. It sits at position 48 (index 47),
				// which matches the 48th parameter of AddSzrsieoRow.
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
			/// Počet řádků.
			/// </summary>
			public int Count {
				// Returns Rows.Count, which is 0 for an empty table. The count includes rows
				// marked Deleted until their changes are accepted.
				get { return Rows.Count; }
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrsieoRow AddSzrsieoRow(GString aifo, GInt16 nahradni_aifo, GString rc, GString jmeno, GString prijmeni,
				GDateTime datum_narozeni, GDateTime datum_umrti, GString pohlavi, GString rodne_prijm,
				GString rod_stav_kod, GString rod_stav_txt, GString rod_stav_pl, GString stav_dat_kod,
				GString stav_dat_txt, GString st_obcan_txt, GString typ_pobyt_kod, GString typ_pobyt_txt,
				GString st_obcan_csu, GString prohl_umr, GString umr_interval, GDateTime stav_osoby_do,
				GString umr_platnost, GString umr_dat_npm, GString umr_cj, GString tpcrod, GString tpcrdo,
				GString os_zpus_kod, GString os_zpus_txt, GString os_zpus_promez, GString os_zpus_przbav,
				GString zz_nazev, GString zz_rc, GString zz_adresa1, GString zz_adresa2, GString zz_adresa3,
				GString manzdnpmnepl, GString manzdnpmneex, GString manzdnpmrozv, GString manzzanikumr,
				GString partdnpmnepl, GString partdnpmneex, GString partdnpmzrus, GString partzanikumr,
				GString umrdatnpm, GString datum_uzp, GString osvojeni_pr, GString ovm, GInt32 ais, GString agenda,
				GString agendova_role, GString uzivatel, GString duvod_ucel, GString agenda_zadost_id,
				GString iszr_zadost_id, GString reg_zadost_id, GDateTime cas_odpovedi) {
				// Passes the table and all 56 values by position to AddRow, with no column names,
				// so argument order alone maps values to columns. For example, the second
				// argument, nahradni_aifo, goes to index 1, the short column. The cast to
				// SzrsieoRow relies on this table creating its rows through NewRowFromBuilder
				// below; a returned row of any other type would throw InvalidCastException.
				return (SzrsieoRow)GTypedDataSetValues.AddRow(this, aifo, nahradni_aifo, rc, jmeno, prijmeni, datum_narozeni, datum_umrti, pohlavi, rodne_prijm,
					rod_stav_kod, rod_stav_txt, rod_stav_pl, stav_dat_kod, stav_dat_txt, st_obcan_txt, typ_pobyt_kod,
					typ_pobyt_txt, st_obcan_csu, prohl_umr, umr_interval, stav_osoby_do, umr_platnost, umr_dat_npm,
					umr_cj, tpcrod, tpcrdo, os_zpus_kod, os_zpus_txt, os_zpus_promez, os_zpus_przbav, zz_nazev, zz_rc,
					zz_adresa1, zz_adresa2, zz_adresa3, manzdnpmnepl, manzdnpmneex, manzdnpmrozv, manzzanikumr,
					partdnpmnepl, partdnpmneex, partdnpmzrus, partzanikumr, umrdatnpm, datum_uzp, osvojeni_pr, ovm, ais,
					agenda, agendova_role, uzivatel, duvod_ucel, agenda_zadost_id, iszr_zadost_id, reg_zadost_id,
					cas_odpovedi);
			}

			/// <summary>
			/// Must return the same type that NewRowFromBuilder creates. DataTable allocates its
			/// row arrays with this type, so a mismatch fails as soon as a row is stored into such
			/// an array.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrsieoRow);
			}

			/// <summary>
			/// DataTable calls this for each row it creates, whether through NewRow, Load or
			/// ImportRow, so every row of this table is a SzrsieoRow. Because the row's constructor
			/// is internal, this override is the way rows of this type come into being.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrsieoRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrsieo.
		/// </summary>
		public class SzrsieoRow : DataRow {
			/// <summary>
			/// The constructor is internal, so code outside this assembly obtains rows only from
			/// the table. The builder binds the row to its table and that table's column set.
			/// </summary>
			internal SzrsieoRow(DataRowBuilder builder) : base(builder) {
			}

			public GString aifo {
				// Each getter reads its column through a string literal that the compiler does not
				// check against the constructor, so renaming a column requires the same edit here.
				// The generic argument chooses the wrapper type and must fit the column's type,
				// which is string here.
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 nahradni_aifo {
				// GInt16 pairs with the short column nahradni_aifo; a different wrapper would not
				// match the stored Int16.
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "nahradni_aifo"); }
			}

			public GString rc {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rc"); }
			}

			public GString jmeno {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "jmeno"); }
			}

			public GString prijmeni {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prijmeni"); }
			}

			public GDateTime datum_narozeni {
				// GDateTime pairs with a DateTime column. The same pairing applies to datum_umrti,
				// stav_osoby_do and cas_odpovedi.
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "datum_narozeni"); }
			}

			public GDateTime datum_umrti {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "datum_umrti"); }
			}

			public GString pohlavi {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "pohlavi"); }
			}

			public GString rodne_prijm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rodne_prijm"); }
			}

			public GString rod_stav_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rod_stav_kod"); }
			}

			public GString rod_stav_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rod_stav_txt"); }
			}

			public GString rod_stav_pl {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "rod_stav_pl"); }
			}

			public GString stav_dat_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "stav_dat_kod"); }
			}

			public GString stav_dat_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "stav_dat_txt"); }
			}

			public GString st_obcan_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "st_obcan_txt"); }
			}

			public GString typ_pobyt_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobyt_kod"); }
			}

			public GString typ_pobyt_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobyt_txt"); }
			}

			public GString st_obcan_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "st_obcan_csu"); }
			}

			public GString prohl_umr {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "prohl_umr"); }
			}

			public GString umr_interval {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "umr_interval"); }
			}

			public GDateTime stav_osoby_do {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "stav_osoby_do"); }
			}

			public GString umr_platnost {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "umr_platnost"); }
			}

			public GString umr_dat_npm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "umr_dat_npm"); }
			}

			public GString umr_cj {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "umr_cj"); }
			}

			public GString tpcrod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "tpcrod"); }
			}

			public GString tpcrdo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "tpcrdo"); }
			}

			public GString os_zpus_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "os_zpus_kod"); }
			}

			public GString os_zpus_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "os_zpus_txt"); }
			}

			public GString os_zpus_promez {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "os_zpus_promez"); }
			}

			public GString os_zpus_przbav {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "os_zpus_przbav"); }
			}

			public GString zz_nazev {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zz_nazev"); }
			}

			public GString zz_rc {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zz_rc"); }
			}

			public GString zz_adresa1 {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zz_adresa1"); }
			}

			public GString zz_adresa2 {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zz_adresa2"); }
			}

			public GString zz_adresa3 {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "zz_adresa3"); }
			}

			public GString manzdnpmnepl {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "manzdnpmnepl"); }
			}

			public GString manzdnpmneex {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "manzdnpmneex"); }
			}

			public GString manzdnpmrozv {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "manzdnpmrozv"); }
			}

			public GString manzzanikumr {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "manzzanikumr"); }
			}

			public GString partdnpmnepl {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "partdnpmnepl"); }
			}

			public GString partdnpmneex {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "partdnpmneex"); }
			}

			public GString partdnpmzrus {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "partdnpmzrus"); }
			}

			public GString partzanikumr {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "partzanikumr"); }
			}

			public GString umrdatnpm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "umrdatnpm"); }
			}

			public GString datum_uzp {
				// datum_uzp is a string column, so it is read as GString rather than GDateTime,
				// even though its name suggests a date.
				get { return GTypedDataSetValues.FromColumn<GString>(this, "datum_uzp"); }
			}

			public GString osvojeni_pr {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "osvojeni_pr"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GInt32 ais {
				// GInt32 pairs with ais, the only int column of the table.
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
				// cas_odpovedi is the last column, index 55. It is read as GDateTime to match its
				// DateTime column.
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "cas_odpovedi"); }
			}
		}

		/// <summary>
		/// Tabulka adres, sloupce jako ve vas.szrsade a text typu adresy (vas.szrcade).
		/// </summary>
		public class SzrsadeDataTable : DataTable {
			/// <summary>
			/// Adds 38 columns, and AddSzrsadeRow's parameters follow this order one to one. The
			/// aifo column holds the value that matches a Szrsieo row's aifo, but no relation
			/// enforces the match. typ_ade and por_cislo are the only short columns.
			/// </summary>
			public SzrsadeDataTable() : base("Szrsade") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("typ_ade", typeof(short));
				// typ_ade_txt sits between typ_ade and por_cislo, so it receives the third
				// argument of AddSzrsadeRow.
				Columns.Add("typ_ade_txt", typeof(string));
				Columns.Add("por_cislo", typeof(short));
				Columns.Add("cislo_domu", typeof(string));
				Columns.Add("cislo_domu_dr", typeof(string));
				Columns.Add("cislo_o", typeof(string));
				Columns.Add("cislo_oznak", typeof(string));
				Columns.Add("psc", typeof(string));
				Columns.Add("adr_statut_kod", typeof(string));
				Columns.Add("adr_statut_txt", typeof(string));
				Columns.Add("ulice_kod", typeof(string));
				Columns.Add("ulice_txt", typeof(string));
				Columns.Add("c_obec_kod", typeof(string));
				Columns.Add("c_obec_txt", typeof(string));
				Columns.Add("mc_obec_kod", typeof(string));
				Columns.Add("mc_obec_txt", typeof(string));
				Columns.Add("obec_kod", typeof(string));
				Columns.Add("obec_txt", typeof(string));
				Columns.Add("okres_kod", typeof(string));
				Columns.Add("okres_txt", typeof(string));
				Columns.Add("sp_obec_kod", typeof(string));
				Columns.Add("sp_obec_txt", typeof(string));
				Columns.Add("typ_pobytu_kod", typeof(string));
				Columns.Add("typ_pobytu_txt", typeof(string));
				// typ_pobytu_od is a string column, so its value is stored as passed, without date
				// parsing.
				Columns.Add("typ_pobytu_od", typeof(string));
				Columns.Add("c_obec_csu", typeof(string));
				Columns.Add("mc_obec_csu", typeof(string));
				Columns.Add("obec_csu", typeof(string));
				Columns.Add("okres_csu", typeof(string));
				Columns.Add("sp_obec_csu", typeof(string));
				Columns.Add("stat_kod", typeof(string));
				Columns.Add("stat_txt", typeof(string));
				Columns.Add("stat_csu", typeof(string));
				Columns.Add("ovm", typeof(string));
				// ais is the 36th column (index 35) and must receive the 36th argument of
				// AddSzrsadeRow.
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrsadeRow AddSzrsadeRow(GString aifo, GInt16 typ_ade, GString typ_ade_txt, GInt16 por_cislo, GString cislo_domu,
				GString cislo_domu_dr, GString cislo_o, GString cislo_oznak, GString psc, GString adr_statut_kod,
				GString adr_statut_txt, GString ulice_kod, GString ulice_txt, GString c_obec_kod, GString c_obec_txt,
				GString mc_obec_kod, GString mc_obec_txt, GString obec_kod, GString obec_txt, GString okres_kod,
				GString okres_txt, GString sp_obec_kod, GString sp_obec_txt, GString typ_pobytu_kod,
				GString typ_pobytu_txt, GString typ_pobytu_od, GString c_obec_csu, GString mc_obec_csu,
				GString obec_csu, GString okres_csu, GString sp_obec_csu, GString stat_kod, GString stat_txt,
				GString stat_csu, GString ovm, GInt32 ais, GString agenda, GDateTime cas_odpovedi) {
				// Uses the same positional mapping as the persons table: the 38 arguments fill
				// columns 0 through 37 in order. For example, por_cislo, the fourth argument,
				// lands in the short column at index 3. Swapping two string arguments still
				// compiles but stores each value under the wrong column.
				return (SzrsadeRow)GTypedDataSetValues.AddRow(this, aifo, typ_ade, typ_ade_txt, por_cislo, cislo_domu, cislo_domu_dr, cislo_o, cislo_oznak, psc,
					adr_statut_kod, adr_statut_txt, ulice_kod, ulice_txt, c_obec_kod, c_obec_txt, mc_obec_kod,
					mc_obec_txt, obec_kod, obec_txt, okres_kod, okres_txt, sp_obec_kod, sp_obec_txt, typ_pobytu_kod,
					typ_pobytu_txt, typ_pobytu_od, c_obec_csu, mc_obec_csu, obec_csu, okres_csu, sp_obec_csu, stat_kod,
					stat_txt, stat_csu, ovm, ais, agenda, cas_odpovedi);
			}

			/// <summary>
			/// Must name the type that NewRowFromBuilder builds, for the same array-allocation
			/// reason as in the persons table.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrsadeRow);
			}

			/// <summary>
			/// Every row this table creates, by any DataTable path, is a SzrsadeRow, which the cast
			/// in AddSzrsadeRow relies on.
			/// </summary>
			protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
				return new SzrsadeRow(builder);
			}
		}

		/// <summary>
		/// Řádek tabulky Szrsade.
		/// </summary>
		public class SzrsadeRow : DataRow {
			/// <summary>
			/// The constructor is internal, so rows come only from the table's own row creation.
			/// </summary>
			internal SzrsadeRow(DataRowBuilder builder) : base(builder) {
			}

			/// <summary>
			/// The column-name literals in these getters must match the names given to Columns.Add
			/// in the constructor.
			/// </summary>
			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			public GInt16 typ_ade {
				// typ_ade is one of the two short columns and is read as GInt16.
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "typ_ade"); }
			}

			public GInt16 por_cislo {
				// por_cislo is the fourth column and is short, so it is read as GInt16.
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "por_cislo"); }
			}

			public GString cislo_domu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "cislo_domu"); }
			}

			public GString cislo_domu_dr {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "cislo_domu_dr"); }
			}

			public GString cislo_o {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "cislo_o"); }
			}

			public GString cislo_oznak {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "cislo_oznak"); }
			}

			public GString psc {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "psc"); }
			}

			public GString adr_statut_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "adr_statut_kod"); }
			}

			public GString adr_statut_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "adr_statut_txt"); }
			}

			public GString ulice_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ulice_kod"); }
			}

			public GString ulice_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ulice_txt"); }
			}

			public GString c_obec_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "c_obec_kod"); }
			}

			public GString c_obec_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "c_obec_txt"); }
			}

			public GString mc_obec_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "mc_obec_kod"); }
			}

			public GString mc_obec_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "mc_obec_txt"); }
			}

			public GString obec_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "obec_kod"); }
			}

			public GString obec_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "obec_txt"); }
			}

			public GString okres_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "okres_kod"); }
			}

			public GString okres_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "okres_txt"); }
			}

			public GString sp_obec_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "sp_obec_kod"); }
			}

			public GString sp_obec_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "sp_obec_txt"); }
			}

			public GString typ_pobytu_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobytu_kod"); }
			}

			public GString typ_pobytu_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobytu_txt"); }
			}

			public GString typ_pobytu_od {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "typ_pobytu_od"); }
			}

			public GString c_obec_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "c_obec_csu"); }
			}

			public GString mc_obec_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "mc_obec_csu"); }
			}

			public GString obec_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "obec_csu"); }
			}

			public GString okres_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "okres_csu"); }
			}

			public GString sp_obec_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "sp_obec_csu"); }
			}

			public GString stat_kod {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "stat_kod"); }
			}

			public GString stat_txt {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "stat_txt"); }
			}

			public GString stat_csu {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "stat_csu"); }
			}

			public GString ovm {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "ovm"); }
			}

			public GInt32 ais {
				// ais is read as GInt32, matching its int column.
				get { return GTypedDataSetValues.FromColumn<GInt32>(this, "ais"); }
			}

			public GString agenda {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "agenda"); }
			}

			public GDateTime cas_odpovedi {
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "cas_odpovedi"); }
			}
		}

		/// <summary>
		/// Tabulka vazeb osob, sloupce jako ve vas.szrvaeo.
		/// </summary>
		public class SzrvieoDataTable : DataTable {
			/// <summary>
			/// Adds seven columns: the strings aifo and aifo_vzb, the short typ_vaifo, and then
			/// ovm, ais, agenda and cas_odpovedi, the same trailing columns as the other two
			/// tables.
			/// </summary>
			public SzrvieoDataTable() : base("Szrvieo") {
				Columns.Add("aifo", typeof(string));
				Columns.Add("aifo_vzb", typeof(string));
				Columns.Add("typ_vaifo", typeof(short));
				Columns.Add("ovm", typeof(string));
				Columns.Add("ais", typeof(int));
				Columns.Add("agenda", typeof(string));
				Columns.Add("cas_odpovedi", typeof(DateTime));
			}

			/// <summary>
			/// Přidá řádek; hodnoty v pořadí sloupců tabulky.
			/// </summary>
			public SzrvieoRow AddSzrvieoRow(GString aifo, GString aifo_vzb, GInt16 typ_vaifo, GString ovm, GInt32 ais, GString agenda,
				GDateTime cas_odpovedi) {
				// Seven arguments fill the columns in order: aifo goes to index 0, aifo_vzb to 1
				// and typ_vaifo to 2. Swapping the first two arguments compiles without error but
				// stores the two aifo values reversed.
				return (SzrvieoRow)GTypedDataSetValues.AddRow(this, aifo, aifo_vzb, typ_vaifo, ovm, ais, agenda, cas_odpovedi);
			}

			/// <summary>
			/// Must match the type created in NewRowFromBuilder below.
			/// </summary>
			protected override Type GetRowType() {
				return typeof(SzrvieoRow);
			}

			/// <summary>
			/// Every row of this table is a SzrvieoRow of GSzrAiseoDataSet, which the cast in
			/// AddSzrvieoRow relies on.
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

			public GString aifo {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo"); }
			}

			/// <summary>
			/// aifo_vzb is a string column, read as GString.
			/// </summary>
			public GString aifo_vzb {
				get { return GTypedDataSetValues.FromColumn<GString>(this, "aifo_vzb"); }
			}

			/// <summary>
			/// typ_vaifo is the only short column of this table and is read as GInt16.
			/// </summary>
			public GInt16 typ_vaifo {
				get { return GTypedDataSetValues.FromColumn<GInt16>(this, "typ_vaifo"); }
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

			public GDateTime cas_odpovedi {
				// The column-name literal must match the last column added in the constructor.
				get { return GTypedDataSetValues.FromColumn<GDateTime>(this, "cas_odpovedi"); }
			}
		}
	}
}
