// The ROB search by personal data and the bulk read by AIFO, called through IGRobCtiPodleUdaju and
// IGRobCtiHromadneAifo as the host calls them, against a register file that the test writes.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	public class RobCtiPodleUdajuTests : SzrRobTest
	{
		/// <summary>
		/// Jan, Petr and Jana are written into the register file; Neznamy is not.
		/// </summary>
		private const string Jan = "QWlmb0phbk5vdmFrMDAwMDAx";
		private const string Petr = "QWlmb1BldHJOb3ZhazAwMDAy";
		private const string Jana = "QWlmb0phbmFTdm9ib2RvdmEz";
		private const string Neznamy = "QWlmb05lem5hbWEwMDAwMDA0";

		public RobCtiPodleUdajuTests()
		{
			// Petr carries stav='nespravny', Jan has a rodneCislo, and Jana has an adresaPobytu
			// code. Each search below hits one of these fields.
			Registr("<osoba aifo='" + Jan + "'><jmeno>Jan</jmeno><prijmeni>Novák</prijmeni><datumNarozeni>1980-01-01</datumNarozeni><rodneCislo>8001011234</rodneCislo></osoba>" +
				"<osoba aifo='" + Petr + "' stav='nespravny'><jmeno>Petr</jmeno><prijmeni>Novák</prijmeni><datumNarozeni>1975-05-05</datumNarozeni></osoba>" +
				"<osoba aifo='" + Jana + "'><jmeno>Jana</jmeno><prijmeni>Svobodová</prijmeni><datumNarozeni>1990-02-02</datumNarozeni><adresaPobytu kod='21771740'/></osoba>");
		}

		/// <summary>
		/// DatumNarozeniSpecified is set only when a date is given. Passing null leaves the date
		/// out of the search, and DatumNarozeni keeps default(DateTime).
		/// </summary>
		private static RobCtiPodleUdajuType Hledej(string jmeno, string prijmeni, DateTime? narozeni = null)
		{
			return new RobCtiPodleUdajuType { Zadost = new RobCtiPodleUdajuTypeZadost { RobCtiPodleUdajuData = new RobCtiPodleUdajuDataType
			{
				Jmeno = jmeno, Prijmeni = prijmeni, DatumNarozeni = narozeni ?? default(DateTime), DatumNarozeniSpecified = narozeni.HasValue
			} } };
		}

		private long Pocet(string tabulka, string aifo)
		{
			// The table name is pasted into the SQL; this class passes only fixed table names.
			return (long)Scalar("SELECT COUNT(*) FROM " + tabulka + " WHERE aifo = $1", aifo);
		}

		[Fact]
		public void RobCtiPodleUdaju_JednaShodaUloziOsobu()
		{
			IGRobCtiPodleUdaju server = Server<GRobCtiPodleUdaju>();
			// The lower-case "jan" still matches Jan, and exactly one person is expected. The
			// person is stored once in szrsrob and once in the journal.
			RobCtiPodleUdajuResponseType odpoved = server.RobCtiPodleUdaju(Hledej("jan", "Novák", new DateTime(1980, 1, 1)));
			Assert.Single(odpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.Osoba);
			Assert.StartsWith("OK OK", ((IGSzrCommon)server).ErrInfoTxt);
			Assert.Equal(1L, Pocet("szrsrob", Jan));
			Assert.Equal(1L, Pocet("szrlrob", Jan));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsrob"));
		}

		[Fact]
		public void RobCtiPodleUdaju_DveShodyUloziObe()
		{
			// Searching by surname alone, with no date, matches both Novák persons. Each gets one
			// szrsrob row and one szrlrob row.
			Server<GRobCtiPodleUdaju>().RobCtiPodleUdaju(Hledej(null, "Novák"));
			Assert.Equal(new[] { 1L, 1L, 1L, 1L }, new[] { Pocet("szrsrob", Jan), Pocet("szrlrob", Jan), Pocet("szrsrob", Petr), Pocet("szrlrob", Petr) });
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrsrob"));
		}

		[Fact]
		public void RobCtiPodleUdaju_BezShodyNeuloziNic()
		{
			IGRobCtiPodleUdaju server = Server<GRobCtiPodleUdaju>();
			// A birth date one day off finds no one: Osoba is null, ErrInfoTxt explains it, and
			// nothing is stored.
			RobCtiPodleUdajuResponseType odpoved = server.RobCtiPodleUdaju(Hledej("Jan", "Novák", new DateTime(1980, 1, 2)));
			Assert.Null(odpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.Osoba);
			Assert.Contains("neodpovídá žádná osoba", ((IGSzrCommon)server).ErrInfoTxt);
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsrob"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrlrob"));
		}

		[Fact]
		public void RobCtiPodleUdaju_AsynchronneUloziJenPozadavek()
		{
			// The asynchronous call stores only one szrsasc request with stav_async 10 and
			// pauTypDavky E05, and no person.
			RobCtiPodleUdajuResponseType odpoved = Server<GRobCtiPodleUdaju>(false).RobCtiPodleUdaju(Hledej(null, "Novák"));
			Assert.Null(odpoved.RobOdpoved);
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsasc WHERE iszr_zadost_id = $1 AND stav_async = 10 AND pauTypDavky = 'E05'", odpoved.OdpovedInfo.IszrZadostId));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsasc"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsrob"));
		}

		[Fact]
		public void RobCtiPodleUdajuData_RadkyNalezenychNeboPrazdne()
		{
			IGRobCtiPodleUdaju server = Server<GRobCtiPodleUdaju>();
			GSzrsrobDataSet data = server.RobCtiPodleUdajuData(Hledej(null, "Novák"), out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal(VysledekKodType.OK, status.VysledekRobKodType);
			// The AIFOs are sorted before comparing, so the assertion does not depend on row
			// order.
			Assert.Equal(new[] { Jan, Petr }, data.Szrsrob.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["aifo"]).OrderBy(a => a));
			// Eva Novák matches no one, giving zero rows and a non-OK status.
			Assert.Equal(0, server.RobCtiPodleUdajuData(Hledej("Eva", "Novák"), out info, out status).Szrsrob.Rows.Count);
			Assert.NotEqual(VysledekKodType.OK, status.VysledekRobKodType);
		}

		[Fact]
		public void RobCtiPodleUdaju2_DruhouSluzbou()
		{
			IGRobCtiPodleUdaju server = Server<GRobCtiPodleUdaju>();
			// The rodneCislo search finds Jan. The address search needs AdresaPobytuSpecified to
			// be true and finds Jana. The journal total of 2 shows that the Data variant also
			// writes a journal row.
			RobCtiPodleUdaju2Type rodneCislo = new RobCtiPodleUdaju2Type { Zadost = new RobCtiPodleUdaju2TypeZadost { RobCtiPodleUdaju2Data = new RobCtiPodleUdajuDataType { RodneCislo = "8001011234" } } };
			Assert.Single(server.RobCtiPodleUdaju2(rodneCislo).RobOdpoved.RobCtiPodleUdaju2DataResponse.Osoba);
			Assert.Equal(1L, Pocet("szrsrob", Jan));
			RobCtiPodleUdaju2Type adresa = new RobCtiPodleUdaju2Type { Zadost = new RobCtiPodleUdaju2TypeZadost { RobCtiPodleUdaju2Data = new RobCtiPodleUdajuDataType { AdresaPobytu = 21771740, AdresaPobytuSpecified = true } } };
			GSzrsrobDataSet data = server.RobCtiPodleUdaju2Data(adresa, out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal(Jana, Radek(data.Szrsrob)["aifo"]);
			Assert.Equal(2L, Pocet("szrlrob", Jan) + Pocet("szrlrob", Jana));
		}

		[Fact]
		public void RobCtiHromadneAifo_ZaradiCteniVsechAifo()
		{
			IGRobCtiHromadneAifo server = Server<GRobCtiHromadneAifo>();
			List<GString> aifo = new List<GString> { new GString(Jan), new GString(Jana) };
			// The bulk call only queues a request, with stav_async 10 and NazevTransakce E08. The
			// second variant queues E277, and its queued response from GIszrFronta.Vydej holds
			// both persons. szrsrob stays empty.
			RobCtiHromadneAifoResponseType odpoved = server.RobCtiHromadneAifo(aifo);
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsasc WHERE iszr_zadost_id = $1 AND stav_async = 10 AND NazevTransakce = 'E08'", odpoved.OdpovedInfo.IszrZadostId));
			RobCtiHromadneAifo2ResponseType odpoved2 = server.RobCtiHromadneAifo2(aifo);
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsasc WHERE iszr_zadost_id = $1 AND NazevTransakce = 'E277'", odpoved2.OdpovedInfo.IszrZadostId));
			Assert.Equal(2, ((RobCtiHromadneAifo2ResponseType)GIszrFronta.Vydej(odpoved2.OdpovedInfo.IszrZadostId)).RobOdpoved.RobCtiHromadneAifo2DataResponse.Osoba.Length);
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsrob"));
		}

		[Fact]
		public void KazdaNalezenaOsobaPodSvymAifoASeSvymStavem()
		{
			Server<GRobCtiPodleUdaju>().RobCtiPodleUdaju(Hledej(null, "Novák"));
			// Each match is stored under its own AIFO. Petr's register stav='nespravny' gives
			// stav_aifo 20 in both tables, and Jan gets 10.
			Assert.Equal("Jan", Scalar("SELECT jmeno FROM szrsrob WHERE aifo = $1", Jan));
			Assert.Equal("Petr", Scalar("SELECT jmeno FROM szrlrob WHERE aifo = $1", Petr));
			Assert.Equal(10L, Scalar("SELECT stav_aifo FROM szrsrob WHERE aifo = $1", Jan));
			Assert.Equal(20L, Scalar("SELECT stav_aifo FROM szrsrob WHERE aifo = $1", Petr));
			Assert.Equal(20L, Scalar("SELECT stav_aifo FROM szrlrob WHERE aifo = $1", Petr));

			// Hromadné čtení: lokální čísla jdou podle pořadí v seznamu, neznámé AIFO se vynechá.
			GRobCtiHromadneAifo hromadne = Server<GRobCtiHromadneAifo>();
			// Neznamy sits between the two known AIFOs. Storing the queued response with true adds
			// Jana to szrsrob and gives Petr a second journal row after the search above.
			RobCtiHromadneAifoResponseType odpoved = hromadne.RobCtiHromadneAifo(new List<GString> { new GString(Jana), new GString(Neznamy), new GString(Petr) });
			hromadne.RobUlozOsobyHromadneAifo((RobCtiHromadneAifoResponseType)GIszrFronta.Vydej(odpoved.OdpovedInfo.IszrZadostId), true);
			Assert.Equal("Jana", Scalar("SELECT jmeno FROM szrsrob WHERE aifo = $1", Jana));
			Assert.Equal(2L, Pocet("szrlrob", Petr));
			Assert.Equal(0L, Pocet("szrsrob", Neznamy));
		}
	}
}
