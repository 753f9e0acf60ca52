// Stand-in for the register system: its ISEO clients (read by AIFO, search by personal data,
// identification), which answer from the iseo part of the persons in the register data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>Reads the ISEO record of the person of the map's (first) AIFO.</summary>
	public class GIszrAiseoCtiAifo : GIszrWsAppLogic
	{
		public AiseoCtiAifoResponseType IszrAiseoCtiAifo(AiseoCtiAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiseoCtiAifoResponseType odpoved = new AiseoCtiAifoResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			MapaAifoType mapa;
			odpoved.AiseoOdpoved = new AiseoCtiAifoResponseTypeAiseoOdpoved
			{
				AiseoCtiAifoDataResponse = GIszrAiseoData.CtiAifo(Registr(), parametry.MapaAifo, false, odpoved.OdpovedInfo, out mapa)
			};
			odpoved.MapaAifo = mapa;
			return Odpovez(odpoved);
		}
	}

	/// <summary>Reads the ISEO record by AIFO through the second service, with the parents when asked.</summary>
	public class GIszrAiseoCtiAifo2 : GIszrWsAppLogic
	{
		public AiseoCtiAifo2ResponseType IszrAiseoCtiAifo2(AiseoCtiAifo2Type parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiseoCtiAifo2ResponseType odpoved = new AiseoCtiAifo2ResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			AiseoCtiAifo2TypeZadostAiseoCtiAifo2Data data = parametry.Zadost?.AiseoCtiAifo2Data;
			bool vazane = data != null && data.vazaneOsobyCtiSpecified && data.vazaneOsobyCti;
			MapaAifoType mapa;
			odpoved.AiseoOdpoved = new AiseoCtiAifo2ResponseTypeAiseoOdpoved
			{
				AiseoCtiAifo2DataResponse = GIszrAiseoData.CtiAifo(Registr(), parametry.MapaAifo, vazane, odpoved.OdpovedInfo, out mapa)
			};
			odpoved.MapaAifo = mapa;
			return Odpovez(odpoved);
		}
	}

	/// <summary>
	/// Searches the ISEO register by one of the five parameter sets: every person whose record
	/// fits goes into the answer's map, the first one also into Osoba.
	/// </summary>
	public class GIszrAiseoCtiPodleUdaju2 : GIszrWsAppLogic
	{
		public AiseoCtiPodleUdaju2ResponseType1 IszrAiseoCtiPodleUdaju2(AiseoCtiPodleUdaju2Type parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiseoCtiPodleUdaju2ResponseType1 odpoved = new AiseoCtiPodleUdaju2ResponseType1 { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			object kriteria = parametry.Zadost?.AiseoCtiPodleUdaju2Data?.Item;
			if (kriteria == null)
			{
				odpoved.OdpovedInfo.Status = new StatusType
				{
					VysledekKod = VysledekKodType.ISZR_STATUS_CHYBA,
					VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item1, VysledekPopis = "Žádost nemá parametry hledání." } }
				};
				return Odpovez(odpoved);
			}
			odpoved.OdpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			XElement[] nalezene = GIszrAiseoData.Hledej(Registr(), o => GIszrAiseoData.Shoda(o, kriteria));
			AiseoCtiPodleUdaju2DataResponseType data = new AiseoCtiPodleUdaju2DataResponseType();
			if (nalezene.Length == 0)
			{
				data.AiseoAplikacniStatus = GIszrAiseoData.Status(VysledekKodType.Item1, VysledekSubKodAiseoType.Item1, "Registr ISEO nemá osobu s danými údaji.");
			}
			else
			{
				odpoved.MapaAifo = GIszrAiseoData.Mapa(nalezene);
				data.Osoba = new AiseoOsobaType { Aifo = odpoved.MapaAifo.Items[0].LokalniAifo, OsobaEO = GIszrAiseoData.Osoba(nalezene[0].Element("iseo"), null) };
				data.AiseoAplikacniStatus = new AiseoAplikacniStatusType { VysledekAiseoKodType = VysledekKodType.OK };
			}
			odpoved.AiseoOdpoved = new AiseoCtiPodleUdaju2ResponseTypeAiseoOdpoved { AiseoCtiPodleUdaju2DataResponse = data };
			return Odpovez(odpoved);
		}
	}

	/// <summary>Identifies one person by birth number, names and birth date (values not given are not compared).</summary>
	public class GIszrAiseoZtotozneni : GIszrWsAppLogic
	{
		public AiseoZtotozneniResponseType IszrAiseoZtotozneni(AiseoZtotozneniType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiseoZtotozneniResponseType odpoved = new AiseoZtotozneniResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			odpoved.OdpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			AiseoZtotozneniTypeZadostAiseoZtotozneniData z = parametry.Zadost?.AiseoZtotozneniData ?? new AiseoZtotozneniTypeZadostAiseoZtotozneniData();
			XElement[] nalezene = GIszrAiseoData.Hledej(Registr(), o => GIszrAiseoData.Shoda(o, z.RC, z.Jmeno, z.Prijmeni, null, z.DatumNarozeniSpecified ? z.DatumNarozeni : (DateTime?)null));
			AiseoZtotozneniDataResponseType data = new AiseoZtotozneniDataResponseType();
			if (nalezene.Length == 1)
			{
				odpoved.MapaAifo = GIszrAiseoData.Mapa(nalezene);
				data.AiseoAplikacniStatus = new AiseoAplikacniStatusType { VysledekAiseoKodType = VysledekKodType.OK };
			}
			else
			{
				data.AiseoAplikacniStatus = nalezene.Length == 0
					? GIszrAiseoData.Status(VysledekKodType.Item1, VysledekSubKodAiseoType.Item1, "Osobu nelze ztotožnit: registr ISEO ji nemá.")
					: GIszrAiseoData.Status(VysledekKodType.Item2, VysledekSubKodAiseoType.Item2, "Osobu nelze ztotožnit: údajům odpovídá více osob.");
			}
			odpoved.AiseoOdpoved = new AiseoZtotozneniResponseTypeAiseoOdpoved { AiseoZtotozneniDataResponse = data };
			return Odpovez(odpoved);
		}
	}

	/// <summary>
	/// The ISEO answers built from the register data. A person is in the ISEO register when its
	/// osoba element has an iseo child:
	/// <code>
	/// &lt;iseo&gt;
	///   &lt;rodneCislo/&gt; &lt;jmeno/&gt; &lt;prijmeni/&gt; &lt;rodnePrijmeni/&gt; &lt;datumNarozeni/&gt; (xs:date) &lt;pohlavi/&gt; …
	///   &lt;adresaPob obecKod="…" obecTxt="…" …/&gt;       current address (type 10)
	///   &lt;adresaPuv …/&gt; (any number)                 original addresses (type 40)
	///   &lt;mistoNarozeni mnObecKod="…" …/&gt; &lt;mistoUmrti muObecKod="…" …/&gt;
	///   &lt;adresaDatumy/&gt; &lt;zpusobilost/&gt; &lt;opatrovnik/&gt; &lt;datumy/&gt; (attributes)
	///   &lt;matka aifo="Base64" jmeno="…" prijmeni="…" datumNarozeni="…"&gt;&lt;adresa …/&gt;&lt;/matka&gt;
	///   &lt;otec …/&gt;                                    (aifo left out: a parent without AIFO)
	/// &lt;/iseo&gt;
	/// </code>
	/// Each value of a message type is read from the attribute, or else the child element, named
	/// like its member in camelCase (RodneCislo: rodneCislo, PSC: psc, MNObecKodCSU: mnObecKodCSU).
	/// </summary>
	internal static class GIszrAiseoData
	{
		/// <summary>
		/// The ISEO answer for the map's first AIFO: the person with status OK, or status Item1 when
		/// the register has no ISEO record of it. With vazane, the parents come too and those with
		/// an AIFO get the next local ids in the answer's map.
		/// </summary>
		internal static AiseoCtiAifoDataResponseType CtiAifo(GIszrRegistr registr, MapaAifoType mapaZadosti, bool vazane, OdpovedInfoType odpovedInfo, out MapaAifoType mapa)
		{
			odpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			List<PrevodAifoType> polozky = mapaZadosti?.Items?.Where(p => p != null).ToList() ?? new List<PrevodAifoType>();
			PrevodAifoType prevod = polozky.FirstOrDefault();
			XElement iseo = prevod == null ? null : registr.OsobaPodleAifo(prevod.GlobalniAifo)?.Element("iseo");
			mapa = mapaZadosti;
			if (iseo == null)
			{
				return new AiseoCtiAifoDataResponseType
				{
					AiseoAplikacniStatus = Status(VysledekKodType.Item1, VysledekSubKodAiseoType.Item1, prevod == null || prevod.GlobalniAifo == null
						? "Žádost nemapuje žádné AIFO."
						: "Osoba s AIFO " + Convert.ToBase64String(prevod.GlobalniAifo) + " není v registru ISEO.")
				};
			}
			AiseoCtiAifoDataResponseType data = new AiseoCtiAifoDataResponseType
			{
				AiseoAplikacniStatus = new AiseoAplikacniStatusType { VysledekAiseoKodType = VysledekKodType.OK },
				Osoba = new AiseoOsobaType { Aifo = prevod.LokalniAifo, OsobaEO = Osoba(iseo, vazane ? polozky : null) }
			};
			mapa = new MapaAifoType { Items = polozky.ToArray() };
			return data;
		}

		/// <summary>The persons of the ISEO register whose record fits.</summary>
		internal static XElement[] Hledej(GIszrRegistr registr, Func<OsobaEOType, bool> shoda)
		{
			return registr.Osoby.Where(o => o.Element("iseo") != null && shoda(Osoba(o.Element("iseo"), null))).ToArray();
		}

		/// <summary>A map of the persons' AIFOs under local ids 1, 2, …</summary>
		internal static MapaAifoType Mapa(XElement[] osoby)
		{
			return new MapaAifoType
			{
				Items = osoby.Select((o, i) => new PrevodAifoType { LokalniAifo = new LokalniAifoType { Value = i + 1 }, GlobalniAifo = GIszrRegistr.Aifo(o) }).ToArray()
			};
		}

		internal static AiseoAplikacniStatusType Status(VysledekKodType kod, VysledekSubKodAiseoType subKod, string popis)
		{
			return new AiseoAplikacniStatusType
			{
				VysledekAiseoKodType = kod,
				VysledekDetail = new[] { new VysledekDetailAiseoType { VysledekSubKod = subKod, VysledekPopis = popis } }
			};
		}

		/// <summary>Whether the record fits the search's parameter set.</summary>
		internal static bool Shoda(OsobaEOType o, object kriteria)
		{
			switch (kriteria)
			{
				case AiseoCtiPodleUdaju2DataTypeParametr1RCJmPrij p: return Shoda(o, p.RodneCislo, p.Jmeno, p.Prijmeni, null, null);
				case AiseoCtiPodleUdaju2DataTypeParametr5RCJmRodPrij p: return Shoda(o, p.RodneCislo, p.Jmeno, null, p.RodnePrijmeni, null);
				case AiseoCtiPodleUdaju2DataTypeParametr9JmPrijDatNar p: return Shoda(o, null, p.Jmeno, p.Prijmeni, null, p.DatumNarozeni);
				case AiseoCtiPodleUdaju2DataTypeParametr10JmRodPrijDatNar p: return Shoda(o, null, p.Jmeno, null, p.RodnePrijmeni, p.DatumNarozeni);
				case AiseoCtiPodleUdaju2DataTypeParametr12RCJmPrijDatNar p: return Shoda(o, p.RodneCislo, p.Jmeno, p.Prijmeni, null, p.DatumNarozeni);
				default: return false;
			}
		}

		/// <summary>Whether the record has the values given; a value not given (null or empty) is not compared.</summary>
		internal static bool Shoda(OsobaEOType o, string rc, string jmeno, string prijmeni, string rodnePrijmeni, DateTime? datumNarozeni)
		{
			return GIszrRegistr.Shoduje(rc, o.RodneCislo) && GIszrRegistr.Shoduje(jmeno, o.Jmeno) && GIszrRegistr.Shoduje(prijmeni, o.Prijmeni) && GIszrRegistr.Shoduje(rodnePrijmeni, o.RodnePrijmeni)
				&& (!datumNarozeni.HasValue || (o.DatumNarozeniSpecified && o.DatumNarozeni.Date == datumNarozeni.Value.Date));
		}

		/// <summary>The ISEO record from the iseo element; the parents only when a map to extend is given.</summary>
		internal static OsobaEOType Osoba(XElement iseo, List<PrevodAifoType> mapa)
		{
			OsobaEOType osoba = Napln<OsobaEOType>(iseo);
			osoba.AdresaDatumy = Skupina<AdresaDatumyEOType>(iseo, "adresaDatumy");
			osoba.Zpusobilost = Skupina<ZpusobilostEOType>(iseo, "zpusobilost");
			osoba.Opatrovnik = Skupina<OpatrovnikEOType>(iseo, "opatrovnik");
			osoba.Datumy = Skupina<DatumyEOType>(iseo, "datumy");
			osoba.AdresaPob = Skupina<AdresaEOType>(iseo, "adresaPob");
			osoba.MistoNarozeni = Skupina<MistoNarEOType>(iseo, "mistoNarozeni");
			osoba.MistoUmrti = Skupina<MistoUmrEOType>(iseo, "mistoUmrti");
			if (iseo.Elements("adresaPuv").Any())
			{
				osoba.AdresaPuv = iseo.Elements("adresaPuv").Select(Napln<AdresaEOType>).ToArray();
			}
			if (mapa != null && (iseo.Element("matka") != null || iseo.Element("otec") != null))
			{
				osoba.Rodice = new RodiceEOType { Matka = Rodic(iseo.Element("matka"), mapa), Otec = Rodic(iseo.Element("otec"), mapa) };
			}
			return osoba;
		}

		private static RodicEOType Rodic(XElement e, List<PrevodAifoType> mapa)
		{
			if (e == null)
			{
				return null;
			}
			RodicEOType rodic = Napln<RodicEOType>(e);
			rodic.Adresa = Skupina<AdresaEOType>(e, "adresa");
			if (e.Attribute("aifo") != null)
			{
				rodic.Aifo = new LokalniAifoType { Value = mapa.Count == 0 ? 1 : mapa.Max(p => p.LokalniAifo.Value) + 1 };
				mapa.Add(new PrevodAifoType { LokalniAifo = rodic.Aifo, GlobalniAifo = GIszrRegistr.Aifo(e) });
			}
			return rodic;
		}

		private static T Skupina<T>(XElement rodic, string nazev) where T : new()
		{
			XElement e = rodic.Element(nazev);
			return e == null ? default(T) : Napln<T>(e);
		}

		/// <summary>The text and date members of T from the element (dates also set their …Specified member).</summary>
		private static T Napln<T>(XElement e) where T : new()
		{
			T cil = new T();
			foreach (PropertyInfo p in typeof(T).GetProperties())
			{
				string nazev = Nazev(p.Name);
				if (p.PropertyType == typeof(string))
				{
					p.SetValue(cil, GIszrRegistr.Text(e, nazev) ?? GIszrRegistr.Text(e.Element(nazev)));
				}
				else if (p.PropertyType == typeof(DateTime))
				{
					DateTime? datum = GIszrRegistr.Datum(e, nazev) ?? GIszrRegistr.Datum(e.Element(nazev));
					if (datum.HasValue)
					{
						p.SetValue(cil, datum.Value);
						typeof(T).GetProperty(p.Name + "Specified")?.SetValue(cil, true);
					}
				}
			}
			return cil;
		}

		/// <summary>The member's name in camelCase: its leading capitals in lower case, but the one that starts the next word.</summary>
		private static string Nazev(string clen)
		{
			int n = 0;
			while (n < clen.Length && char.IsUpper(clen[n]))
			{
				n++;
			}
			if (n > 1 && n < clen.Length)
			{
				n--;
			}
			return clen.Substring(0, n).ToLowerInvariant() + clen.Substring(n);
		}
	}
}
