// The ISEO jobs, called through the IGAiseo* interfaces as the host calls them, against a register
// file that the test writes: a person with a mother (with AIFO), a father (without) and addresses.
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	/// <summary>
	/// The same register and configuration are written again for each test, because xUnit makes a
	/// new instance per test.
	/// </summary>
	public class AiseoTests : SzrRobTest
	{
		private const string Aifo = "QWlmb0phbmFEdm9yYWtvdmEx";
		private const string Matka = "QWlmb01hdGthRXZhTWFsYTAx";
		/// <summary>
		/// Neznamy is in no record of the file, so reads by it find nobody.
		/// </summary>
		private const string Neznamy = "TmV6bmFteUFpZm9OZXpuYW15";
		/// <summary>
		/// The child's birth date; the searches below use it.
		/// </summary>
		private static readonly GDate Narozeni = new GDate(new DateTime(1985, 3, 14));
		private readonly IGAiseoBase aiseo = GApplicationServer.CreateServer<GAiseoBase>();

		public AiseoTests()
		{
			// The child has a residence, two former residences and a place of birth; her mother
			// has an AIFO and her own address in Tišnov, and her father has no AIFO. The mother's
			// own record adds a sex and a place of death.
			Registr("<osoba aifo='" + Aifo + "'><iseo><rodneCislo>8553140012</rodneCislo><jmeno>Jana</jmeno><prijmeni>Dvořáková</prijmeni>" +
				"<rodnePrijmeni>Malá</rodnePrijmeni><datumNarozeni>1985-03-14</datumNarozeni><zpusobilost osZpusKod='1'/>" +
				"<adresaPob obecTxt='Brno' uliceTxt='Husova' cisDomu='12'/><adresaPuv obecTxt='Olomouc'/><adresaPuv obecTxt='Praha' psc='11000'/>" +
				"<mistoNarozeni mnObecTxt='Brno' mnObecKodCSU='582786' mnOkresKodCSU='CZ0642'/>" +
				"<matka aifo='" + Matka + "' jmeno='Eva' prijmeni='Malá' datumNarozeni='1960-01-02'><adresa obecTxt='Tišnov'/></matka>" +
				"<otec jmeno='Karel' prijmeni='Malý'/></iseo></osoba>" +
				"<osoba aifo='" + Matka + "'><iseo><jmeno>Eva</jmeno><prijmeni>Malá</prijmeni><pohlavi>Z</pohlavi><mistoUmrti muObecKodCSU='500496' muOkresKodCSU='CZ0712'/></iseo></osoba>");
			// Instalace is static, so it is set again for every test; the jobs read the register
			// file and the request header from it.
			GISZRConfigurationFactory.Instalace = new ISZRConfiguration
			{
				RegistrDataSoubor = RegistrFile,
				ISZR_ZadostInfoIszr = new ZadostInfoIszrType { Agenda = Agenda, Ovm = "OVM1", Ais = 5, Uzivatel = "tester" }
			};
		}

		/// <summary>
		/// The argument is a table name followed by an optional WHERE clause whose $1, $2 are bound
		/// from values.
		/// </summary>
		private long Pocet(string sql, params object[] values)
		{
			return (long)Scalar("SELECT COUNT(*) FROM " + sql, values);
		}

		[Fact]
		public void AiseoCtiAifo_StavCteni()
		{
			IGAiseoCtiAifo server = Server<GAiseoCtiAifo>();
			Assert.Equal(VysledekKodType.OK, server.AiseoCtiAifo(Aifo).AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType);
			Assert.Equal("OK OK", ((IGSzrCommon)server).ErrInfoTxt);
			// An unknown AIFO gives a null Osoba, and ErrInfoTxt then names that AIFO.
			Assert.Null(server.AiseoCtiAifo(Neznamy).AiseoOdpoved.AiseoCtiAifoDataResponse.Osoba);
			Assert.StartsWith("OK Item1 Item1 Osoba s AIFO " + Neznamy, ((IGSzrCommon)server).ErrInfoTxt);
			// The first version only reads; even the found person is not stored.
			Assert.Equal(0L, Pocet("szrsieo"));
		}

		[Fact]
		public void AiseoCtiAifo2_UloziOsobuAdresyAVazbyRodicu()
		{
			IGAiseoCtiAifo server = Server<GAiseoCtiAifo>();
			Assert.NotNull(server.AiseoCtiAifo2(Aifo).AiseoOdpoved);
			// The child, the mother and the father are stored, each with aktivita 100.
			Assert.Equal(3L, Pocet("szrsieo WHERE aktivita = 100"));
			Assert.Equal(3L, Pocet("szrlieo WHERE iszr_zadost_id IS NOT NULL"));
			// Type 10 links the child to her mother's AIFO.
			Assert.Equal(1L, Pocet("szrvaeo WHERE aifo = $1 AND aifo_vzb = $2 AND typ_vaifo = 10", Aifo, Matka));
			// Two rows of type 30 point back to the child.
			Assert.Equal(2L, Pocet("szrvaeo WHERE aifo_vzb = $1 AND typ_vaifo = 30", Aifo));
			Assert.Equal("Tišnov", Scalar("SELECT obec_txt FROM szrsade WHERE aifo = $1", Matka));
			GSzrAiseoDataSet data = server.AiseoCtiAifo2Data(Aifo, out OdpovedInfoType info, out AiseoAplikacniStatusType status);
			Assert.Equal(VysledekKodType.OK, status.VysledekAiseoKodType);
			Assert.Equal(3, data.Szrsieo.Count);
			// Four addresses of the child plus the mother's Tišnov address.
			Assert.Equal(5, data.Szrsade.Rows.Count);
			Assert.Equal(4, data.Szrvieo.Rows.Count);
			// The second read adds three more log rows to the first three.
			Assert.Equal(6L, Pocet("szrlieo"));
			// An unknown AIFO gives an empty set and Item1.
			Assert.Equal(0, server.AiseoCtiAifo2Data(Neznamy, out info, out status).Szrsieo.Count);
			Assert.Equal(VysledekKodType.Item1, status.VysledekAiseoKodType);
		}

		[Fact]
		public void AiseoBase_CteUlozenaData()
		{
			Server<GAiseoCtiAifo>().AiseoCtiAifo2(Aifo);
			GSzrAiseoDataSet data = aiseo.AiseoData(Aifo);
			Assert.Equal("8553140012", Radek(data.Szrsieo)["rc"]);
			// AiseoData returns only the child's own four addresses, not the mother's.
			Assert.Equal(4, data.Szrsade.Rows.Count);
			Assert.Equal(4, GApplicationServer.CreateServer<GAiseoBase>().AiseoAdresyData(Aifo, true).Rows.Count);
			// Sorted by typ_vaifo, so the mother (10) comes before the father (20).
			DataRow[] vazby = aiseo.AiseoVazbyAifo(Aifo).Szrvieo.Select("", "typ_vaifo");
			Assert.Equal(new[] { "Matka", "Otec" }, vazby.Select(v => (string)v["typ_vaifo_txt"]));
			Assert.Equal("Eva", vazby[0]["jmeno"]);
			// Address type 20, number 0, is the place of birth; it carries the ČSÚ codes of
			// municipality and district.
			DataRow misto = Radek(aiseo.AiseoDetailAdresyData(Aifo, (short)20, (short)0).Szrsade);
			Assert.Equal("582786", misto["obec_csu"]);
			Assert.Equal("CZ0642", misto["okres_csu"]);
		}

		[Fact]
		public void AiseoCtiPodleUdaju2_KazdyTypHledaniNajdeOsobu()
		{
			IGAiseoCtiPodleUdaju server = Server<GAiseoCtiPodleUdaju>();
			// With the same inputs, every search type finds exactly one person, though the first
			// name is given in lower case.
			foreach (TypHledaniAiseo typ in Enum.GetValues(typeof(TypHledaniAiseo)))
			{
				AiseoCtiPodleUdaju2ResponseType1 odpoved = server.AiseoCtiPodleUdaju2(typ, "8553140012", "jana", "Dvořáková", "Malá", Narozeni);
				Assert.Equal(Aifo, Convert.ToBase64String(Assert.Single(odpoved.MapaAifo.Items).GlobalniAifo));
			}
			// A birth date one day off finds nobody: no AIFO map and Item1.
			AiseoCtiPodleUdaju2ResponseType1 nic = server.AiseoCtiPodleUdaju2(TypHledaniAiseo.eJmenoPrijDatNar, "", "Jana", "Dvořáková", "", new GDate(new DateTime(1985, 3, 15)));
			Assert.Null(nic.MapaAifo);
			Assert.Equal(VysledekKodType.Item1, nic.AiseoOdpoved.AiseoCtiPodleUdaju2DataResponse.AiseoAplikacniStatus.VysledekAiseoKodType);
			// Storing a search result writes the person but no relations to parents.
			server.AiseoUlozOsobuPodleUdaju(server.AiseoCtiPodleUdaju2(TypHledaniAiseo.eRCPrijmeniJmeno, "8553140012", "Jana", "Dvořáková", "", Narozeni));
			Assert.Equal("Jana", Scalar("SELECT jmeno FROM szrsieo WHERE aifo = $1", Aifo));
			Assert.Equal(0L, Pocet("szrvaeo"));
		}

		[Fact]
		public void AiseoCtiPodleUdaju2Data_UloziPrvniNalezenouOsobu()
		{
			IGAiseoCtiPodleUdaju server = Server<GAiseoCtiPodleUdaju>();
			// Search by first name, birth surname and birth date; storing the find also stores
			// both parents, three persons in all.
			GSzrAiseoDataSet data = server.AiseoCtiPodleUdaju2Data(TypHledaniAiseo.eJmenoRodPrijDatNar, "", "Jana", "", "Malá", Narozeni, out OdpovedInfoType info, out AiseoAplikacniStatusType status);
			Assert.Equal(VysledekKodType.OK, status.VysledekAiseoKodType);
			Assert.Equal(Aifo, data.Szrsieo.Rows[0]["aifo"]);
			Assert.Equal(3L, Pocet("szrsieo"));
			// The mother is found though the birth date passed is the child's.
			Assert.Equal(Matka, server.AiseoCtiPodleUdaju2Data(TypHledaniAiseo.eRCPrijmeniJmeno, "", "Eva", "Malá", "", Narozeni, out info, out status).Szrsieo.Rows[0]["aifo"]);
		}

		[Fact]
		public void AiseoZtotozneni_ZnamaANeznamaOsoba()
		{
			IGAiseoZtotozneni server = Server<GAiseoZtotozneni>();
			AiseoZtotozneniResponseType znama = server.AiseoZtotozneni("8553140012", "Jana", "Dvořáková", Narozeni);
			Assert.Equal(VysledekKodType.OK, znama.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType);
			Assert.Equal(Aifo, Convert.ToBase64String(znama.MapaAifo.Items[0].GlobalniAifo));
			// A different surname with the same birth number and birth date gives Item1 and no
			// map.
			AiseoZtotozneniResponseType neznama = server.AiseoZtotozneni("8553140012", "Jana", "Nováková", Narozeni);
			Assert.Equal(VysledekKodType.Item1, neznama.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType);
			Assert.Null(neznama.MapaAifo);
		}

		[Fact]
		public void PravidlaUkladani_PrazdneHodnotyNahradniAifoTypyAdres()
		{
			IGAiseoCtiAifo server = Server<GAiseoCtiAifo>();
			// Matka uložená z vlastního záznamu si pohlaví ponechá, i když ho záznam dítěte nenese.
			server.AiseoCtiAifo2(Matka);
			server.AiseoCtiAifo2(Aifo);
			Assert.Equal("Z", Scalar("SELECT pohlavi FROM szrsieo WHERE aifo = $1", Matka));
			Assert.Equal("Eva", Scalar("SELECT jmeno FROM szrsieo WHERE aifo = $1", Matka));
			// Otec bez AIFO dostane náhradní AIFO a při dalším čtení je znovu použito.
			string otec = (string)Scalar("SELECT aifo_vzb FROM szrvaeo WHERE aifo = $1 AND typ_vaifo = 20", Aifo);
			server.AiseoCtiAifo2(Aifo);
			// The second read reuses that substitute AIFO, so there is still one row for it and
			// three persons in all.
			Assert.Equal(1L, Pocet("szrsieo WHERE aifo = $1 AND nahradni_aifo = 1", otec));
			Assert.Equal(3L, Pocet("szrsieo"));
			// Rereading marks no relation with aktivita 900.
			Assert.Equal(0L, Pocet("szrvaeo WHERE aktivita = 900"));
			// Typy adres: pobyt, místo narození a každá původní adresa ve vlastním řádku.
			DataTable adresy = aiseo.AiseoData(Aifo).Szrsade;
			Assert.Equal(new[] { "Aktuální adresa pobytu", "Místo narození", "Původní adresa pobytu", "Původní adresa pobytu" }, adresy.Select("", "typ_ade").Select(r => (string)r["typ_ade_txt"]));
			// Former addresses keep their file order in por_cislo.
			Assert.Equal(new[] { "Olomouc", "Praha" }, adresy.Select("typ_ade = 40", "por_cislo").Select(r => (string)r["obec_txt"]));
			// The mother's place of death, taken from her own record, is stored as address type
			// 30.
			Assert.Equal("500496", Scalar("SELECT obec_csu FROM szrsade WHERE aifo = $1 AND typ_ade = 30", Matka));
		}
	}
}
