// The AISC jobs (foreigners), called through their interfaces as the host calls them, against a
// register file that the test writes.
using System;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so the constructor writes the register file again
	/// before every test and each test starts from the same persons.
	/// </summary>
	public class AiscTests : SzrRobTest
	{
		/// <summary>
		/// Smith and Smith2 both match a search for "john" and "smith", though the file spells them
		/// JOHN and Smíth, so a search by name alone finds two persons.
		/// </summary>
		private const string Smith = "U21pdGhKb2huQWlzY0NpemluZWMx";
		private const string Smith2 = "U21pdGhKb2huQWlzY0NpemluZWMy";
		/// <summary>
		/// Otec has a record in the file but no aisc element; it is referred to as the father of
		/// Smith.
		/// </summary>
		private const string Otec = "T3RlY0pvaG5hU21pdGhhUm9iMDAx";
		/// <summary>
		/// The reads of this person end in a licence error (see AiscCtiAifo_KonciChybouLicence).
		/// </summary>
		private const string Licence = "TGljZW5jZUFpc2NDaXppbmVjMDAx";
		/// <summary>
		/// A separate base server reads back what the jobs stored, apart from the server under
		/// test.
		/// </summary>
		private readonly IGAiscBase aisc = GApplicationServer.CreateServer<GAiscBase>();

		public AiscTests()
		{
			// Smith carries two citizenships, two decisions on legal capacity (only the first with
			// a court and a start date), a father with an AIFO, a mother without one and a
			// representative with only a name; Smith2 has one address, one citizenship and one
			// decision.
			Registr("<osoba aifo='" + Smith + "'><aisc><jmeno>John</jmeno><prijmeni>Smith</prijmeni><rodneCislo>780101/1234</rodneCislo>" +
				"<datumNarozeni>1978-01-01</datumNarozeni><pohlavi>M</pohlavi><typPobytu kod='T' nazev='trvalý'/>" +
				"<adresaPobytu obec='Brno' ulice='Nová' cisloDomovni='12' psc='60200' idam='21771740'/><mistoNarozeni kodStatu='GBR' stat='Spojené království' misto='Leeds'/>" +
				"<obcanstvi kod='GBR' nazev='Spojené království' kodCsu='826'/><obcanstvi kod='USA' nazev='USA' kodCsu='840'/>" +
				"<svepravnost kod='O' nazev='omezená' soudKod='S1' soudNazev='Krajský soud' datumOd='2010-05-01'/><svepravnost kod='P' nazev='plná'/>" +
				"<otec aifo='" + Otec + "' jmeno='Jim' prijmeni='Smith'/><matka jmeno='Mary' prijmeni='Smith'/>" +
				"<zakonnyZastupce nazev='Opatrovník s.r.o.'/></aisc></osoba>" +
				"<osoba aifo='" + Smith2 + "'><aisc><jmeno>JOHN</jmeno><prijmeni>Smíth</prijmeni><datumNarozeni>1990-02-03</datumNarozeni>" +
				"<adresaPobytu obec='Praha'/><obcanstvi kod='IRL' nazev='Irsko'/><svepravnost kod='P' nazev='plná'/></aisc></osoba>" +
				"<osoba aifo='" + Otec + "'><jmeno>Jim</jmeno></osoba>" +
				"<osoba aifo='" + Licence + "'><aisc><jmeno>Lic</jmeno><prijmeni>Ence</prijmeni></aisc></osoba>");
		}

		/// <summary>
		/// Passed for every search value that a call leaves unused.
		/// </summary>
		private static GString Nic
		{
			get { return GString.Null; }
		}

		/// <summary>
		/// The table name is pasted into the SQL, while the AIFO goes in as the $1 parameter.
		/// </summary>
		private long Pocet(string tabulka, string aifo)
		{
			return (long)Scalar("SELECT COUNT(*) FROM " + tabulka + " WHERE aifo = $1", aifo);
		}

		[Fact]
		public void AiscCtiPodleUdaju_UloziCizinceSnimekIZurnal()
		{
			IGAiscCtiPodleUdaju server = Server<GAiscCtiPodleUdaju>();
			// The birth number without its slash still finds the record stored as 780101/1234.
			AiscCtiPodleUdajuResponseType odpoved = server.AiscCtiPodleUdaju("7801011234", Nic, Nic, Nic, GDate.Null);
			Assert.Equal(VysledekKodType.Nalezen, odpoved.AiscOdpoved.AiscCtiPodleUdajuDataResponse.AiscAplikacniStatus.VysledekAiscKodType);
			Assert.Equal("OK Nalezen", ((IGSzrCommon)server).ErrInfoTxt);
			GSzrAiscDataSet data = aisc.AiscData(Smith);
			Assert.Equal("Smith", Radek(data.Szrlisc)["prijmeni"]);
			Assert.Equal(new DateTime(1978, 1, 1), Radek(data.Szrlisc)["datum_narozeni"]);
			// The person row takes the name of the last legal-capacity decision in the file,
			// "plná", not the first one, "omezená".
			Assert.Equal("plná", Radek(data.Szrlisc)["prav_zp_nazev"]);
			// One row for adresaPobytu and one for mistoNarozeni; the type texts are sorted
			// because their order is not asserted.
			Assert.Equal(new[] { "Aktuální adresa pobytu", "Místo narození" }, aisc.AiscAdresyData(Smith).Rows.Cast<DataRow>().Select(r => (string)r["typ_adc_txt"]).OrderBy(t => t));
			Assert.Equal(2, aisc.AiscObcanstviData(Smith).Rows.Count);
			// The first version stores no representatives; the 2 version does (next test).
			Assert.Equal(0, aisc.AiscZastupciData(Smith).Rows.Count);
			Assert.Equal(1L, Pocet("szrlisc", Smith));
			Assert.Equal(2L, Pocet("szrladc", Smith));
			Assert.Equal(2L, Pocet("szrlocz", Smith));
		}

		[Fact]
		public void AiscCtiPodleUdaju2_UloziTakeSvepravnostAZastupce()
		{
			IGAiscCtiPodleUdaju server = Server<GAiscCtiPodleUdaju>();
			// Searching by name, surname and birth date leaves out Smith2, who was born in 1990.
			server.AiscCtiPodleUdaju2(Nic, "John", "Smith", Nic, new GDate(new DateTime(1978, 1, 1)));
			Assert.Equal("Smith", Radek(aisc.AiscData(Smith).Szrlisc)["prijmeni"]);
			Assert.Equal(2, aisc.AiscObcanstviData(Smith).Rows.Count);
			// The second decision on legal capacity keeps nothing of the first one.
			Assert.Equal("Krajský soud", Scalar("SELECT soud_nazev FROM szrssvp WHERE aifo = $1 AND por_cislo = 0", Smith));
			// por_cislo 0 and 1 follow the order of the two decisions in the file.
			Assert.Equal(DBNull.Value, Scalar("SELECT soud_nazev FROM szrssvp WHERE aifo = $1 AND por_cislo = 1", Smith));
			Assert.Equal(DBNull.Value, Scalar("SELECT datum_od FROM szrlsvp WHERE aifo = $1 AND kod = 'P'", Smith));
			DataRow[] zastupci = aisc.AiscZastupciData(Smith).Select("", "por_cislo");
			Assert.Equal(new[] { "Otec", "Matka", "Zákonný zástupce" }, zastupci.Select(r => (string)r["typ_vzta_txt"]));
			Assert.Equal(Otec, zastupci[0]["aifo_zas"]);
			// Of the three rows, only the mother's is marked 1; the father's has his own AIFO, and
			// the representative stays 0 though the file gives it no AIFO either.
			Assert.Equal(new short[] { 0, 1, 0 }, zastupci.Select(r => Convert.ToInt16(r["nahradni_aifo"])));
			Assert.Equal("Opatrovník s.r.o.", zastupci[2]["nazev"]);
			Assert.Equal(2L, Pocet("szrlsvp", Smith));
		}

		[Fact]
		public void AiscCtiPodleUdajuData_VratiUlozeneOsoby()
		{
			IGAiscCtiPodleUdaju server = Server<GAiscCtiPodleUdaju>();
			// The birth number with a slash matches as well.
			GSzrAiscDataSet data = server.AiscCtiPodleUdajuData("780101/1234", Nic, Nic, Nic, GDate.Null, out OdpovedInfoType info, out AiscAplikacniStatusType status);
			Assert.Equal(VysledekKodType.Nalezen, status.VysledekAiscKodType);
			Assert.Equal(Smith, Radek(data.Szrlisc)["aifo"]);
			// A search that finds nobody returns no person of the search before it.
			Assert.Equal(0, server.AiscCtiPodleUdaju2Data(Nic, "Jane", Nic, Nic, GDate.Null, out info, out AiscAplikacniStatusType2 status2).Szrlisc.Rows.Count);
			// Birth date alone is enough and finds only Smith2.
			GSzrAiscDataSet data2 = server.AiscCtiPodleUdaju2Data(Nic, Nic, Nic, Nic, new GDate(new DateTime(1990, 2, 3)), out info, out status2);
			Assert.Equal(VysledekKodType.Nalezen, status2.VysledekAiscKodType);
			Assert.Equal(Smith2, Radek(data2.Szrlisc)["aifo"]);
			Assert.Equal(1, data2.Szrlsvp.Rows.Count);
			// The first version's data call also gives an empty set when nothing matches.
			Assert.Equal(0, server.AiscCtiPodleUdajuData(Nic, "Jane", Nic, Nic, GDate.Null, out info, out status).Szrlisc.Rows.Count);
		}

		[Fact]
		public void DveShodyUloziKazdouOsobuJednou()
		{
			IGAiscCtiPodleUdaju server = Server<GAiscCtiPodleUdaju>();
			Assert.Equal(2, server.AiscCtiPodleUdaju(Nic, "john", "smith", Nic, GDate.Null).AiscOdpoved.AiscCtiPodleUdajuDataResponse.SeznamOsob.Length);
			// After one call of each version, each person has two log rows.
			server.AiscCtiPodleUdaju2(Nic, "john", "smith", Nic, GDate.Null);
			foreach (string aifo in new[] { Smith, Smith2 })
			{
				Assert.Equal(2L, Pocet("szrlisc", aifo));
				// Both calls log addresses and citizenships, so each log table holds twice the
				// snapshot rows.
				Assert.Equal(Pocet("szrsadc", aifo) * 2, Pocet("szrladc", aifo));
				Assert.Equal(Pocet("szrsocz", aifo) * 2, Pocet("szrlocz", aifo));
				// Legal capacity is logged only by the 2 version, so its log equals the snapshot.
				Assert.Equal(Pocet("szrssvp", aifo), Pocet("szrlsvp", aifo));
			}
			Assert.Equal(1L, Pocet("szrsadc", Smith2));
		}

		[Fact]
		public void BezShodyNeuloziNic()
		{
			IGAiscCtiPodleUdaju server = Server<GAiscCtiPodleUdaju>();
			server.AiscCtiPodleUdaju(Nic, "Jane", "Smith", Nic, GDate.Null);
			// Item1 is the result code for no match; it leads ErrInfoTxt after "OK".
			Assert.StartsWith("OK Item1", ((IGSzrCommon)server).ErrInfoTxt);
			server.AiscCtiPodleUdaju2Data(Nic, "Jane", Nic, Nic, GDate.Null, out OdpovedInfoType info, out AiscAplikacniStatusType2 status);
			Assert.Equal(VysledekKodType.Item1, status.VysledekAiscKodType);
			// Neither the log nor the snapshot gets a row when nobody matches.
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrlisc"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsisc"));
		}

		[Fact]
		public void OpakovaneCteniSnimekJenAktualni()
		{
			IGAiscCtiPodleUdaju server = Server<GAiscCtiPodleUdaju>();
			server.AiscCtiPodleUdaju2("780101/1234", Nic, Nic, Nic, GDate.Null);
			// The rewritten register drops Smith's addresses and leaves one citizenship and a
			// mother with only a first name.
			Registr("<osoba aifo='" + Smith + "'><aisc><jmeno>John</jmeno><prijmeni>Smith</prijmeni><rodneCislo>780101/1234</rodneCislo>" +
				"<obcanstvi kod='GBR'/><matka jmeno='Mary'/></aisc></osoba>");
			server.AiscCtiPodleUdaju2("780101/1234", Nic, Nic, Nic, GDate.Null);
			// The snapshot is replaced by the current data, so the earlier addresses are gone.
			Assert.Equal(0, aisc.AiscAdresyData(Smith).Rows.Count);
			Assert.Equal("GBR", Radek(aisc.AiscObcanstviData(Smith))["kod"]);
			Assert.Equal("Mary", Radek(aisc.AiscZastupciData(Smith))["jmeno"]);
			// The log keeps both reads while the snapshot holds a single person row.
			Assert.Equal(2L, Pocet("szrlisc", Smith));
			Assert.Equal(1L, Pocet("szrsisc", Smith));
		}

		[Fact]
		public void AiscCtiAifo_KonciChybouLicence()
		{
			IGAiscCtiAifo server = Server<GAiscCtiAifo>();
			// The first version fails with 25600076 and the 2 version with 34200014; each data
			// variant fails with the same code as its plain call.
			Assert.Equal(25600076, Licencni(() => server.AiscCtiAifo(Licence)));
			Assert.Equal(25600076, Licencni(() => server.AiscCtiAifoData(Licence, out OdpovedInfoType info, out AiscAplikacniStatusType status)));
			Assert.Equal(34200014, Licencni(() => server.AiscCtiAifo2(Licence)));
			Assert.Equal(34200014, Licencni(() => server.AiscCtiAifo2Data(Licence, out OdpovedInfoType info, out AiscAplikacniStatusType2 status)));
			// Nothing is stored, and the provision record lists nothing for this AIFO.
			Assert.Empty(GIszrPoskytnuti.Vypis(Licence));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsisc"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrlisc"));
		}

		/// <summary>The code of the licence error that the call ends in.</summary>
		private static int Licencni(Action volani)
		{
			// ThrowsAny also accepts subclasses of GException; the loop then goes down the
			// InnerException chain and stops at the first inner exception that is not a
			// GException, so the innermost GException's code is returned.
			Exception chyba = Assert.ThrowsAny<GException>(volani);
			while (chyba.InnerException is GException)
				chyba = chyba.InnerException;
			return ((GException)chyba).ErrCode;
		}
	}
}
