// The ROB queued answers, usage report and complaint through their interfaces, after asynchronous
// requests. AIFOs are new per test: the stand-in's queue and records live for the whole process.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	/// <summary>
	/// xUnit builds a new instance for every fact, so the base constructor gives each test its own
	/// database file and register file, and this constructor then fills the register.
	/// </summary>
	public class RobFrontaTests : SzrRobTest
	{
		/// <summary>
		/// A fresh Guid per instance (16 bytes, so a 24-character Base64 string) keeps these AIFOs
		/// from matching answers or records that earlier tests left in the process-wide queue.
		/// </summary>
		private readonly string Jan = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
		private readonly string Eva = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
		private readonly IGRobAsyncOdpovedZFronty fronta;

		public RobFrontaTests()
		{
			// Both persons share the surname Kos, so the surname searches below expect exactly two
			// matches. Registr also grants the role the items Jmeno, Prijmeni and AdresaPobytu.
			Registr("<osoba aifo='" + Jan + "'><jmeno>Jan</jmeno><prijmeni>Kos</prijmeni><datumNarozeni>1970-07-07</datumNarozeni></osoba>" +
				"<osoba aifo='" + Eva + "'><jmeno>Eva</jmeno><prijmeni>Kos</prijmeni><datumNarozeni>1972-02-02</datumNarozeni></osoba>");
			// Server's default mode is synchronous; this server only collects answers that the
			// asynchronous calls in each test have queued.
			fronta = Server<GRobAsyncOdpovedZFronty>();
		}

		/// <summary>
		/// Microsoft.Data.Sqlite returns INTEGER columns as long, which is why the expected states
		/// are written as 10L or 20L.
		/// </summary>
		private object Stav(string iszrZadostId)
		{
			return Scalar("SELECT stav_async FROM szrsasc WHERE iszr_zadost_id = $1", iszrZadostId);
		}

		/// <summary>
		/// Only the surname is filled in, so every registered person with that surname matches.
		/// </summary>
		private static RobCtiPodleUdajuType Hledej(string prijmeni)
		{
			return new RobCtiPodleUdajuType { Zadost = new RobCtiPodleUdajuTypeZadost { RobCtiPodleUdajuData = new RobCtiPodleUdajuDataType { Prijmeni = prijmeni } } };
		}

		/// <summary>
		/// The citizenship sets NovySpecified, or Novy would not count as given. Checks at 137 and
		/// 138 expect the citizenship at por_cislo 1 and the document at por_cislo 2, so numbering
		/// runs on from one list into the next.
		/// </summary>
		private static IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty Navrh()
		{
			return new IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty { RobZmenObyvateleData = new RobZmenObyvateleDataType
			{
				Jmeno = new JmenoStavType { Value = "Jenda" },
				AdresaPobytu = new AdresaPobytuType { Value = 21771740 },
				Obcanstvi = new[] { new ObcanstviZmenaStavType { Novy = 203, NovySpecified = true } },
				Doklady = new[] { new DokladZmenaStavType { Novy = new DokladType { Druh = "ID", Cislo = "112233" }, Puvodni = new DokladType { Druh = "ID", Cislo = "998877" } } }
			} };
		}

		[Fact]
		public void OdpovedZFronty_PoRobCtiAifoUloziOsobu()
		{
			// With false the call only queues the request and returns its id. The answer is
			// fetched later through fronta.
			string id = Server<GRobCtiAifo>(false).RobCtiAifo(Jan).OdpovedInfo.IszrZadostId;
			Assert.Equal(10L, Stav(id));
			// Collecting the answer moves the request from 10 to 20 and stores the person, which
			// gives the single szrlrob row checked below.
			Assert.IsType<RobCtiAifoResponseType>(Assert.Single(fronta.OdpovedZFronty(id).ObjectResults));
			Assert.Equal(20L, Stav(id));
			Assert.Equal("Jan", Scalar("SELECT jmeno FROM szrsrob WHERE aifo = $1", Jan));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrlrob WHERE aifo = $1", Jan));
		}

		[Fact]
		public void OdpovedZFrontyData_PoRobCtiPodleUdajuVratiAUloziOsoby()
		{
			string id = Server<GRobCtiPodleUdaju>(false).RobCtiPodleUdaju(Hledej("Kos")).OdpovedInfo.IszrZadostId;
			GSzrsrobDataSet data = fronta.OdpovedZFrontyData(id, out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal(VysledekKodType.OK, status.VysledekRobKodType);
			// Both sides are sorted because the row order of the returned table is not fixed.
			Assert.Equal(new[] { Eva, Jan }.OrderBy(a => a), data.Szrsrob.Rows.Cast<DataRow>().Select(r => (string)r["aifo"]).OrderBy(a => a));
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrsrob WHERE aifo IN ($1, $2)", Jan, Eva));
			Assert.Equal(20L, Stav(id));
		}

		[Fact]
		public void OdpovedZFrontyData_PoDruhychVerzichCteniVratiAUloziOsoby()
		{
			string aifo2 = Server<GRobCtiAifo>(false).RobCtiAifo2(Jan).OdpovedInfo.IszrZadostId;
			GSzrsrobDataSet data = fronta.OdpovedZFrontyData(aifo2, out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal(Jan, Assert.Single(data.Szrsrob.Rows.Cast<DataRow>())["aifo"]);
			// Both values are objects from Scalar, so Assert.Equal compares the arrays element by
			// element.
			Assert.Equal(new object[] { 20L, 1L }, new[] { Stav(aifo2), Scalar("SELECT COUNT(*) FROM szrlrob WHERE aifo = $1", Jan) });

			RobCtiPodleUdaju2Type kos = new RobCtiPodleUdaju2Type { Zadost = new RobCtiPodleUdaju2TypeZadost { RobCtiPodleUdaju2Data = new RobCtiPodleUdajuDataType { Prijmeni = "Kos" } } };
			string hledani = Server<GRobCtiPodleUdaju>(false).RobCtiPodleUdaju2(kos).OdpovedInfo.IszrZadostId;
			data = fronta.OdpovedZFrontyData(hledani, out info, out status);
			Assert.Equal(VysledekKodType.OK, status.VysledekRobKodType);
			Assert.Equal(2, data.Szrsrob.Rows.Count);
			// 3 = Jan's row from the first read plus the rows for Jan and Eva from the search.
			Assert.Equal(new object[] { 20L, 3L }, new[] { Stav(hledani), Scalar("SELECT COUNT(*) FROM szrlrob WHERE aifo IN ($1, $2)", Jan, Eva) });
		}

		[Fact]
		public void OdpovedZFrontyVypisVyuziti_UloziVypisAVratiPosledniVyuziti()
		{
			// Two synchronous reads create the two usage records that the report must list.
			Server<GRobCtiAifo>().RobCtiAifo(Jan);
			Server<GRobCtiAifo>().RobCtiAifo(Jan);
			RobVypisVyuzitiPoskytnutiResponseType vypis = Server<GRobVypisVyuziti>(false).RobVypisVyuziti(Jan);
			string id = vypis.OdpovedInfo.IszrZadostId;
			GDateTime posledni = fronta.OdpovedZFrontyVypisVyuziti(id, out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal(VysledekKodType.Item2, status.VysledekRobKodType);
			// The join ties each usage row to the report request through agenda_zadost_id. It
			// expects the two reads above.
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrlrvs s JOIN szrlrvq q ON q.agenda_zadost_id = s.agenda_zadost_id WHERE s.aifo = $1 AND q.iszr_zadost_id = $2", Jan, id));
			// The returned time must equal the newest cas_vyuziti in text form, compared with
			// GDateTime.ToString.
			Assert.Equal(Scalar("SELECT MAX(cas_vyuziti) FROM szrlrvs"), posledni.ToString());
			Assert.Equal(20L, Stav(id));
		}

		[Fact]
		public void RobVypisVyuziti_SObdobimIBezNej()
		{
			// This single read is the only usage that the report without a period may show.
			Server<GRobCtiAifo>().RobCtiAifo(Eva);
			IGRobVypisVyuziti server = Server<GRobVypisVyuziti>();
			string bez = server.RobVypisVyuziti(Eva).OdpovedInfo.IszrZadostId;
			Assert.Equal("OK", ((IGSzrCommon)server).ErrInfoTxt);
			// The period lies entirely in 2000, before Eva's read, so this report must come back
			// empty (checked at 120).
			string s = server.RobVypisVyuziti(Eva, null, new GDateTime(new DateTime(2000, 1, 1)), new GDateTime(new DateTime(2000, 12, 31))).OdpovedInfo.IszrZadostId;

			Assert.Equal("2000-01-01 00:00:00", Scalar("SELECT cas_od FROM szrlrvq WHERE iszr_zadost_id = $1 AND aifo = $2", s, Eva));
			// Bez období: od téhož okamžiku (na celé sekundy) o rok dříve až do teď.
			DateTime doCas = DateTime.Parse((string)Scalar("SELECT cas_do FROM szrlrvq WHERE iszr_zadost_id = $1", bez));
			// Example: if cas_do is 10:15:30.4, cas_od must be one year earlier at 10:15:30.0.
			// Subtracting Ticks % TicksPerSecond drops the 0.4 s.
			Assert.Equal(doCas.AddYears(-1).AddTicks(-(doCas.Ticks % TimeSpan.TicksPerSecond)), DateTime.Parse((string)Scalar("SELECT cas_od FROM szrlrvq WHERE iszr_zadost_id = $1", bez)));
			// Even in synchronous mode, each report leaves a row in state 10 with code E154.
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrsasc WHERE iszr_zadost_id IN ($1, $2) AND stav_async = 10 AND KodStavuReklamace = 'E154'", bez, s));

			// The answers are read straight from the queue by request id, without going through
			// fronta.
			var vyuziti = ((RobVypisVyuzitiPoskytnutiResponseType)GIszrFronta.Vydej(bez)).RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.VyuzitiPoskytnuti;
			// Agenda, Ovm and Uzivatel come from the ZadostInfoIszr that Server puts into the
			// configuration.
			Assert.Equal(new[] { Agenda, "OVM1", "tester" }, new[] { Assert.Single(vyuziti).Agenda, vyuziti[0].Ovm, vyuziti[0].Uzivatel });
			Assert.Empty(((RobVypisVyuzitiPoskytnutiResponseType)GIszrFronta.Vydej(s)).RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.VyuzitiPoskytnuti);
		}

		[Fact]
		public void ReklamujUdajeRob_NavrhOdesleAUlozi()
		{
			IGRobReklamujUdaje server = Server<GRobReklamujUdaje>(false);
			// Taken before the call, so it gives a lower bound for the stored cas_zadosti.
			DateTime pred = DateTime.Now;
			IszrReklamujUdajeRobResponseType odpoved = server.ReklamujUdajeRob(Jan, "Chybné jméno", "Podle rodného listu", Navrh());
			Assert.Equal(VysledekKodType.OK, odpoved.OdpovedInfo.Status.VysledekKod);

			GIszrReklamace reklamace = Assert.Single(GIszrReklamace.Vypis(Jan));
			Assert.Equal(new[] { "Chybné jméno", "Podle rodného listu", "Jenda" }, new[] { reklamace.PopisReklamace, reklamace.Zduvodneni, reklamace.NavrhovaneHodnoty.Jmeno.Value });
			string agendaZadostId = odpoved.OdpovedInfo.AgendaZadostId;
			Assert.Equal("Chybné jméno", Scalar("SELECT popis_reklamace FROM szrsrkl WHERE agenda_zadost_id = $1 AND aifo = $2", agendaZadostId, Jan));
			// The one-second margin still admits a stored time that has been cut to whole seconds.
			Assert.InRange(DateTime.Parse((string)Scalar("SELECT cas_zadosti FROM szrsrkl WHERE agenda_zadost_id = $1", agendaZadostId)), pred.AddSeconds(-1), DateTime.Now);
			// Navrh sets no surname, so the proposed-values row must have prijmeni NULL.
			Assert.Equal(21771740L, Scalar("SELECT adresni_misto_kod FROM szrvrkb WHERE agenda_zadost_id = $1 AND jmeno = 'Jenda' AND prijmeni IS NULL", agendaZadostId));
			Assert.Equal(203L, Scalar("SELECT kod_stat_novy FROM szrlrkb WHERE agenda_zadost_id = $1 AND por_cislo = 1", agendaZadostId));
			Assert.Equal("998877", Scalar("SELECT doklad_cislo_puv FROM szrlrkb WHERE agenda_zadost_id = $1 AND por_cislo = 2", agendaZadostId));
			// The complaint also leaves a row in state 10, this time with code E62.
			Assert.Equal("E62", Scalar("SELECT KodStavuReklamace FROM szrsasc WHERE iszr_zadost_id = $1 AND stav_async = 10", odpoved.OdpovedInfo.IszrZadostId));
		}

		[Fact]
		public void ReklamujUdajeRob_ChybyNicNeulozi()
		{
			IGRobReklamujUdaje server = Server<GRobReklamujUdaje>();
			GException bezAifo = Assert.Throws<GException>(() => server.ReklamujUdajeRob(new GString(""), "Popis", "Důvod", Navrh()));
			// A missing AIFO and a missing description share the outer error code. Only the inner
			// exception tells them apart.
			Assert.Equal(new[] { 25600053, 34200076 }, new[] { bezAifo.ErrCode, ((GException)bezAifo.InnerException).ErrCode });
			GException bezPopisu = Assert.Throws<GException>(() => server.ReklamujUdajeRob(Jan, null, "Důvod", Navrh()));
			Assert.Equal(new[] { 25600053, 25600052 }, new[] { bezPopisu.ErrCode, ((GException)bezPopisu.InnerException).ErrCode });

			// Osobu, kterou registr nevede, registr odmítne.
			string neznamy = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
			// An unknown AIFO throws nothing. The result carries Item1, and ErrInfoTxt repeats it.
			Assert.Equal(VysledekKodType.Item1, server.ReklamujUdajeRob(neznamy, "Popis", "Důvod", Navrh()).OdpovedInfo.Status.VysledekKod);
			Assert.Equal("Item1", ((IGSzrCommon)server).ErrInfoTxt);
			Assert.Empty(GIszrReklamace.Vypis(Jan).Concat(GIszrReklamace.Vypis(neznamy)));
			// The database is new for each test, so the three whole-table counts together must be
			// zero.
			Assert.Equal(0L, Scalar("SELECT (SELECT COUNT(*) FROM szrsrkl) + (SELECT COUNT(*) FROM szrvrkb) + (SELECT COUNT(*) FROM szrsasc)"));
		}

		[Fact]
		public void TypOdpovediUrcujeCoSeUlozi()
		{
			// Hledání bez shody: chyba 90, nic se neuloží.
			string hledani = Server<GRobCtiPodleUdaju>(false).RobCtiPodleUdaju(Hledej("Nikdo")).OdpovedInfo.IszrZadostId;
			fronta.OdpovedZFronty(hledani);
			// With no match the request ends in state 90 rather than 20.
			Assert.Equal(90L, Stav(hledani));

			// Hromadné čtení: osoby se uloží a požadavek je vyřízen.
			GRobCtiHromadneAifo hromadne = Server<GRobCtiHromadneAifo>();
			List<GString> aifo = new List<GString> { new GString(Jan), new GString(Eva) };
			string prvni = hromadne.RobCtiHromadneAifo(aifo).OdpovedInfo.IszrZadostId;
			fronta.OdpovedZFronty(prvni);
			Assert.Equal(20L, Stav(prvni));
			// 2 = one row each for Jan and Eva.
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrlrob"));

			// Odpověď druhé služby hromadného čtení se zpracuje stejně.
			string druhe = hromadne.RobCtiHromadneAifo2(aifo).OdpovedInfo.IszrZadostId;
			Assert.IsType<RobCtiHromadneAifo2ResponseType>(Assert.Single(fronta.OdpovedZFronty(druhe).ObjectResults));
			Assert.Equal(20L, Stav(druhe));
			// 4 = the two rows from the first batch plus two more from the second version.
			Assert.Equal(4L, Scalar("SELECT COUNT(*) FROM szrlrob"));
		}

		[Fact]
		public void StavyPozadavku()
		{
			// Žádost, na kterou ve frontě nic není (neznámá nebo už vyzvednutá), zůstává ve svém stavu.
			Sql("INSERT INTO szrsasc (iszr_zadost_id, stav_async, pocet_dotazu) VALUES ($1, 10, 1)", "ceka-" + Jan);
			// The request row is inserted directly, so the queue has no answer for it.
			// ObjectResults is then null and the state stays at 10.
			Assert.Null(fronta.OdpovedZFronty(new GString("ceka-" + Jan)).ObjectResults);
			Assert.StartsWith("Item1 Item19", ((IGSzrCommon)fronta).ErrInfoTxt);
			Assert.Equal(10L, Stav("ceka-" + Jan));

			string id = Server<GRobCtiAifo>(false).RobCtiAifo(Jan).OdpovedInfo.IszrZadostId;
			fronta.OdpovedZFronty(id);
			// Collecting the same answer a second time finds nothing. The state stays 20 and
			// pocet_dotazu stays 1.
			Assert.Null(fronta.OdpovedZFronty(id).ObjectResults);
			Assert.Equal(new object[] { 20L, 1L }, new[] { Stav(id), Scalar("SELECT pocet_dotazu FROM szrsasc WHERE iszr_zadost_id = $1", id) });
		}
	}
}
