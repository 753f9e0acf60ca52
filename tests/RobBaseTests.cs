// The ROB database jobs, called through IGRobBase and IGSzrCommon as the host calls them.
using System;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	public class RobBaseTests : SzrRobTest
	{
		/// <summary>
		/// xUnit creates a new test class instance for each test, so each test gets its own server
		/// objects from these initializers.
		/// </summary>
		private readonly IGRobBase rob = GApplicationServer.CreateServer<GRobBase>();
		private readonly IGSzrCommon common = GApplicationServer.CreateServer<GSzrCommon>();

		[Fact]
		public void RobDokladyData_VraciJenAktivniDoklady()
		{
			// A1 has one document with aktivita 100 and one with 900, and B2 has its own. Only
			// A1's 100 document number is expected.
			Sql("INSERT INTO szrsdok (aifo, doklad_druh, doklad_cislo, aktivita) VALUES ('A1', 'ID', '123456789', 100), ('A1', 'P', '99', 900), ('B2', 'ID', '555', 100)");
			DataTable doklady = rob.RobDokladyData("A1").Szrsdok;
			Assert.Equal("123456789", Radek(doklady)["doklad_cislo"]);
		}

		[Fact]
		public void RobObcanstviData_VraciJenAktivniObcanstvi()
		{
			// Only the kod_stat of A1's row with aktivita 100 is expected, not the one with 900.
			Sql("INSERT INTO szrsobo (aifo, kod_stat, aktivita) VALUES ('A1', 203, 100), ('A1', 703, 900)");
			DataTable obcanstvi = rob.RobObcanstviData("A1").Szrsobo;
			Assert.Equal(203, Convert.ToInt32(Radek(obcanstvi)["kod_stat"]));
		}

		[Fact]
		public void RobCtiAifoDataDb_VraciUlozenouOsobu()
		{
			// The row is read back despite its aktivita of 900. The stored columns stat_kod_naroz
			// and adresa_uradu come back as stat_kod_narozeni and adresa_urad, and the date text
			// comes back as a DateTime.
			Sql("INSERT INTO szrsrob (aifo, jmeno, prijmeni, datum_narozeni, stat_kod_naroz, adresa_uradu, aktivita) VALUES ('A1', 'Jan', 'Novák', '1980-02-03', 203, 1, 900)");
			DataRow osoba = Radek(rob.RobCtiAifoDataDb("A1").Szrsrob);
			Assert.Equal("Novák", osoba["prijmeni"]);
			Assert.Equal(new DateTime(1980, 2, 3), osoba["datum_narozeni"]);
			Assert.Equal(203, Convert.ToInt32(osoba["stat_kod_narozeni"]));
			Assert.Equal(1, Convert.ToInt32(osoba["adresa_urad"]));
		}

		[Fact]
		public void ZurnalDotazuRobAifo_VsechnyNeboJenNejnovejsi()
		{
			// Both A1 rows count when the flag is false, and B2's row is left out. With true, only
			// the row with the later cas_odpovedi ('novy') is expected. Z1 finds its row by
			// request id.
			Sql("INSERT INTO szrlrob (aifo, jmeno, cas_odpovedi, iszr_zadost_id) VALUES ('A1', 'stary', '2026-01-01 10:00:00', 'Z1'), ('A1', 'novy', '2026-03-01 10:00:00', 'Z2'), ('B2', 'jiny', '2026-04-01 10:00:00', 'Z3')");
			Assert.Equal(2, rob.ZurnalDotazuRobAifo("A1", false).Szrlrob.Rows.Count);
			Assert.Equal("novy", Radek(rob.ZurnalDotazuRobAifo("A1", true).Szrlrob)["jmeno"]);
			Assert.Equal("stary", Radek(rob.ZurnalDotazuRobIszrZadostId("Z1").Szrlrob)["jmeno"]);
		}

		[Fact]
		public void VratRobCasZmeny_CasOdpovediNeboNull()
		{
			// The stored timestamp text is read back as a DateTime. An unknown AIFO yields Null
			// instead of throwing.
			Sql("INSERT INTO szrsrob (aifo, cas_odpovedi) VALUES ('A1', '2026-05-06 07:08:09')");
			Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), (DateTime)rob.VratRobCasZmeny("A1"));
			Assert.True(rob.VratRobCasZmeny("NEZNAME").IsNull);
		}

		[Fact]
		public void SeznamAsyncPozadavku_FiltrNaIdZadosti()
		{
			// Status 11 is added to szrcasy only when missing, so the returned request row can
			// carry the stav_async_txt 'test' for its status.
			Sql("INSERT INTO szrcasy (stav_async, stav_async_txt) SELECT 11, 'test' WHERE NOT EXISTS (SELECT 1 FROM szrcasy WHERE stav_async = 11)");
			Sql("INSERT INTO szrsasc (iszr_zadost_id, stav_async, pocet_dotazu, agenda) VALUES ('Z1', 11, 2, 'A1234'), ('Z2', 10, 0, 'A1234')");
			var filtr = new[] { new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.IszrZadostId, OperatorEnum.Equal, new GString("Z1")) };
			DataRow pozadavek = Radek(rob.SeznamAsyncPozadavku(filtr).Szrsasc);
			Assert.Equal("test", pozadavek["stav_async_txt"]);
			// An empty filter array applies no condition, and both requests come back.
			Assert.Equal(2, rob.SeznamAsyncPozadavku(new GFilter<FiltrAsyncPozadavku>[0]).Szrsasc.Rows.Count);
		}

		[Fact]
		public void StavRobPrihlaseniZmenAAdresaUradu()
		{
			// Only prihlaseni_zmen 1 reads as true; 0 and an unknown AIFO both read false. A NULL
			// adresa_uradu gives a Null GInt16.
			Sql("INSERT INTO szrsrob (aifo, prihlaseni_zmen, adresa_uradu) VALUES ('A1', 1, 1), ('B2', 0, NULL)");
			Assert.True(rob.StavRobPrihlaseniZmen("A1"));
			Assert.False(rob.StavRobPrihlaseniZmen("B2"));
			Assert.False(rob.StavRobPrihlaseniZmen("NEZNAME"));
			Assert.Equal(new GInt16(1), rob.StavAdresaUradu("A1"));
			Assert.True(rob.StavAdresaUradu("B2").IsNull);
		}

		[Fact]
		public void ZmenStavAsyncZadostId_ZapiseStavAUzivatele()
		{
			Sql("INSERT INTO szrsasc (iszr_zadost_id, stav_async) VALUES ('Z1', 10), ('Z2', 10)");
			rob.ZmenStavAsyncZadostId("Z1", new GInt16(20));
#pragma warning disable CS0618
			rob.SmazUzivatelemZadostId("Z2");
#pragma warning restore CS0618
			Assert.Equal(20L, Scalar("SELECT stav_async FROM szrsasc WHERE iszr_zadost_id = 'Z1'"));
			Assert.Equal(30L, Scalar("SELECT stav_async FROM szrsasc WHERE iszr_zadost_id = 'Z2'"));
			Assert.Equal(7L, Scalar("SELECT zmenu_prov FROM szrsasc WHERE iszr_zadost_id = 'Z1'"));
		}

		[Fact]
		public void AifoJeCizinec_PodleObcanstvi()
		{
			// szrsobo is emptied first, so only the two inserted citizenships decide the result
			// for CZ and SK.
			Sql("DELETE FROM szrsobo");
			Sql("INSERT INTO szrsobo (aifo, kod_stat, aktivita) VALUES ('CZ', 203, 100), ('SK', 703, 100)");
			Assert.False(rob.AifoJeCizinec("CZ"));
			Assert.True(rob.AifoJeCizinec("SK"));
		}

		[Fact]
		public void SeznamRobPrihlaseni_PrihlaseneOdData()
		{
			// A1 is subscribed with a timestamp after the cutoff and its agenda in lower case. B2
			// is older than the cutoff, and C3 has prihlaseni_zmen 0. Only A1's row is expected.
			Sql("INSERT INTO szrsrob (aifo, prihlaseni_zmen, ovm, ais, agenda, aktivita, cas_odpovedi) VALUES " +
				"('A1', 1, 'OVM1', 5, 'a1234', 100, '2026-06-01 00:00:00'), ('B2', 1, 'OVM1', 5, 'A1234', 100, '2025-01-01 00:00:00'), ('C3', 0, 'OVM1', 5, 'A1234', 100, '2026-06-01 00:00:00')");
			DataTable prihlaseni = rob.SeznamRobPrihlaseni("OVM1", 5, Agenda, new DateTime(2026, 1, 1)).Szrsrob;
			Assert.Equal("A1", Radek(prihlaseni)["aifo"]);
			// An empty ovm throws GArgumentNullException carrying ErrCode 25600086.
			var chyba = Assert.Throws<GArgumentNullException>(() => rob.SeznamRobPrihlaseni("", 5, Agenda, new DateTime(2026, 1, 1)));
			Assert.Equal(25600086, chyba.ErrCode);
		}

		[Fact]
		public void SeznamTestovaciDat_CelaTabulka()
		{
			Sql("INSERT INTO tttsrob (prijmeni, jmeno, adresni_misto_kod) VALUES ('Novák', 'Jan', 11), ('Malá', 'Eva', 12)");
			// SeznamTestovaciDat returns every tttsrob row; no filter applies.
			Assert.Equal(2, rob.SeznamTestovaciDat().Rows.Count);
		}

		[Fact]
		public void NastavAVratSzrsakt_VlozeniPakZmenaTehozKlice()
		{
			// With no szrsakt row for the key, DateTime.MinValue comes back. Two NastavSzrsakt
			// calls with the same key leave one row holding the later value.
			Assert.Equal(DateTime.MinValue, (DateTime)rob.VratSzrsakt(10, "OVM1", 5, Agenda));
			rob.NastavSzrsakt(10, "OVM1", 5, Agenda, new DateTime(2026, 1, 2, 3, 4, 5));
			rob.NastavSzrsakt(10, "OVM1", 5, Agenda, new DateTime(2026, 7, 8, 9, 10, 11));
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsakt"));
			Assert.Equal(new DateTime(2026, 7, 8, 9, 10, 11), (DateTime)rob.VratSzrsakt(10, "OVM1", 5, Agenda));
		}

		[Fact]
		public void AktualizujRobDleAifo_BezLicenceNezapiseNic()
		{
			// After the call with an empty OdpovedInfoType, ref_udaje is expected to stay 1. An
			// empty aifo throws GArgumentNullException.
			Sql("INSERT INTO robsoso (aifo, ref_udaje, aktivita, stav_oso) VALUES ('A1', 1, 100, 10)");
			rob.AktualizujRobDleAifo("A1", new OdpovedInfoType());
			Assert.Equal(1L, Scalar("SELECT ref_udaje FROM robsoso WHERE aifo = 'A1'"));
			Assert.Throws<GArgumentNullException>(() => rob.AktualizujRobDleAifo("", new OdpovedInfoType()));
		}

		[Fact]
		public void JePovolenoNacitaniFotekADokladu_PodleFunkceAAgendy()
		{
			// The result is false with no szrvaro row. It turns true once a row exists with
			// ixs_fun 3, this agenda, aktivita 100 and s_prist_aiseop 1.
			Assert.False(common.JePovolenoNacitaniFotekADokladu());
			Sql("INSERT INTO szrvaro (ixs_fun, agenda, aktivita, s_prist_aiseop) VALUES (3, $1, 100, 1)", Agenda);
			Assert.True(common.JePovolenoNacitaniFotekADokladu());
		}

		[Fact]
		public void VratSeznamUdaju_RoleAgendaAVychozi()
		{
			// Role R1 has its own lists, and R2 has none. For R2 the plain list is empty, ISEO
			// falls back to szrsage's list, and AisEop and AISC fall back to default lists
			// starting with the asserted prefixes.
			Sql("INSERT INTO szrsagr (agenda, agendova_role, seznam_udaju, seznam_udaju_iseo, sezn_udaju_aiseop, seznam_udaju_isc) VALUES ($1, 'R1', 'Jmeno Prijmeni', 'IseoRole', 'EopJmeno', 'JmenoAISC')", Agenda);
			Sql("INSERT INTO szrsage (agenda, seznam_udaju_iseo, aktivita) VALUES ($1, 'IseoAgenda', NULL)", Agenda);
			Assert.Equal("Jmeno Prijmeni", (string)rob.VratSeznamUdajuDleRole(Agenda, "R1"));
			Assert.True(common.VratSeznamUdajuDleRole(Agenda, "R2").IsNullOrEmpty);
			Assert.Equal("IseoRole", (string)common.VratSeznamUdajuISEO(Agenda, "R1"));
			Assert.Equal("IseoAgenda", (string)common.VratSeznamUdajuISEO(Agenda, "R2"));
			Assert.Equal("EopJmeno", (string)common.VratSeznamUdajuAisEop(Agenda, "R1"));
			Assert.StartsWith("EopJmeno EopJmenoOP", (string)common.VratSeznamUdajuAisEop(Agenda, "R2"));
			Assert.Equal("JmenoAISC", (string)common.VratSeznamUdajuAISC(Agenda, "R1"));
			Assert.StartsWith("RodneCisloAISC JmenoAISC", (string)common.VratSeznamUdajuAISC(Agenda, "R2"));
		}

		[Fact]
		public void VratPocetDotazuAsyncAAktivituAgendy()
		{
			Sql("INSERT INTO szrsasc (iszr_zadost_id, pocet_dotazu) VALUES ('Z1', 4)");
			Sql("INSERT INTO szrsage (agenda, aktivita) VALUES ('A1', 100), ('A2', NULL)");
			// A missing request gives 0, not Null. An agenda whose aktivita is NULL or which has
			// no row gives 900.
			Assert.Equal(new GInt16(4), common.VratPocetDotazuAsync("Z1"));
			Assert.Equal(new GInt16(0), common.VratPocetDotazuAsync("Z9"));
			Assert.Equal(new GInt16(100), common.VratAktivituAgendy("A1"));
			Assert.Equal(new GInt16(900), common.VratAktivituAgendy("A2"));
			Assert.Equal(new GInt16(900), common.VratAktivituAgendy("A9"));
		}
	}
}
