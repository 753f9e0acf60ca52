// Stand-in for the register system: its AISC clients, which read a foreigner by AIFO and search
// foreigners by personal data in the AISC part of the register data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

using static Telvovio.Iszr.Server.GIszrRegistr;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Reads a foreigner by AIFO through the first service. A person is in AISC when its osoba
	/// element has an aisc child, which holds the foreigner's data (dates as xs:date; every element
	/// may carry stav and zmenaCas as in GIszrRegistr):
	/// <code>
	/// &lt;osoba aifo="Base64"&gt;&lt;aisc&gt;
	///   &lt;jmeno&gt;John&lt;/jmeno&gt; &lt;prijmeni&gt;Smith&lt;/prijmeni&gt; &lt;rodnePrijmeni/&gt; &lt;ostatniJmena/&gt;
	///   &lt;rodneCislo&gt;780101/1234&lt;/rodneCislo&gt; &lt;datumNarozeni&gt;1978-01-01&lt;/datumNarozeni&gt;
	///   &lt;datumUmrti/&gt; &lt;datumPravniMociUmrti/&gt; &lt;pohlavi&gt;M|Z&lt;/pohlavi&gt; &lt;zivy&gt;true&lt;/zivy&gt; &lt;zarazenDoSip&gt;false&lt;/zarazenDoSip&gt;
	///   &lt;rodinnyStav kod nazev datumOd/&gt; &lt;typPobytu kod nazev/&gt; &lt;pobyt datumOd datumDo duvodKod duvodNazev/&gt;
	///   &lt;povoleniKPobytu cislo datumOd datumDo/&gt; &lt;minulePohlavi datumDo/&gt;
	///   &lt;svepravnost kod nazev popis pravniMoc cisloJednaci datumOd datumDo soudKod soudNazev/&gt; (each decision; the last is the current one)
	///   &lt;adresaPobytu ulice castObce mestskaCast prazskyObvod obec okres kodOkresu cisloDomovni druhCislaDomovniho
	///     cisloOrientacni znakCislaOrientacniho idam pcd psc datumOd datumDo/&gt; &lt;minulaAdresaPobytu …the same…/&gt; (each)
	///   &lt;dorucovaciAdresa typ idam adresa datumOd datumDo/&gt;
	///   &lt;mistoNarozeni kodObce obec kodOkresu okres kodStatu kodStatuCsu stat misto/&gt; &lt;mistoUmrti …the same…/&gt;
	///   &lt;obcanstvi kod nazev kodCsu/&gt; (each; the first is the main one)
	///   &lt;otec aifo="Base64" jmeno prijmeni rodnePrijmeni rodneCislo datumNarozeni jmenoMatricni prijmeniMatricni&gt;
	///     &lt;obcanstvi kod nazev kodCsu/&gt;&lt;/otec&gt; &lt;matka …the same…/&gt;
	///   &lt;zakonnyZastupce …as otec…/&gt; or &lt;zakonnyZastupce nazev="a legal person"/&gt; (each)
	/// &lt;/aisc&gt;&lt;/osoba&gt;
	/// </code>
	/// Related persons with an aifo get a local AIFO in the answer's map. The AISC services answer
	/// at once also in asynchronous mode: no caller collects an AISC answer from the queue.
	/// </summary>
	public class GIszrAiscCtiAifo : GIszrWsAppLogic
	{
		public AiscCtiAifoResponseType IszrAiscCtiAifo(AiscCtiAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiscCtiAifoResponseType odpoved = new AiscCtiAifoResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			GIszrAiscMapa mapa = new GIszrAiscMapa(parametry.MapaAifo);
			LokalniAifoType lokalni = parametry.Zadost?.AiscCtiAifoData?.Aifo;
			byte[] aifo = GlobalniAifo(parametry.MapaAifo, lokalni);
			XElement aisc = GIszrAiscData.Cizinec(Registr(), aifo, odpoved.OdpovedInfo);
			AiscCtiAifoDataResponseType data = new AiscCtiAifoDataResponseType();
			if (aisc == null)
			{
				data.AiscAplikacniStatus = GIszrAiscData.Nenalezeno<AiscAplikacniStatusType>(aifo, lokalni);
			}
			else
			{
				data.Osoba = GIszrAiscData.Osoba(aisc, lokalni.Value);
				data.AiscAplikacniStatus = new AiscAplikacniStatusType { VysledekAiscKodType = VysledekKodType.OK };
				GIszrPoskytnuti.Zaznamenej("AiscCtiAifo", aifo, zadostInfo, odpoved.OdpovedInfo);
			}
			odpoved.MapaAifo = mapa.Mapa();
			odpoved.AiscOdpoved = new AiscCtiAifoResponseTypeAiscOdpoved { AiscCtiAifoDataResponse = data };
			return odpoved;
		}
	}

	/// <summary>Reads a foreigner by AIFO through the second service (see GIszrAiscCtiAifo).</summary>
	public class GIszrAiscCtiAifo2 : GIszrWsAppLogic
	{
		public AiscCtiAifo2ResponseType1 IszrAiscCtiAifo2(AiscCtiAifo2Type1 parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiscCtiAifo2ResponseType1 odpoved = new AiscCtiAifo2ResponseType1 { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			GIszrAiscMapa mapa = new GIszrAiscMapa(parametry.MapaAifo);
			LokalniAifoType lokalni = parametry.Zadost?.AiscCtiAifoData?.Aifo;
			byte[] aifo = GlobalniAifo(parametry.MapaAifo, lokalni);
			XElement aisc = GIszrAiscData.Cizinec(Registr(), aifo, odpoved.OdpovedInfo);
			AiscCtiAifo2DataResponseType data = new AiscCtiAifo2DataResponseType();
			if (aisc == null)
			{
				data.AiscAplikacniStatus = GIszrAiscData.Nenalezeno<AiscAplikacniStatusType2>(aifo, lokalni);
			}
			else
			{
				data.Osoba = GIszrAiscData.Osoba2(aisc, lokalni.Value, mapa);
				data.AiscAplikacniStatus = new AiscAplikacniStatusType2 { VysledekAiscKodType = VysledekKodType.OK };
				GIszrPoskytnuti.Zaznamenej("AiscCtiAifo2", aifo, zadostInfo, odpoved.OdpovedInfo);
			}
			odpoved.MapaAifo = mapa.Mapa();
			odpoved.AiscOdpoved = new AiscCtiAifo2ResponseType1AiscOdpoved { AiscCtiAifoDataResponse = data };
			return odpoved;
		}
	}

	/// <summary>
	/// Searches foreigners by the personal data that the request carries (birth number, first name,
	/// surname, birth surname, birth date); names match without diacritics and case, birth numbers
	/// with or without the slash. Found persons get local AIFOs 1, 2 … in the answer's map.
	/// </summary>
	public class GIszrAiscCtiPodleUdaju : GIszrWsAppLogic
	{
		public AiscCtiPodleUdajuResponseType IszrAiscCtiPodleUdaju(AiscCtiPodleUdajuType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiscCtiPodleUdajuResponseType odpoved = new AiscCtiPodleUdajuResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			AiscCtiPodleUdajuDataType k = parametry.Zadost?.AiscCtiPodleUdajuData ?? new AiscCtiPodleUdajuDataType();
			string datum = GIszrAiscData.Datum(k.DatumNarozeni?.Items, k.DatumNarozeni?.ItemsElementName?.Select(e => e == ItemsChoiceType2.datum));
			AiscCtiPodleUdajuDataResponseType data = new AiscCtiPodleUdajuDataResponseType();
			List<XElement> nalezene;
			data.AiscAplikacniStatus = GIszrAiscData.Hledej<AiscAplikacniStatusType>(Registr(), k.RodneCislo, k.Jmeno, k.Prijmeni, k.RodnePrijmeni, datum,
				parametry.AutorizaceInfo, odpoved.OdpovedInfo, out nalezene);
			if (nalezene.Count > 0)
			{
				GIszrAiscMapa mapa = new GIszrAiscMapa(null);
				data.SeznamOsob = nalezene.Select(o =>
				{
					byte[] aifo = GIszrRegistr.Aifo(o);
					GIszrPoskytnuti.Zaznamenej("AiscCtiPodleUdaju", aifo, zadostInfo, odpoved.OdpovedInfo);
					return GIszrAiscData.Osoba(o.Element("aisc"), mapa.Lokalni(aifo));
				}).ToArray();
				odpoved.MapaAifo = mapa.Mapa();
			}
			odpoved.AiscOdpoved = new AiscCtiPodleUdajuResponseTypeAiscOdpoved { AiscCtiPodleUdajuDataResponse = data };
			return odpoved;
		}
	}

	/// <summary>Searches foreigners through the second service (see GIszrAiscCtiPodleUdaju).</summary>
	public class GIszrAiscCtiPodleUdaju2 : GIszrWsAppLogic
	{
		public AiscCtiPodleUdaju2ResponseType IszrAiscCtiPodleUdaju2(AiscCtiPodleUdaju2Type parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			AiscCtiPodleUdaju2ResponseType odpoved = new AiscCtiPodleUdaju2ResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			AiscCtiPodleUdajuDataType1 k = parametry.Zadost?.AiscCtiPodleUdajuData ?? new AiscCtiPodleUdajuDataType1();
			string datum = GIszrAiscData.Datum(k.DatumNarozeni?.Items, k.DatumNarozeni?.ItemsElementName?.Select(e => e == ItemsChoiceType4.datum));
			AiscCtiPodleUdaju2DataResponseType data = new AiscCtiPodleUdaju2DataResponseType();
			List<XElement> nalezene;
			data.AiscAplikacniStatus = GIszrAiscData.Hledej<AiscAplikacniStatusType2>(Registr(), k.RodneCislo, k.Jmeno, k.Prijmeni, k.RodnePrijmeni, datum,
				parametry.AutorizaceInfo, odpoved.OdpovedInfo, out nalezene);
			if (nalezene.Count > 0)
			{
				// The found persons take the first local AIFOs, their relatives the next ones.
				GIszrAiscMapa mapa = new GIszrAiscMapa(null);
				foreach (XElement o in nalezene)
				{
					mapa.Lokalni(GIszrRegistr.Aifo(o));
				}
				data.SeznamOsob = nalezene.Select(o =>
				{
					byte[] aifo = GIszrRegistr.Aifo(o);
					GIszrPoskytnuti.Zaznamenej("AiscCtiPodleUdaju2", aifo, zadostInfo, odpoved.OdpovedInfo);
					return GIszrAiscData.Osoba2(o.Element("aisc"), mapa.Lokalni(aifo), mapa);
				}).ToArray();
				odpoved.MapaAifo = mapa.Mapa();
			}
			odpoved.AiscOdpoved = new AiscCtiPodleUdaju2ResponseTypeAiscOdpoved { AiscCtiPodleUdajuDataResponse = data };
			return odpoved;
		}
	}

	/// <summary>The AIFO map of an answer: the request's entries and a new local AIFO for each other AIFO given out.</summary>
	internal sealed class GIszrAiscMapa
	{
		private readonly List<PrevodAifoType> m_prevody = new List<PrevodAifoType>();

		internal GIszrAiscMapa(MapaAifoType zadost)
		{
			if (zadost?.Items != null)
			{
				m_prevody.AddRange(zadost.Items.Where(p => p?.LokalniAifo != null && p.GlobalniAifo != null));
			}
		}

		/// <summary>The local AIFO of these AIFO bytes, a new one when the map has none.</summary>
		internal int Lokalni(byte[] aifo)
		{
			PrevodAifoType prevod = m_prevody.FirstOrDefault(p => p.GlobalniAifo.AsSpan().SequenceEqual(aifo));
			if (prevod == null)
			{
				int lokalni = m_prevody.Count == 0 ? 1 : m_prevody.Max(p => p.LokalniAifo.Value) + 1;
				prevod = new PrevodAifoType { LokalniAifo = new LokalniAifoType { Value = lokalni }, GlobalniAifo = aifo };
				m_prevody.Add(prevod);
			}
			return prevod.LokalniAifo.Value;
		}

		internal MapaAifoType Mapa()
		{
			return m_prevody.Count == 0 ? null : new MapaAifoType { Items = m_prevody.ToArray() };
		}
	}

	/// <summary>The AISC answers built from the register data.</summary>
	internal static class GIszrAiscData
	{
		/// <summary>The AISC part of the person with this AIFO, or null.</summary>
		internal static XElement Cizinec(GIszrRegistr registr, byte[] aifo, OdpovedInfoType odpovedInfo)
		{
			odpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			return registr.OsobaPodleAifo(aifo)?.Element("aisc");
		}

		/// <summary>The AISC status for a person that AISC does not hold.</summary>
		internal static T Nenalezeno<T>(byte[] aifo, LokalniAifoType lokalni) where T : AiscAplikacniStatusType, new()
		{
			return Status<T>(VysledekKodType.Item1, aifo == null
				? "Žádost nemapuje AIFO pro lokální AIFO " + (lokalni == null ? "" : lokalni.Value.ToString()) + "."
				: "Osoba s AIFO " + Convert.ToBase64String(aifo) + " není v AISC.");
		}

		private static T Status<T>(VysledekKodType kod, string popis) where T : AiscAplikacniStatusType, new()
		{
			return new T
			{
				VysledekAiscKodType = kod,
				VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item1, VysledekPopis = popis } }
			};
		}

		/// <summary>The birth date text of a search: the item whose name is datum.</summary>
		internal static string Datum(object[] polozky, IEnumerable<bool> jeDatum)
		{
			if (polozky == null || jeDatum == null)
			{
				return null;
			}
			return polozky.Zip(jeDatum, (p, d) => d ? p as string : null).FirstOrDefault(p => p != null);
		}

		/// <summary>
		/// The foreigners that match every value the search gives: status Nalezen with them, Item1
		/// when none matches or the search gives no value, Item2 when more match than the request
		/// allows (then none is given out).
		/// </summary>
		internal static T Hledej<T>(GIszrRegistr registr, string rodneCislo, string jmeno, string prijmeni, string rodnePrijmeni, string datum,
			AutorizaceType autorizace, OdpovedInfoType odpovedInfo, out List<XElement> nalezene) where T : AiscAplikacniStatusType, new()
		{
			odpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			nalezene = new List<XElement>();
			if (string.IsNullOrEmpty(rodneCislo) && string.IsNullOrEmpty(jmeno) && string.IsNullOrEmpty(prijmeni) && string.IsNullOrEmpty(rodnePrijmeni) && datum == null)
			{
				return Status<T>(VysledekKodType.Item1, "Žádost neuvádí žádný údaj k vyhledání.");
			}
			DateTime? narozeni = datum == null ? (DateTime?)null : DateTime.ParseExact(datum, "dd.MM.yyyy", CultureInfo.InvariantCulture);
			List<XElement> shody = registr.Osoby.Where(o =>
			{
				XElement a = o.Element("aisc");
				return a != null
					&& Shoda(rodneCislo, Text(a.Element("rodneCislo")), r => r.Replace("/", ""))
					&& Shoda(jmeno, Text(a.Element("jmeno")), BezDiakritiky)
					&& Shoda(prijmeni, Text(a.Element("prijmeni")), BezDiakritiky)
					&& Shoda(rodnePrijmeni, Text(a.Element("rodnePrijmeni")), BezDiakritiky)
					&& (narozeni == null || GIszrRegistr.Datum(a.Element("datumNarozeni")) == narozeni);
			}).ToList();
			if (shody.Count == 0)
			{
				return Status<T>(VysledekKodType.Item1, "Údajům neodpovídá žádná osoba v AISC.");
			}
			if (autorizace != null && autorizace.MaximalniPocetZaznamuSpecified && shody.Count > autorizace.MaximalniPocetZaznamu)
			{
				return Status<T>(VysledekKodType.Item2, "Údajům odpovídá " + shody.Count + " osob, žádost připouští nejvýše " + autorizace.MaximalniPocetZaznamu + ".");
			}
			nalezene = shody;
			return new T { VysledekAiscKodType = VysledekKodType.Nalezen };
		}

		private static bool Shoda(string hledana, string hodnota, Func<string, string> tvar)
		{
			return string.IsNullOrEmpty(hledana) || (hodnota != null && tvar(hledana.Trim()) == tvar(hodnota));
		}

		private static string BezDiakritiky(string text)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text.Normalize(NormalizationForm.FormD))
			{
				if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
				{
					sb.Append(c);
				}
			}
			return sb.ToString().ToUpperInvariant();
		}

		/// <summary>The foreigner as the first services give him, from his aisc element.</summary>
		internal static OsobaCis Osoba(XElement a, int lokalni)
		{
			OsobaCis o = new OsobaCis { Aifo = new LokalniAifoType { Value = lokalni } };
			o.Jmeno = Stav(a.Element("jmeno"), e => new JmenoCis { Jmeno = Text(e) });
			o.Prijmeni = Stav(a.Element("prijmeni"), e => new PrijmeniCis { Prijmeni = Text(e) });
			o.DatumNarozeni = Stav(a.Element("datumNarozeni"), e => new DatumCis { Datum = Datum(e) });
			o.DatumUmrti = Stav(a.Element("datumUmrti"), e => new DatumCis { Datum = Datum(e) });
			o.DatumPravniMociUmrti = Stav(a.Element("datumPravniMociUmrti"), e => new DatumCis { Datum = Datum(e) });
			string pohlavi = Text(a.Element("pohlavi"));
			if (pohlavi != null)
			{
				o.Pohlavi = (PohlaviType)Enum.Parse(typeof(PohlaviType), pohlavi);
				o.PohlaviSpecified = true;
			}
			o.RodneCislo = Text(a.Element("rodneCislo"));
			o.OstatniJmena = Text(a.Element("ostatniJmena"));
			o.RodnePrijmeni = Text(a.Element("rodnePrijmeni"));
			o.RodinnyStav = Jen(a.Element("rodinnyStav"), e => new RodinnyStavCis { Kod = Text(e, "kod"), Nazev = Text(e, "nazev"), DatumOd = Datum(e, "datumOd") });
			o.SkutecnyPobyt = Jen(a.Element("pobyt"), e => new SkutecnyPobytCis
			{
				DatumOd = Datum(e, "datumOd"),
				DatumDo = Datum(e, "datumDo"),
				DuvodUkonceniPobytu = Text(e, "duvodKod") == null ? null : new KodNazevCis { Kod = Text(e, "duvodKod"), Nazev = Text(e, "duvodNazev") }
			});
			o.PovoleniKPobytu = Jen(a.Element("povoleniKPobytu"), Povoleni);
			o.PravniZpusobilost = Jen(a.Elements("svepravnost").LastOrDefault(), e => new PravniZpusobilostCis { Kod = Text(e, "kod"), Nazev = Text(e, "nazev"), Popis = Text(e, "popis") });
			o.TypPobytu = Jen(a.Element("typPobytu"), KodNazev);
			bool? ano = GIszrRegistr.Ano(a.Element("zarazenDoSip"));
			o.ZarazenDoSip = ano ?? false;
			o.ZarazenDoSipSpecified = ano.HasValue;
			ano = GIszrRegistr.Ano(a.Element("zivy"));
			o.Zivy = ano ?? false;
			o.ZivySpecified = ano.HasValue;
			o.MinulePohlavi = Jen(a.Element("minulePohlavi"), e => new MinulePohlaviCis { DatumDo = Datum(e, "datumDo") });
			o.AdresaPobytu = Stav(a.Element("adresaPobytu"), e => new AdresaPobytuStav { Adresa = Adresa(e, new AdresaPobytu()) });
			o.DorucovaciAdresa = Stav(a.Element("dorucovaciAdresa"), e => Dorucovaci(e, new DorucovaciAdresaStav()));
			o.MistoNarozeni = Stav(a.Element("mistoNarozeni"), e => new MistoStav { Misto = Misto(e, new MistoCis()) });
			o.MistoUmrti = Stav(a.Element("mistoUmrti"), e => new MistoStav { Misto = Misto(e, new MistoCis()) });
			o.MinuleAdresyPobytu = Pole(a.Elements("minulaAdresaPobytu").Select(e => Adresa(e, new AdresaPobytu())));
			o.Obcanstvi = Stav(a.Elements("obcanstvi").FirstOrDefault(), e => new ObcanstviStav { Obcanstvi = Obcanstvi(e) });
			o.DalsiObcanstvi = Pole(a.Elements("obcanstvi").Skip(1).Select(e => Stav(e, x => new ObcanstviStav { Obcanstvi = Obcanstvi(x) })));
			return o;
		}

		/// <summary>The foreigner as the second services give him; relatives with an aifo get local AIFOs of the map.</summary>
		internal static OsobaCis2 Osoba2(XElement a, int lokalni, GIszrAiscMapa mapa)
		{
			OsobaCis2 o = new OsobaCis2 { Aifo = new LokalniAifoType { Value = lokalni } };
			o.Jmeno = Stav(a.Element("jmeno"), e => new JmenoCis { Jmeno = Text(e) });
			o.Prijmeni = Stav(a.Element("prijmeni"), e => new PrijmeniCis { Prijmeni = Text(e) });
			o.DatumNarozeni = Stav(a.Element("datumNarozeni"), e => new DatumCis { Datum = Datum(e) });
			o.DatumUmrti = Stav(a.Element("datumUmrti"), e => new DatumCis { Datum = Datum(e) });
			o.DatumPravniMociUmrti = Stav(a.Element("datumPravniMociUmrti"), e => new DatumCis { Datum = Datum(e) });
			o.Pohlavi = Stav(a.Element("pohlavi"), e => new PohlaviCis2 { Value = (PohlaviType)Enum.Parse(typeof(PohlaviType), Text(e)) });
			o.RodneCislo = Stav(a.Element("rodneCislo"), e => new TextStavType { Value = Text(e) });
			o.OstatniJmena = Stav(a.Element("ostatniJmena"), e => new TextStavType { Value = Text(e) });
			o.RodnePrijmeni = Stav(a.Element("rodnePrijmeni"), e => new TextStavType { Value = Text(e) });
			o.RodinnyStav = Jen(a.Element("rodinnyStav"), e => new RodinnyStavCis { Kod = Text(e, "kod"), Nazev = Text(e, "nazev"), DatumOd = Datum(e, "datumOd") });
			o.PocatekAUkonceniPobytu = Jen(a.Element("pobyt"), e => new PocatekPobytuCis { DatumOd = Datum(e, "datumOd"), DatumDo = Datum(e, "datumDo") });
			o.CisloPlatnostOpravneniKPobytu = Jen(a.Element("povoleniKPobytu"), Povoleni);
			Svepravnost1[] svepravnost = Pole(a.Elements("svepravnost").Select(e => new Svepravnost1
			{
				stav = GIszrRegistr.Stav(e),
				Kod = Text(e, "kod"),
				Nazev = Text(e, "nazev"),
				PravniMoc = Text(e, "pravniMoc"),
				CisloJednaci = Text(e, "cisloJednaci"),
				DatumOd = Datum(e, "datumOd"),
				DatumDo = Datum(e, "datumDo"),
				Soud = Text(e, "soudKod") == null && Text(e, "soudNazev") == null ? null : new KodNazevCis { Kod = Text(e, "soudKod"), Nazev = Text(e, "soudNazev") }
			}));
			o.Svepravnost = svepravnost == null ? null : new SvepravnostSeznam { Svepravnost = svepravnost };
			o.DruhPobytu = Jen(a.Element("typPobytu"), KodNazev);
			o.MinulePohlavi = Jen(a.Element("minulePohlavi"), e => new MinulePohlaviCis { DatumDo = Datum(e, "datumDo") });
			o.AdresaMistaPobytu = Stav(a.Element("adresaPobytu"), e => new AdresaPobytuStavReq { Adresa = Adresa(e, new AdresaPobytu2()) });
			o.DorucovaciAdresa = Stav(a.Element("dorucovaciAdresa"), e => Dorucovaci(e, new DorucovaciAdresaStavReq()));
			o.MistoNarozeni = Stav(a.Element("mistoNarozeni"), e => new MistoStavReq { Misto = Misto(e, new MistoCis2()) });
			o.MistoUmrti = Stav(a.Element("mistoUmrti"), e => new MistoStavReq { Misto = Misto(e, new MistoCis2()) });
			AdresaPobytu2[] minule = Pole(a.Elements("minulaAdresaPobytu").Select(e => Adresa(e, new AdresaPobytu2())));
			o.MinuleAdresyMistaPobytu = minule == null ? null : new MinuleAdresyCis { MinulaAdresaMistaPobytu = minule };
			o.Obcanstvi = Stav(a.Elements("obcanstvi").FirstOrDefault(), e => new ObcanstviStavReq { Obcanstvi = Obcanstvi(e) });
			ObcanstviStavReq[] dalsi = Pole(a.Elements("obcanstvi").Skip(1).Select(e => Stav(e, x => new ObcanstviStavReq { Obcanstvi = Obcanstvi(x) })));
			o.DalsiObcanstvi = dalsi == null ? null : new DalsiObcanstvi2 { Obcanstvi = dalsi };
			if (a.Element("otec") != null || a.Element("matka") != null)
			{
				o.Rodice = new RodiceCis
				{
					Otec = Jen(a.Element("otec"), e => Pribuzny(e, new Otec1(), mapa)),
					Matka = Jen(a.Element("matka"), e => Pribuzny(e, new Matka1(), mapa))
				};
			}
			ZakonnyZastupce2[] zastupci = Pole(a.Elements("zakonnyZastupce").Select(e => new ZakonnyZastupce2
			{
				Item = Text(e, "nazev") != null ? (object)Text(e, "nazev") : Pribuzny(e, new FyzickaOsoba1(), mapa)
			}));
			o.ZakonniZastupci = zastupci == null ? null : new ZakonniZastupciCis { ZakonnyZastupce = zastupci };
			return o;
		}

		private static T Pribuzny<T>(XElement e, T osoba, GIszrAiscMapa mapa) where T : FyzickaOsoba1
		{
			if (e.Attribute("aifo") != null)
			{
				osoba.LokalniAifo = new LokalniAifoType { Value = mapa.Lokalni(GIszrRegistr.Aifo(e)) };
			}
			osoba.RodneCislo = Text(e, "rodneCislo");
			osoba.DatumNarozeni = Datum(e, "datumNarozeni");
			osoba.Jmeno = Text(e, "jmeno");
			osoba.Prijmeni = Text(e, "prijmeni");
			osoba.RodnePrijmeni = Text(e, "rodnePrijmeni");
			osoba.JmenoMatricni = Text(e, "jmenoMatricni");
			osoba.PrijmeniMatricni = Text(e, "prijmeniMatricni");
			osoba.Obcanstvi = Jen(e.Element("obcanstvi"), Obcanstvi);
			return Stav(e, x => osoba);
		}

		private static T Adresa<T>(XElement e, T adresa) where T : AdresaPobytu
		{
			adresa.Ulice = Text(e, "ulice");
			adresa.CastObce = Text(e, "castObce");
			adresa.MestskaCast = Text(e, "mestskaCast");
			adresa.PrazskyObvod = Text(e, "prazskyObvod");
			adresa.Obec = Text(e, "obec");
			adresa.Okres = Text(e, "okres");
			adresa.DruhCislaDomovniho = Text(e, "druhCislaDomovniho");
			adresa.ZnakCislaOrientacniho = Text(e, "znakCislaOrientacniho");
			adresa.DatumOd = Datum(e, "datumOd");
			adresa.DatumDo = Datum(e, "datumDo");
			long? n = GIszrRegistr.Cislo(e, "kodOkresu");
			adresa.KodOkresu = (int)(n ?? 0);
			adresa.KodOkresuSpecified = n.HasValue;
			n = GIszrRegistr.Cislo(e, "cisloDomovni");
			adresa.CisloDomovni = (int)(n ?? 0);
			adresa.CisloDomovniSpecified = n.HasValue;
			n = GIszrRegistr.Cislo(e, "cisloOrientacni");
			adresa.CisloOrientacni = (int)(n ?? 0);
			adresa.CisloOrientacniSpecified = n.HasValue;
			n = GIszrRegistr.Cislo(e, "idam");
			adresa.Idam = n ?? 0;
			adresa.IdamSpecified = n.HasValue;
			n = GIszrRegistr.Cislo(e, "pcd");
			adresa.PCD = (int)(n ?? 0);
			adresa.PCDSpecified = n.HasValue;
			n = GIszrRegistr.Cislo(e, "psc");
			adresa.PSC = (int)(n ?? 0);
			adresa.PSCSpecified = n.HasValue;
			return adresa;
		}

		private static T Dorucovaci<T>(XElement e, T adresa) where T : DorucovaciAdresaStav
		{
			long? idam = GIszrRegistr.Cislo(e, "idam");
			adresa.Typ = Text(e, "typ");
			adresa.Idam = idam ?? 0;
			adresa.IdamSpecified = idam.HasValue;
			adresa.Adresa = Text(e, "adresa");
			adresa.DatumOd = Datum(e, "datumOd");
			adresa.DatumDo = Datum(e, "datumDo");
			return adresa;
		}

		private static MistoCis Misto(XElement e, MistoCis misto)
		{
			long? obec = GIszrRegistr.Cislo(e, "kodObce"), okres = GIszrRegistr.Cislo(e, "kodOkresu");
			misto.KodObce = (int)(obec ?? 0);
			misto.KodObceSpecified = obec.HasValue;
			misto.Obec = Text(e, "obec");
			misto.KodOkresu = (int)(okres ?? 0);
			misto.KodOkresuSpecified = okres.HasValue;
			misto.Okres = Text(e, "okres");
			misto.KodStatu = Text(e, "kodStatu");
			misto.KodStatuCsu = Text(e, "kodStatuCsu");
			misto.Stat = Text(e, "stat");
			misto.Misto1 = Text(e, "misto");
			return misto;
		}

		private static MistoCis2 Misto(XElement e, MistoCis2 misto)
		{
			MistoCis m = Misto(e, new MistoCis());
			misto.KodObce = m.KodObce;
			misto.KodObceSpecified = m.KodObceSpecified;
			misto.Obec = m.Obec;
			misto.KodOkresu = m.KodOkresu;
			misto.KodOkresuSpecified = m.KodOkresuSpecified;
			misto.Okres = m.Okres;
			misto.KodStatu = m.KodStatu;
			misto.KodStatuCsu = m.KodStatuCsu;
			misto.Stat = m.Stat;
			misto.Misto = m.Misto1;
			return misto;
		}

		private static StatniObcanstvi Obcanstvi(XElement e)
		{
			long? csu = GIszrRegistr.Cislo(e, "kodCsu");
			return Stav(e, x => new StatniObcanstvi { Kod = Text(x, "kod"), Nazev = Text(x, "nazev"), KodCsu = (int)(csu ?? 0), KodCsuSpecified = csu.HasValue });
		}

		private static PovoleniKPobytuCis Povoleni(XElement e)
		{
			return new PovoleniKPobytuCis { Cislo = Text(e, "cislo"), DatumOd = Datum(e, "datumOd"), DatumDo = Datum(e, "datumDo") };
		}

		private static KodNazevCis KodNazev(XElement e)
		{
			return new KodNazevCis { Kod = Text(e, "kod"), Nazev = Text(e, "nazev") };
		}

		/// <summary>The value made from the element, with its state and change time; null without the element.</summary>
		private static T Stav<T>(XElement e, Func<XElement, T> udaj) where T : StavUdajeType
		{
			if (e == null)
			{
				return null;
			}
			T hodnota = udaj(e);
			DateTime? zmena = GIszrRegistr.ZmenaCas(e);
			hodnota.stav = GIszrRegistr.Stav(e);
			hodnota.stavSpecified = true;
			hodnota.zmenaCas = zmena ?? default(DateTime);
			hodnota.zmenaCasSpecified = zmena.HasValue;
			return hodnota;
		}

		/// <summary>The value made from the element; null without the element.</summary>
		private static T Jen<T>(XElement e, Func<XElement, T> udaj) where T : class
		{
			return e == null ? null : udaj(e);
		}

		/// <summary>The values as an array; null when there are none.</summary>
		private static T[] Pole<T>(IEnumerable<T> hodnoty)
		{
			T[] pole = hodnoty.ToArray();
			return pole.Length == 0 ? null : pole;
		}

		/// <summary>A date (xs:date) as the AISC answers give it: dd.MM.yyyy; null when absent.</summary>
		private static string Datum(XElement e, string atribut = null)
		{
			DateTime? datum = GIszrRegistr.Datum(e, atribut);
			return datum == null ? null : datum.Value.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
		}
	}
}
