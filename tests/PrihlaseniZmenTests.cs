// The change subscriptions (ORG by AIFO, AISV by id), called through IGOrgPrihlasAifo and
// IGAisvPrihlasId as the host calls them, against a register file that the test writes.
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	public class PrihlaseniZmenTests : SzrRobTest
	{
		/// <summary>
		/// Aifo is written into the register file by the constructor; Neznamy never is, so the
		/// register has nothing for it.
		/// </summary>
		private const string Aifo = "QWlmb0phbmFEdm9yYWtvdmEx";
		private const string Neznamy = "TmV6bmFteUFpZm9OZXpuYW15";

		public PrihlaseniZmenTests()
		{
			// Every test starts with one register person and one szrsrob row for Agenda with
			// aktivita 100 and both prihlaseni_zmen and aisv_zmena at 0, so any later 1 comes from
			// the call under test.
			Registr("<osoba aifo='" + Aifo + "'><jmeno>Jana</jmeno></osoba>");
			Sql("INSERT INTO szrsrob (aifo, agenda, aktivita, prihlaseni_zmen, aisv_zmena) VALUES ($1, $2, 100, 0, 0)", Aifo, Agenda);
		}

		/// <summary>
		/// The column name is pasted into the SQL; this class passes only fixed column names.
		/// </summary>
		private object Stav(string sloupec)
		{
			return Scalar("SELECT " + sloupec + " FROM szrsrob WHERE aifo = $1", Aifo);
		}

		private void AktivitaAgendy(int aktivita)
		{
			// All szrsage rows are deleted first, so afterwards exactly one row for Agenda holds
			// the given aktivita.
			Sql("DELETE FROM szrsage; INSERT INTO szrsage (agenda, aktivita) VALUES ($1, $2)", Agenda, aktivita);
		}

		[Fact]
		public void OrgPrihlasZmeny_PrihlasiOsobuAAktivujeAgendu()
		{
			IGOrgPrihlasAifo server = Server<GOrgPrihlasAifo>();
			// The Ic parameter is expected to produce a ginlhes row for that IC with provozovatel
			// 502, as checked at the end of this test.
			var param = new Dictionary<ParametryAsyncUlozeni, GString> { { ParametryAsyncUlozeni.Ic, "25596641" } };
			// A successful subscription shows in three places: the register file, the
			// prihlaseni_zmen flag, and a szrsakt row with typ_registr 10 for OVM1 and ais 5.
			Assert.Equal(VysledekKodType.OK, server.OrgPrihlasZmeny(Aifo, param).OdpovedInfo.Status.VysledekKod);
			Assert.True(GIszrOdbery.JePrihlasena(RegistrFile, "ORG", Aifo));
			Assert.Equal(1L, Stav("prihlaseni_zmen"));
			Assert.Equal(100L, Scalar("SELECT aktivita FROM szrsakt WHERE typ_registr = 10 AND agenda = $1 AND ovm = 'OVM1' AND ais = 5", Agenda));
			Assert.Equal(502L, Scalar("SELECT provozovatel FROM ginlhes WHERE ic = '25596641'"));
		}

		[Fact]
		public void OrgOdhlasZmeny_JenPriAktivniAgende()
		{
			IGOrgPrihlasAifo server = Server<GOrgPrihlasAifo>();
			server.OrgPrihlasZmeny(Aifo);
			// With agenda aktivita 900 the unsubscribe returns no OdpovedInfo and sets ErrInfoTxt.
			// The register subscription and the flag both stay as they were.
			AktivitaAgendy(900);
			Assert.Null(server.OrgOdhlasZmeny(Aifo).OdpovedInfo);
			Assert.Equal("Agenda " + Agenda + " není aktivní, odhlášení z odběru změn se neprovedlo.", ((IGSzrCommon)server).ErrInfoTxt);
			Assert.True(GIszrOdbery.JePrihlasena(RegistrFile, "ORG", Aifo));
			Assert.Equal(1L, Stav("prihlaseni_zmen"));

			AktivitaAgendy(100);
			OrgOdhlasAifoResponseType odpoved = server.OrgOdhlasZmeny(Aifo);
			Assert.Equal(VysledekKodType.OK, odpoved.OdpovedInfo.Status.VysledekKod);
			Assert.False(GIszrOdbery.JePrihlasena(RegistrFile, "ORG", Aifo));
			Assert.Equal(0L, Stav("prihlaseni_zmen"));
			// After a successful unsubscribe, the request is expected in szrsasc with stav_async
			// 10 and Location E46, keyed by the returned IszrZadostId.
			Assert.Equal("E46", Scalar("SELECT Location FROM szrsasc WHERE iszr_zadost_id = $1 AND stav_async = 10", odpoved.OdpovedInfo.IszrZadostId));
		}

		[Fact]
		public void AisvPrihlasId_PrihlasiOsobuAAktivujeAgenduAisv()
		{
			IGAisvPrihlasId server = Server<GAisvPrihlasId>();
			// The AISV service reports success as Item0, not OK. It sets both aisv_zmena and
			// prihlaseni_zmen and writes a szrsakt row with typ_registr 60.
			Assert.Equal(VysledekKodType.Item0, server.AisvPrihlasId(Aifo).OdpovedInfo.Status.VysledekKod);
			Assert.True(GIszrOdbery.JePrihlasena(RegistrFile, "AISV", Aifo));
			Assert.Equal(1L, Stav("aisv_zmena"));
			Assert.Equal(1L, Stav("prihlaseni_zmen"));
			Assert.Equal(100L, Scalar("SELECT aktivita FROM szrsakt WHERE typ_registr = 60 AND agenda = $1", Agenda));
		}

		[Fact]
		public void AisvOdhlasId_JenPriAktivniAgende()
		{
			IGAisvPrihlasId server = Server<GAisvPrihlasId>();
			server.AisvPrihlasId(Aifo);
			// No AktivitaAgendy(100) call precedes this one, and the unsubscribe is expected to be
			// refused with a message containing "není aktivní" while aisv_zmena stays 1.
			Assert.Null(server.AisvOdhlasId(Aifo).OdpovedInfo);
			Assert.Contains("není aktivní", ((IGSzrCommon)server).ErrInfoTxt);
			Assert.Equal(1L, Stav("aisv_zmena"));

			AktivitaAgendy(100);
			// Once the agenda row holds 100, the unsubscribe succeeds and clears both flags and
			// the register subscription.
			Assert.Equal(VysledekKodType.Item0, server.AisvOdhlasId(Aifo).OdpovedInfo.Status.VysledekKod);
			Assert.False(GIszrOdbery.JePrihlasena(RegistrFile, "AISV", Aifo));
			Assert.Equal(0L, Stav("aisv_zmena"));
			Assert.Equal(0L, Stav("prihlaseni_zmen"));
		}

		[Fact]
		public void MigrujNaAisv_PrihlaseneOrgPrevedeNaAisv()
		{
			// The migration setup has the person flagged as subscribed and an ORG szrsakt row
			// (typ_registr 10) a month old with aktivita 100. After MigrujNaAisv, a typ_registr 60
			// row is expected with 100 and the old row is expected with 900.
			Sql("UPDATE szrsrob SET prihlaseni_zmen = 1");
			Sql("INSERT INTO szrsakt (typ_registr, ovm, ais, agenda, dat_akt, s_trans, aktivita) VALUES (10, 'OVM1', 5, $1, datetime('now','localtime','-1 month'), 0, 100)", Agenda);
			((IGAisvPrihlasId)Server<GAisvPrihlasId>()).MigrujNaAisv();
			Assert.True(GIszrOdbery.JePrihlasena(RegistrFile, "AISV", Aifo));
			Assert.Equal(1L, Stav("aisv_zmena"));
			Assert.Equal(100L, Scalar("SELECT aktivita FROM szrsakt WHERE typ_registr = 60 AND agenda = $1", Agenda));
			Assert.Equal(900L, Scalar("SELECT aktivita FROM szrsakt WHERE typ_registr = 10 AND agenda = $1", Agenda));
		}

		[Fact]
		public void PrevedSeznamUdajuStrNaRPP_KodyVPoradiSeznamu()
		{
			IGAisvPrihlasId server = Server<GAisvPrihlasId>();
			// Four names go in and three codes come out, in list order. The double space and the
			// newline both act as separators.
			Assert.Equal("101-1-3 101-1-1 101-1-19", (string)server.PrevedSeznamUdajuStrNaRPP("AdresaPobytu  prijmeni\nNeznamy Certifikat"));
		}

		[Fact]
		public void NeznameAifo_RegistrOdmitneANicSeNeulozi()
		{
			// Neznamy exists in szrsrob but not in the register file. ORG reports
			// ISZR_STATUS_CHYBA and AISV reports Item1, the flag stays 0, and no szrsakt row
			// appears.
			Sql("INSERT INTO szrsrob (aifo, prihlaseni_zmen) VALUES ($1, 0)", Neznamy);
			Assert.Equal(VysledekKodType.ISZR_STATUS_CHYBA, ((IGOrgPrihlasAifo)Server<GOrgPrihlasAifo>()).OrgPrihlasZmeny(Neznamy).OdpovedInfo.Status.VysledekKod);
			Assert.Equal(VysledekKodType.Item1, ((IGAisvPrihlasId)Server<GAisvPrihlasId>()).AisvPrihlasId(Neznamy).OdpovedInfo.Status.VysledekKod);
			Assert.Equal(0L, Scalar("SELECT prihlaseni_zmen FROM szrsrob WHERE aifo = $1", Neznamy));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsakt"));
		}
	}
}
