// Identity cards (AIS EOP) and agenda media, called through their IG* interfaces as the host calls
// them, against a register file that the test writes and a self-signed certificate that the test
// puts into the CurrentUser/My store and removes after.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;
using Telvovio.SzrRob.Server;
using Xunit;

namespace Telvovio.SzrRob.Tests
{
	/// <summary>
	/// IDisposable is listed again, so the interface maps to this class's public Dispose; xUnit
	/// then calls it after each test, which removes the certificate.
	/// </summary>
	public class EopMediaTests : SzrRobTest, IDisposable
	{
		private const string Aifo = "QWlmb0phbmFEdm9yYWtvdmEx";
		/// <summary>
		/// An AIFO of no record in the file.
		/// </summary>
		private const string Neznamy = "TmV6bmFteUFpZm9OZXpuYW15";
		/// <summary>
		/// The bytes differ for every source and kind, so a test can tell which source a photo or
		/// signature came from.
		/// </summary>
		private static readonly byte[] Foto = { 1, 2, 3, 4 }, Podpis = { 5, 6, 7 }, FotoEcd = { 8, 9, 10 }, PodpisAisc = { 11, 12, 13 };
		/// <summary>
		/// Carries a private key and is in the store for the time of one test; the media calls find
		/// it by thumbprint.
		/// </summary>
		private readonly X509Certificate2 certifikat;

		public EopMediaTests()
		{
			// The person has a valid card and a lost one that became invalid, and media from three
			// sources with different issue dates. A second person has the same birth date and an
			// empty eop element.
			Registr("<osoba aifo='" + Aifo + "'><jmeno>Jana</jmeno><prijmeni>Dvořáková</prijmeni><datumNarozeni>1985-03-14</datumNarozeni>" +
				"<mistoNarozeni kod='582786' obec='true'/><adresaPobytu kod='21771740'/><doklad druh='P' cislo='45123789'/>" +
				"<eop rodneCislo='855314/1234'><adresa obec='Brno' cisloDomu='12' psc='60200' pobytOd='2010-05-01'/>" +
				"<op cislo='204815162' serie='AB' urad='MMB' datumVydani='2021-09-01' datumPlatnosti='2031-09-01'/>" +
				"<op cislo='113355779' datumVydani='2011-01-01' neplatny='Ztracene' datumNeplatnosti='2019-04-02' stavKod='Z'/></eop>" +
				"<media zdroj='EOP'><foto datumVydani='2021-09-01'>" + Convert.ToBase64String(Foto) + "</foto><podpis datumVydani='2021-09-01'>" + Convert.ToBase64String(Podpis) + "</podpis></media>" +
				"<media zdroj='ECD'><foto datumVydani='2015-02-03'>" + Convert.ToBase64String(FotoEcd) + "</foto></media>" +
				"<media zdroj='AISC'><podpis datumVydani='2016-01-01'>" + Convert.ToBase64String(PodpisAisc) + "</podpis></media></osoba>" +
				"<osoba aifo='UGV0clN2b2JvZGFBaWZvMQ=='><jmeno>Petr</jmeno><prijmeni>Svoboda</prijmeni><datumNarozeni>1985-03-14</datumNarozeni><eop/></osoba>");
			// A self-signed RSA certificate valid from yesterday to tomorrow; it is exported to
			// PFX and loaded again with PersistKeySet, so that the copy placed in the store keeps
			// its private key. The temporary certificate and the RSA key are disposed.
			using (RSA rsa = RSA.Create(2048))
			using (X509Certificate2 docasny = new CertificateRequest("CN=EopMediaTests", rsa, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1)
				.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1)))
				certifikat = X509CertificateLoader.LoadPkcs12(docasny.Export(X509ContentType.Pfx), null, X509KeyStorageFlags.PersistKeySet | X509KeyStorageFlags.Exportable);
			using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				store.Open(OpenFlags.ReadWrite);
				store.Add(certifikat);
			}
		}

		/// <summary>
		/// The certificate is removed before the base class is disposed.
		/// </summary>
		public new void Dispose()
		{
			using (X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
			{
				store.Open(OpenFlags.ReadWrite);
				store.Remove(certifikat);
			}
			base.Dispose();
		}

		[Fact]
		public void AisEopCtiAifo_PrukazyPlatneANeplatne()
		{
			IGAisEopCtiAifo server = Server<GAisEopCtiAifo>();
			EopCtiAifoResponseType odpoved = server.AisEopCtiAifo(Aifo);
			// Both cards come back, the lost one too.
			Assert.Equal(2, odpoved.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz.Length);
			Assert.Equal("OK OK", ((IGSzrCommon)server).ErrInfoTxt);

			List<EopDto> prukazy = server.AisEopCtiAifoData(Aifo, out OdpovedInfoType info, out AisAplikacniStatusType1 status);
			// The valid card comes first, then the invalid one.
			Assert.Equal(new[] { platnostOP.OPplatne, platnostOP.OPneplatne }, prukazy.Select(p => p.platnostOP));
			Assert.Equal("MMB", (string)prukazy[0].uradNazev);
			// The residence start date is taken from the eop address.
			Assert.Equal(new DateTime(2010, 5, 1), prukazy[0].adresa.pobytOd.Value);
			// The invalid card carries the reason and date from the neplatny and datumNeplatnosti
			// attributes.
			Assert.Equal("Ztracene", (string)prukazy[1].detailNeplatnyOP.duvodNeplatnosti);
			Assert.Equal(new DateTime(2019, 4, 2), prukazy[1].detailNeplatnyOP.datumNeplatnosti.Value);
			// An unknown AIFO gives an empty list and Item1.
			Assert.Empty(server.AisEopCtiAifoData(Neznamy, out info, out status));
			Assert.Equal(VysledekKodType.Item1, status.VysledekAisKod);
		}

		[Fact]
		public void AisEopCtiPodleUdaju_KazdyZpusobHledaniNajdePrukazy()
		{
			IGAisEopCtiPodleUdaju server = Server<GAisEopCtiPodleUdaju>();
			// The surname is in upper case and the birth number has no slash, but both still match
			// the file.
			Func<TypHledaniOP, AisEopParametryHledaniDto> dto = typ => new AisEopParametryHledaniDto
			{
				typHledaniOP = typ, jmeno = "Jana", prijmeni = "DVOŘÁKOVÁ", rodneCislo = "8553141234", datumNarozeni = new DateTime(1985, 3, 14),
				mistoNarozCr = new MistoCrType { Value = 582786 }, trvalyPobyt = 21771740, OPCislo = "113355779"
			};
			// Every search type finds the same two cards, the current one first, with the same
			// inputs.
			foreach (TypHledaniOP typ in Enum.GetValues(typeof(TypHledaniOP)))
			{
				List<EopDto> prukazy = server.AisEopCtiPodleUdajuData(dto(typ), out OdpovedInfoType info, out AisAplikacniStatusType1 status);
				Assert.Equal(VysledekKodType.OK, status.VysledekAisKod);
				Assert.Equal(new[] { "204815162", "113355779" }, prukazy.Select(p => (string)p.opCislo));
				Assert.All(prukazy, p => Assert.Equal(Aifo, (string)p.aifo));
			}
			// The plain call maps the found card holder in MapaAifo.
			EopCtiPodleUdajuResponseType odpoved = server.AisEopCtiPodleUdaju(dto(TypHledaniOP.HledatPodleJmenDatInt));
			Assert.Equal(Aifo, Convert.ToBase64String(odpoved.MapaAifo.Items[0].GlobalniAifo));

			AisEopParametryHledaniDto bezPrijmeni = dto(TypHledaniOP.HledatPodleJmenDatInt);
			bezPrijmeni.prijmeni = "";
			// Searching by names and dates with an empty surname fails with 34200062.
			Assert.Equal(34200062, Assert.ThrowsAny<GException>(() => server.AisEopCtiPodleUdaju(bezPrijmeni)).ErrCode);
		}

		[Fact]
		public void AgendaMediaDataCtiAifo_DesifrovanaMediaKazdehoZdroje()
		{
			IGAgendaMediaDataCtiAifo server = Server<GAgendaMediaDataCtiAifo>();
			AgendaMediaDataCtiAifoResponseType odpoved = server.AgendaMediaDataCtiAifo(Aifo, AgendaZdrojMediaDataType.EOP, certifikat.Thumbprint);
			// The plain response holds the photo in another form than the stored bytes; the data
			// call below gives the raw bytes back.
			Assert.NotEqual(Foto, ((AisMediaDataResponseType2)odpoved.EopOdpoved.Item).EopOdpovedV1.Fotky[0].Fotka);
			Assert.Equal("OK OK", ((IGSzrCommon)server).ErrInfoTxt);

			// The thumbprint in lower case still finds the certificate.
			List<MediaDataDto> media = server.AgendaMediaDataCtiAifoData(Aifo, AgendaZdrojMediaDataType.EOP, certifikat.Thumbprint.ToLowerInvariant(),
				out OdpovedInfoType info, out AisAplikacniStatusType1 status, out AiscAplikacniStatusType2 aiscStatus);
			// The photo comes before the signature.
			Assert.Equal(new[] { MediaType.FOTOGRAFIE, MediaType.PODPIS }, media.Select(m => m.typMedia));
			Assert.Equal(Foto, media[0].foto);
			Assert.Equal(Podpis, media[1].podpis);
			// ECD gives only a photo and AISC only a signature, each from its own media element.
			Assert.Equal(FotoEcd, Assert.Single(server.AgendaMediaDataCtiAifoData(Aifo, AgendaZdrojMediaDataType.ECD, certifikat.Thumbprint, out info, out status, out aiscStatus)).foto);
			Assert.Equal(PodpisAisc, Assert.Single(server.AgendaMediaDataCtiAifoData(Aifo, AgendaZdrojMediaDataType.AISC, certifikat.Thumbprint, out info, out status, out aiscStatus)).podpis);
			// The AISC status is OK after the AISC read.
			Assert.Equal(VysledekKodType.OK, aiscStatus.VysledekAiscKodType);
			// The EOP media were issued in 2021-09; with the date 2022-01-01 nothing is returned.
			Assert.Empty(server.AgendaMediaDataCtiAifoData(Aifo, AgendaZdrojMediaDataType.EOP, certifikat.Thumbprint, out info, out status, out aiscStatus, new DateTime(2022, 1, 1)));

			// A thumbprint of no certificate in the store fails with 34200056.
			GException chyba = Assert.ThrowsAny<GException>(() => server.AgendaMediaDataCtiAifo(Aifo, AgendaZdrojMediaDataType.EOP, new string('0', 40)));
			Assert.Equal(34200056, chyba.ErrCode);
		}

		[Fact]
		public void AgendaMediaDataCtiPodleUdaju_KazdyZpusobHledaniNajdeMedia()
		{
			IGAgendaMediaDataCtiPodleUdaju server = Server<GAgendaMediaDataCtiPodleUdaju>();
			Func<TypHledaniMedia, AgendaMediaParametryHledaniDto> dto = typ => new AgendaMediaParametryHledaniDto
			{
				typHledani = typ, jmeno = "Jana", prijmeni = "Dvořáková", rodneCislo = "855314/1234", datumNarozeni = new DateTime(1985, 3, 14),
				mistoNarozCr = new MistoCrType { Value = 582786, obecSpecified = true }, trvalyPobyt = 21771740, cd = new CdDokladType { Cislo = "45123789" }
			};
			// Every media search type finds the EOP photo and signature of the same person.
			foreach (TypHledaniMedia typ in Enum.GetValues(typeof(TypHledaniMedia)))
			{
				List<MediaDataDto> media = server.AgendaMediaDataCtiPodleUdajuData(AgendaZdrojMediaDataType1.EOP, out OdpovedInfoType info, out AisAplikacniStatusType1 status, dto(typ), certifikat.Thumbprint);
				Assert.Equal(new[] { MediaType.FOTOGRAFIE, MediaType.PODPIS }, media.Select(m => m.typMedia));
				Assert.Equal(Foto, media[0].foto);
				Assert.Equal(Podpis, media[1].podpis);
				Assert.All(media, m => Assert.Equal(Aifo, (string)m.aifo));
			}
			// The Iszr variant returns the response itself; ECD holds one photo.
			AgendaMediaDataCtiPodleUdajuResponseType odpoved = server.AgendaMediaDataCtiPodleUdajuIszr(AgendaZdrojMediaDataType1.ECD, dto(TypHledaniMedia.JmPrijDatNar), certifikat.Thumbprint);
			Assert.Single(((AisMediaDataResponseType1)odpoved.EcdOdpoved.Item).EcdOdpovedV1.Fotky);
			server.AgendaMediaDataCtiPodleUdaju(AgendaZdrojMediaDataType1.ECD, dto(TypHledaniMedia.JmPrijDatNar), certifikat.Thumbprint);
			Assert.Equal("OK OK", ((IGSzrCommon)server).ErrInfoTxt);

			AgendaMediaParametryHledaniDto bezPrijmeni = dto(TypHledaniMedia.JmPrijRc);
			bezPrijmeni.prijmeni = null;
			// A null surname for the search by names and birth number fails with 34200046.
			Assert.Equal(34200046, Assert.ThrowsAny<GException>(() => server.AgendaMediaDataCtiPodleUdaju(AgendaZdrojMediaDataType1.EOP, bezPrijmeni, certifikat.Thumbprint)).ErrCode);
			// A string that is not a thumbprint gives the same 34200056 as an unknown one.
			Assert.Equal(34200056, Assert.ThrowsAny<GException>(() => server.AgendaMediaDataCtiPodleUdajuIszr(AgendaZdrojMediaDataType1.EOP, dto(TypHledaniMedia.JmPrijRc), "ABCD")).ErrCode);
		}
	}
}
