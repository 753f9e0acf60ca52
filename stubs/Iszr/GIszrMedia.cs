// Stand-in for the register system: its agenda media clients, which give a person's photos and
// signatures from the register data file, encrypted for the certificate that the request carries.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Gives the photos and signatures of the person that the request's MapaAifo names, from the
	/// source asked for. They are in the person's media elements of the register data file, one per
	/// source:
	/// <code>
	/// &lt;osoba aifo="…"&gt;
	///   &lt;media zdroj="EOP|ECD|AISC"&gt;
	///     &lt;foto datumVydani="date"&gt;Base64 bytes&lt;/foto&gt;
	///     &lt;podpis datumVydani="date"&gt;Base64 bytes&lt;/podpis&gt;
	///   &lt;/media&gt;
	/// &lt;/osoba&gt;
	/// </code>
	/// Each medium issued within the request's dates (both ends included) is encrypted as a PKCS#7
	/// enveloped message for the DER certificate in KlicProSifrovani. A person not in the register
	/// gets status Item1. It always answers at once: its callers do not queue it.
	/// </summary>
	public class GIszrAgendaMediaDataCtiAifo : GIszrWsAppLogic
	{
		public AgendaMediaDataCtiAifoResponseType IszrAgendaMediaDataCtiAifo(AgendaMediaDataCtiAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AgendaMediaDataCtiAifoResponseType odpoved = new AgendaMediaDataCtiAifoResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			IszrAgendaMediaDataCtiAifoDataType data = parametry.Zadost.IszrAgendaMediaDataCtiAifoData;
			AisSeMediaCtiAifoDotazDataType dotaz = (AisSeMediaCtiAifoDotazDataType)data.Dotaz.Item;
			GIszrMediaOkno fotky = new GIszrMediaOkno(dotaz.KriteriaProFotky?.DatumOdSpecified == true ? dotaz.KriteriaProFotky.DatumOd : (DateTime?)null,
				dotaz.KriteriaProFotky?.DatumDoSpecified == true ? dotaz.KriteriaProFotky.DatumDo : (DateTime?)null);
			GIszrMediaOkno podpisy = new GIszrMediaOkno(dotaz.KriteriaProPodpis?.DatumOdSpecified == true ? dotaz.KriteriaProPodpis.DatumOd : (DateTime?)null,
				dotaz.KriteriaProPodpis?.DatumDoSpecified == true ? dotaz.KriteriaProPodpis.DatumDo : (DateTime?)null);

			byte[] aifo = parametry.MapaAifo?.Items?.FirstOrDefault()?.GlobalniAifo;
			XElement osoba = Registr().OsobaPodleAifo(aifo);
			string zdroj = data.AgendaZdroj.ToString();
			string popis = "Osoba s AIFO " + (aifo == null ? "" : Convert.ToBase64String(aifo)) + " není v registru.";
			if (osoba != null)
			{
				GIszrPoskytnuti.Zaznamenej("AgendaMediaDataCtiAifo", aifo, zadostInfo, odpoved.OdpovedInfo);
			}

			if (data.AgendaZdroj == AgendaZdrojMediaDataType.AISC)
			{
				AiscMediaCtiAifoDataResponseType aisc = new AiscMediaCtiAifoDataResponseType();
				if (osoba == null)
				{
					aisc.AiscAplikacniStatus = new AiscAplikacniStatusType2
					{
						VysledekAiscKodType = VysledekKodType.Item1,
						VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item1, VysledekPopis = popis } }
					};
				}
				else
				{
					aisc.AiscAplikacniStatus = new AiscAplikacniStatusType2 { VysledekAiscKodType = VysledekKodType.OK };
					aisc.Fotky = GIszrMediaData.Media(osoba, zdroj, "foto", fotky, dotaz.KlicProSifrovani)
						.Select(m => new FotoType { DatumVydani = m.Key.ToString("yyyy-MM-dd"), Fotka = m.Value }).ToArray();
					aisc.Podpisy = GIszrMediaData.Media(osoba, zdroj, "podpis", podpisy, dotaz.KlicProSifrovani)
						.Select(m => new PodpisType { DatumVydani = m.Key.ToString("yyyy-MM-dd"), Podpis = m.Value }).ToArray();
				}
				odpoved.AiscOdpoved = new AgendaMediaDataCtiAifoResponseTypeAiscOdpoved { AiscOdpoved = new AiscMediaOdpovedType { AiscMediaCtiAifoDataResponse = aisc } };
				return odpoved;
			}

			AisMediaOdpovedV1Type v1 = osoba == null
				? GIszrMediaData.Nenalezeno(VysledekKodType.Item1, popis)
				: GIszrMediaData.Nalezeno(osoba, zdroj, fotky, podpisy, dotaz.KlicProSifrovani, null);
			if (data.AgendaZdroj == AgendaZdrojMediaDataType.EOP)
			{
				odpoved.EopOdpoved = new AgendaMediaOdpovedType { Item = new AisMediaDataResponseType2 { EopOdpovedV1 = v1 } };
			}
			else
			{
				odpoved.EcdOdpoved = new AgendaMediaOdpovedType { Item = new AisMediaDataResponseType { EcdOdpovedV1 = v1 } };
			}
			return odpoved;
		}
	}

	/// <summary>
	/// Finds the person by one of the five search forms (as GIszrEopCtiPodleUdaju does; a document
	/// is an identity card eop/op or a travel document doklad druh="P") among all persons and gives
	/// its photos and signatures from the source asked for, as GIszrAgendaMediaDataCtiAifo does.
	/// No match: status Item1; more than one: Item2. The person found is local AIFO 1 of the
	/// answer's MapaAifo.
	/// </summary>
	public class GIszrAgendaMediaDataCtiPodleUdaju : GIszrWsAppLogic
	{
		public AgendaMediaDataCtiPodleUdajuResponseType IszrAgendaMediaDataCtiPodleUdaju(AgendaMediaDataCtiPodleUdajuType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AgendaMediaDataCtiPodleUdajuResponseType odpoved = new AgendaMediaDataCtiPodleUdajuResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			IszrAgendaMediaDataCtiPodleUdajuDataType data = parametry.Zadost.IszrAgendaMediaCtiPodleUdajuData;
			IszrAisSeMediaCtiPodleUdajuDotazDataType dotaz = (IszrAisSeMediaCtiPodleUdajuDotazDataType)data.Dotaz.Item;
			GIszrMediaOkno fotky = new GIszrMediaOkno(Den(dotaz.KriteriaProFotky?.DatumOdSpecified, dotaz.KriteriaProFotky?.DatumOd),
				Den(dotaz.KriteriaProFotky?.DatumDoSpecified, dotaz.KriteriaProFotky?.DatumDo));
			GIszrMediaOkno podpisy = new GIszrMediaOkno(Den(dotaz.KriteriaProPodpis?.DatumOdSpecified, dotaz.KriteriaProPodpis?.DatumOd),
				Den(dotaz.KriteriaProPodpis?.DatumDoSpecified, dotaz.KriteriaProPodpis?.DatumDo));

			List<XElement> nalezene = Najdi(Registr().Osoby, dotaz.Item);
			AisMediaOdpovedV1Type v1;
			if (nalezene.Count == 1)
			{
				odpoved.MapaAifo = GIszrHledaniOsoby.Mapa(nalezene[0]);
				v1 = GIszrMediaData.Nalezeno(nalezene[0], data.AgendaZdroj.ToString(), fotky, podpisy, dotaz.KlicProSifrovani, odpoved.MapaAifo.Items[0].LokalniAifo);
				GIszrPoskytnuti.Zaznamenej("AgendaMediaDataCtiPodleUdaju", GIszrRegistr.Aifo(nalezene[0]), zadostInfo, odpoved.OdpovedInfo);
			}
			else
			{
				v1 = GIszrMediaData.Nenalezeno(nalezene.Count == 0 ? VysledekKodType.Item1 : VysledekKodType.Item2, GIszrHledaniOsoby.Popis(nalezene.Count));
			}
			if (data.AgendaZdroj == AgendaZdrojMediaDataType1.EOP)
			{
				odpoved.EopOdpoved = new AgendaMediaOdpovedType { Item = new AisMediaDataResponseType3 { EopOdpovedV1 = v1 } };
			}
			else
			{
				odpoved.EcdOdpoved = new AgendaMediaOdpovedType { Item = new AisMediaDataResponseType1 { EcdOdpovedV1 = v1 } };
			}
			return odpoved;
		}

		private static DateTime? Den(bool? zadano, Telvovio.General.GDate den)
		{
			return zadano == true && !ReferenceEquals(den, null) && !den.IsNull ? den.Value : (DateTime?)null;
		}

		private static List<XElement> Najdi(IEnumerable<XElement> osoby, object dotaz)
		{
			switch (dotaz)
			{
				case IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz1JmPrijRC d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.RodneCislo(o, d.RodneCislo));
				case IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz2JmPrijDatNar d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.DatumNarozeni(o, d.DatumNarozeni.Value));
				case IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz3JmPrijDatNarMN d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.DatumNarozeni(o, d.DatumNarozeni.Value) && GIszrHledaniOsoby.MistoNarozeni(o, d.MistoNarozeni?.Item));
				case IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz4JmPrijDatNarTP d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.DatumNarozeni(o, d.DatumNarozeni.Value) && GIszrHledaniOsoby.TrvalyPobyt(o, d.TrvalyPobyt.Value));
				case IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz5JmPrijDoklad d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => d.Item is OpDokladType op ? GIszrHledaniOsoby.Op(o, op.Cislo, op.Serie)
						: d.Item is CdDokladType cd && GIszrHledaniOsoby.Cd(o, cd.Cislo));
				default:
					return new List<XElement>();
			}
		}
	}

	/// <summary>The dates of issue asked for; an open end does not limit.</summary>
	internal sealed class GIszrMediaOkno
	{
		private readonly DateTime? m_od;
		private readonly DateTime? m_do;

		internal GIszrMediaOkno(DateTime? od, DateTime? @do)
		{
			m_od = od;
			m_do = @do;
		}

		internal bool Obsahuje(DateTime den)
		{
			return (!m_od.HasValue || den.Date >= m_od.Value.Date) && (!m_do.HasValue || den.Date <= m_do.Value.Date);
		}
	}

	/// <summary>The media answers built from the register data.</summary>
	internal static class GIszrMediaData
	{
		internal static AisMediaOdpovedV1Type Nenalezeno(VysledekKodType kod, string popis)
		{
			return new AisMediaOdpovedV1Type { AisAplikacniStatus = GIszrEopData.AisStatus(kod, popis) };
		}

		internal static AisMediaOdpovedV1Type Nalezeno(XElement osoba, string zdroj, GIszrMediaOkno fotky, GIszrMediaOkno podpisy, byte[] klic, LokalniAifoType lokalni)
		{
			return new AisMediaOdpovedV1Type
			{
				AisAplikacniStatus = new AisAplikacniStatusType1 { VysledekAisKod = VysledekKodType.OK },
				Fotky = Media(osoba, zdroj, "foto", fotky, klic).Select(m => new FotoType1 { DatumVydani = m.Key, Fotka = m.Value }).ToArray(),
				Podpisy = Media(osoba, zdroj, "podpis", podpisy, klic).Select(m => new PodpisType1 { DatumVydani = m.Key, Podpis = m.Value }).ToArray(),
				Aifo = lokalni
			};
		}

		/// <summary>The person's media of this kind (foto, podpis) from the source, issued within the dates: date of issue and encrypted bytes.</summary>
		internal static List<KeyValuePair<DateTime, byte[]>> Media(XElement osoba, string zdroj, string druh, GIszrMediaOkno okno, byte[] klic)
		{
			return osoba.Elements("media").Where(m => GIszrRegistr.Text(m, "zdroj") == zdroj).Elements(druh)
				.Select(e => new KeyValuePair<DateTime, byte[]>(GIszrRegistr.Datum(e, "datumVydani").Value, Convert.FromBase64String(GIszrRegistr.Text(e))))
				.Where(m => okno.Obsahuje(m.Key))
				.Select(m => new KeyValuePair<DateTime, byte[]>(m.Key, Zasifruj(m.Value, klic)))
				.ToList();
		}

		/// <summary>The bytes as a PKCS#7 enveloped message for the key of the DER certificate.</summary>
		private static byte[] Zasifruj(byte[] data, byte[] certifikat)
		{
			using (X509Certificate2 prijemce = X509CertificateLoader.LoadCertificate(certifikat))
			{
				EnvelopedCms obalka = new EnvelopedCms(new ContentInfo(data));
				obalka.Encrypt(new CmsRecipient(prijemce));
				return obalka.Encode();
			}
		}
	}
}
