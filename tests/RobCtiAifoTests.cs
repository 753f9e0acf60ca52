// The ROB reads by AIFO, called through IGRobCtiAifo as the host calls them, against a register
// file that the test writes.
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
	public class RobCtiAifoTests : SzrRobTest
	{
		/// <summary>
		/// Only Aifo is written into the register file; Neznamy is absent, so reads of it find
		/// nothing.
		/// </summary>
		private const string Aifo = "QWlmb0phbmFEdm9yYWtvdmEx";
		private const string Neznamy = "TmV6bmFteUFpZm9OZXpuYW15";
		/// <summary>
		/// rob reads back, through the database jobs, what each register read stored.
		/// </summary>
		private readonly IGRobBase rob = GApplicationServer.CreateServer<GRobBase>();

		public RobCtiAifoTests()
		{
			// The register person has two documents, two citizenships and two certificates. Only
			// the first of each carries zmenaCas or odvolanoOd. Two eidentita records point at
			// Aifo: bsi-1 under Agenda and bsi-2 under A9999.
			Registr("<osoba aifo='" + Aifo + "'><jmeno>Jana</jmeno><prijmeni>Dvořáková</prijmeni><datumNarozeni>1985-03-14</datumNarozeni>" +
				"<adresaPobytu kod='21771740'/><doklad druh='ID' cislo='204815162' zmenaCas='2020-05-04T10:00:00'/><doklad druh='P' cislo='45123789'/>" +
				"<obcanstvi stat='203' zmenaCas='2020-05-04T10:00:00'/><obcanstvi stat='703'/><certifikat serioveCislo='7340032115' vydavatel='CN=CA' platnostDo='2027-06-30T23:59:59' odvolanoOd='2026-01-02T00:00:00'/><certifikat serioveCislo='7340032116' vydavatel='CN=CA' platnostDo='2028-06-30T23:59:59'/></osoba>" +
				"<eidentita bsi='bsi-1' agenda='" + Agenda + "' aifo='" + Aifo + "'/><eidentita bsi='bsi-2' agenda='A9999' aifo='" + Aifo + "'/>");
		}

		[Fact]
		public void RobCtiAifo_UloziOsobuSDokladyObcanstvimACertifikaty()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			// One synchronous read is expected to store the person with adresni_misto_kod from
			// adresaPobytu. It also adds a journal row, two documents, citizenships that make
			// AifoJeCizinec true, the certificate's odvolano_od as text, and two szrldok rows.
			RobCtiAifoResponseType odpoved = server.RobCtiAifo(Aifo);
			Assert.Equal(VysledekKodType.OK, odpoved.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekRobKodType);
			Assert.StartsWith("OK", ((IGSzrCommon)server).ErrInfoTxt);
			DataRow osoba = Radek(rob.RobCtiAifoDataDb(Aifo).Szrsrob);
			Assert.Equal("Dvořáková", osoba["prijmeni"]);
			Assert.Equal(21771740, Convert.ToInt32(osoba["adresni_misto_kod"]));
			Assert.Equal("Dvořáková", Radek(rob.ZurnalDotazuRobAifo(Aifo, true).Szrlrob)["prijmeni"]);
			Assert.Equal(2, rob.RobDokladyData(Aifo).Szrsdok.Rows.Count);
			Assert.True(rob.AifoJeCizinec(Aifo));
			Assert.Equal("2026-01-02 00:00:00", Scalar("SELECT odvolano_od FROM szrscrt WHERE aifo = $1 AND aktivita = 100", Aifo));
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrldok WHERE aifo = $1", Aifo));
		}

		[Fact]
		public void RobCtiAifo_AsynchronneUloziJenPozadavek()
		{
			// With false passed to Server, RobOdpoved is null. Only a szrsasc request with
			// stav_async 10 and UdalostOstatni E03 is stored, and szrsrob stays empty.
			RobCtiAifoResponseType odpoved = Server<GRobCtiAifo>(false).RobCtiAifo(Aifo);
			Assert.Null(odpoved.RobOdpoved);
			var filtr = new[] { new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.IszrZadostId, OperatorEnum.Equal, new GString(odpoved.OdpovedInfo.IszrZadostId)) };
			DataRow pozadavek = Radek(rob.SeznamAsyncPozadavku(filtr).Szrsasc);
			Assert.Equal(10, Convert.ToInt32(pozadavek["stav_async"]));
			Assert.Equal("E03", Scalar("SELECT UdalostOstatni FROM szrsasc"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsrob"));
		}

		[Fact]
		public void RobCtiAifo_NeznameAifoNeuloziNic()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			// For an AIFO missing from the register, ErrInfoTxt names the AIFO and neither szrsrob
			// nor szrlrob gets a row.
			server.RobCtiAifo(Neznamy);
			Assert.Contains(Neznamy, ((IGSzrCommon)server).ErrInfoTxt);
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrsrob"));
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM szrlrob"));
		}

		[Fact]
		public void RobCtiAifoData_DataOsobyNeboPrazdne()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			// The Data variant returns the rows as a dataset. The second document, citizenship and
			// certificate lack the optional attributes, so those columns come back as DBNull.
			GSzrsrobDataSet data = server.RobCtiAifoData(Aifo, out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal(VysledekKodType.OK, info.Status.VysledekKod);
			Assert.Equal(VysledekKodType.OK, status.VysledekRobKodType);
			Assert.Equal("Jana", Radek(data.Szrsrob)["jmeno"]);
			Assert.Equal(2, data.Szrsobo.Rows.Count);
			Assert.Equal(new object[] { DBNull.Value, DBNull.Value, DBNull.Value }, new[] { data.Szrsdok.Rows[1]["zmena_cas_doklady"], data.Szrsobo.Rows[1]["zmena_cas_obcanst"], data.Szrscrt.Rows[1]["odvolano_od"] });
			// An unknown AIFO gives an empty Szrsrob table and a non-OK RobAplikacniStatus.
			Assert.Equal(0, server.RobCtiAifoData(Neznamy, out info, out status).Szrsrob.Rows.Count);
			Assert.NotEqual(VysledekKodType.OK, status.VysledekRobKodType);
		}

		[Fact]
		public void RobCtiAifo2_DruhouSluzbou()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			// RobCtiAifo2 stores the person, and RobCtiAifo2Data adds its own journal row, so
			// szrlrob ends with two rows.
			Assert.NotNull(server.RobCtiAifo2(Aifo).RobOdpoved);
			Assert.Equal("Jana", Radek(rob.RobCtiAifoDataDb(Aifo).Szrsrob)["jmeno"]);
			GSzrsrobDataSet data = server.RobCtiAifo2Data(Aifo, out OdpovedInfoType info, out RobAplikacniStatusType status);
			Assert.Equal("Jana", Radek(data.Szrsrob)["jmeno"]);
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrlrob"));
		}

		[Fact]
		public void EidentitaCtiAifoData_AifoVychoziAgendy()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			// bsi-1 under Agenda resolves to Aifo. Unknown bsi-9 and bsi-2 under another agenda
			// both give Null.
			Assert.Equal(Aifo, (string)server.EidentitaCtiAifoData("bsi-1", out OdpovedInfoType info, out NiaAplikacniStatusType status));
			Assert.True(server.EidentitaCtiAifoData("bsi-9", out info, out status).IsNull);
			Assert.True(server.EidentitaCtiAifoData("bsi-2", out info, out status).IsNull);
		}

		[Fact]
		public void KazdeCteniPridaRadekZurnaluASnimekZustaneJeden()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			// A repeated read keeps one szrsrob snapshot and one journal row per read. Active
			// documents stay at two rather than doubling.
			server.RobCtiAifo(Aifo);
			server.RobCtiAifo(Aifo);
			Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM szrsrob"));
			Assert.Equal(2, rob.ZurnalDotazuRobAifo(Aifo, false).Szrlrob.Rows.Count);
			Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM szrsdok WHERE aktivita = 100"));
		}

		[Fact]
		public void ProtokolJenKdyzGincevnUdalostZna()
		{
			IGRobCtiAifo server = Server<GRobCtiAifo>();
			server.RobCtiAifo(Aifo);
			// No ginlprt row is written until gincevn holds ktg_evn 10500; the next read then logs
			// that value.
			Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM ginlprt"));
			Sql("INSERT INTO gincevn (ktg_evn) VALUES (10500)");
			server.RobCtiAifo(Aifo);
			Assert.Equal(10500L, Scalar("SELECT ktg_evn FROM ginlprt"));
		}

		[Fact]
		public void BezSeznamuUdajuRoleSeNevola()
		{
			// With szrsagr emptied, RobCtiAifo throws GNonFatalException.
			Sql("DELETE FROM szrsagr");
			Assert.Throws<GNonFatalException>(() => Server<GRobCtiAifo>().RobCtiAifo(Aifo));
		}
	}
}
