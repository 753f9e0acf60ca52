// Stand-in for the register system: its clients of the identity-card register (AIS EOP), which read
// a person's identity cards by AIFO or by personal data from the register data file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Reads the identity cards of the person that the request's MapaAifo names. The cards are in
	/// the person's eop element of the register data file:
	/// <code>
	/// &lt;osoba aifo="…"&gt; jmeno, prijmeni, datumNarozeni, mistoNarozeni, adresaPobytu, doklad as for ROB
	///   &lt;eop rodneCislo="855314/1234" omezeniSvepravnosti="date" ukonceniOmezeni="date"&gt;
	///     &lt;adresa uredni="false" cisloDomu="12" druhCislaDomu="č.p." cisloOrientacni="3" psc="60200"
	///       ulice="…" castObce="…" mestskaCast="…" obec="…" okres="…" spravniObec="…" typPobytu="…"
	///       pobytOd="date" pobytDo="date"/&gt;
	///     &lt;op cislo="204815162" serie="…" uradKod="…" uradKodCsu="…" urad="…" stavText="…"
	///       datumVydani="date" datumPrevzeti="date" datumUkonceniPlatnosti="date" datumPlatnosti="date"/&gt;
	///     &lt;op cislo="…" … neplatny="Ztracene" datumNeplatnosti="date" stavKod="…"/&gt; an invalid card:
	///       neplatny names the reason (an ItemChoiceType member)
	///   &lt;/eop&gt;
	/// &lt;/osoba&gt;
	/// </code>
	/// Every card goes into ObcanskyPrukaz, the invalid ones also into NeplatnyOP. A person with no
	/// eop element is not in the register (status Item1). It always answers at once: its callers do
	/// not queue it.
	/// </summary>
	public class GIszrEopCtiAifo : GIszrWsAppLogic
	{
		public EopCtiAifoResponseType IszrEopCtiAifo(EopCtiAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			EopCtiAifoResponseType odpoved = new EopCtiAifoResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			PrevodAifoType prevod = parametry.MapaAifo?.Items?.FirstOrDefault();
			XElement osoba = Registr().OsobaPodleAifo(prevod?.GlobalniAifo);
			EopOdpovedV1Type v1;
			if (osoba == null || osoba.Element("eop") == null)
			{
				v1 = GIszrEopData.Nenalezeno(VysledekKodType.Item1, "Osoba s AIFO " + (prevod?.GlobalniAifo == null ? "" : Convert.ToBase64String(prevod.GlobalniAifo)) + " nemá v evidenci občanských průkazů záznam.");
			}
			else
			{
				v1 = GIszrEopData.Nalezeno(osoba, prevod.LokalniAifo);
				GIszrPoskytnuti.Zaznamenej("EopCtiAifo", prevod.GlobalniAifo, zadostInfo, odpoved.OdpovedInfo);
			}
			odpoved.EopOdpoved = new EopCtiAifoResponseTypeEopOdpoved { EopCtiAifoDataResponse = new EopCtiAifoDataResponseType { EopOdpovedV1 = v1 } };
			return odpoved;
		}
	}

	/// <summary>
	/// Finds the person by one of the five search forms (always name and surname, compared without
	/// regard to case) among the persons that have an eop element, and reads its identity cards as
	/// GIszrEopCtiAifo does. No match: status Item1; more than one: Item2. The person found is
	/// local AIFO 1 of the answer's MapaAifo.
	/// </summary>
	public class GIszrEopCtiPodleUdaju : GIszrWsAppLogic
	{
		public EopCtiPodleUdajuResponseType IszrEopCtiPodleUdaju(EopCtiPodleUdajuType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			EopCtiPodleUdajuResponseType odpoved = new EopCtiPodleUdajuResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			List<XElement> nalezene = Najdi(Registr().Osoby.Where(o => o.Element("eop") != null), parametry.Zadost?.AisEopCtiPodleUdajuData?.Item);
			EopOdpovedV1Type v1;
			if (nalezene.Count == 1)
			{
				odpoved.MapaAifo = GIszrHledaniOsoby.Mapa(nalezene[0]);
				v1 = GIszrEopData.Nalezeno(nalezene[0], odpoved.MapaAifo.Items[0].LokalniAifo);
				GIszrPoskytnuti.Zaznamenej("EopCtiPodleUdaju", GIszrRegistr.Aifo(nalezene[0]), zadostInfo, odpoved.OdpovedInfo);
			}
			else
			{
				v1 = GIszrEopData.Nenalezeno(nalezene.Count == 0 ? VysledekKodType.Item1 : VysledekKodType.Item2, GIszrHledaniOsoby.Popis(nalezene.Count));
			}
			odpoved.EopOdpoved = new EopCtiPodleUdajuResponseTypeEopOdpoved { EopCtiPodleUdajuDataResponse = new EopCtiPodleUdajuDataResponseType { EopOdpovedV1 = v1 } };
			return odpoved;
		}

		private static List<XElement> Najdi(IEnumerable<XElement> osoby, object dotaz)
		{
			switch (dotaz)
			{
				case AisEopCtiPodleUdajuDotazDataTypeDotaz1JmPrijRC d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.RodneCislo(o, d.RodneCislo));
				case AisEopCtiPodleUdajuDotazDataTypeDotaz2JmPrijDatNar d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.DatumNarozeni(o, d.DatumNarozeni));
				case AisEopCtiPodleUdajuDotazDataTypeDotaz3JmPrijDatNarMN d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.DatumNarozeni(o, d.DatumNarozeni) && GIszrHledaniOsoby.MistoNarozeni(o, d.MistoNarozeni?.Item));
				case AisEopCtiPodleUdajuDotazDataTypeDotaz4JmPrijDatNarTP d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.DatumNarozeni(o, d.DatumNarozeni) && GIszrHledaniOsoby.TrvalyPobyt(o, d.TrvalyPobyt));
				case AisEopCtiPodleUdajuDotazDataTypeDotaz5JmPrijOP d:
					return GIszrHledaniOsoby.Najdi(osoby, d.Jmeno, d.Prijmeni, o => GIszrHledaniOsoby.Op(o, d.OpCislo, d.OpSerie));
				default:
					return new List<XElement>();
			}
		}
	}

	/// <summary>The search of a person by personal data, shared by the identity-card and media searches.</summary>
	internal static class GIszrHledaniOsoby
	{
		/// <summary>The persons with this name and surname that pass the form's own test.</summary>
		internal static List<XElement> Najdi(IEnumerable<XElement> osoby, string jmeno, string prijmeni, Func<XElement, bool> test)
		{
			return osoby.Where(o => Stejne(GIszrRegistr.Text(o.Element("jmeno")), jmeno)
				&& Stejne(GIszrRegistr.Text(o.Element("prijmeni")), prijmeni)
				&& test(o)).ToList();
		}

		/// <summary>The answer's map: local AIFO 1 is the person found.</summary>
		internal static MapaAifoType Mapa(XElement osoba)
		{
			return new MapaAifoType
			{
				lokalniAifoOd = 1,
				Items = new[] { new PrevodAifoType { LokalniAifo = new LokalniAifoType { Value = 1 }, GlobalniAifo = GIszrRegistr.Aifo(osoba) } }
			};
		}

		internal static string Popis(int pocet)
		{
			return pocet == 0 ? "Osoba podle zadaných údajů nenalezena." : "Zadaným údajům odpovídá " + pocet + " osob.";
		}

		/// <summary>The birth number of the person's eop element, with or without the slash.</summary>
		internal static bool RodneCislo(XElement osoba, string rodneCislo)
		{
			string rc = GIszrRegistr.Text(osoba.Element("eop"), "rodneCislo");
			return rc != null && rodneCislo != null && rc.Replace("/", "") == rodneCislo.Replace("/", "");
		}

		internal static bool DatumNarozeni(XElement osoba, DateTime datum)
		{
			DateTime? narozeni = GIszrRegistr.Datum(osoba.Element("datumNarozeni"));
			return narozeni.HasValue && narozeni.Value.Date == datum.Date;
		}

		/// <summary>The place (MistoCrType: code; MistoSvetType: state and place); none asks for no place.</summary>
		internal static bool MistoNarozeni(XElement osoba, object misto)
		{
			XElement e = osoba.Element("mistoNarozeni");
			switch (misto)
			{
				case MistoCrType cr:
					return GIszrRegistr.Cislo(e, "kod") == cr.Value;
				case MistoSvetType svet:
					return GIszrRegistr.Cislo(e, "stat") == svet.Stat && Stejne(GIszrRegistr.Text(e, "misto"), svet.MistoSvet);
				default:
					return true;
			}
		}

		/// <summary>The address point code of the residence (adresaPobytu).</summary>
		internal static bool TrvalyPobyt(XElement osoba, long kod)
		{
			return GIszrRegistr.Cislo(osoba.Element("adresaPobytu"), "kod") == kod;
		}

		/// <summary>One of the person's identity cards (eop/op) has this number and, when given, series.</summary>
		internal static bool Op(XElement osoba, string cislo, string serie)
		{
			return (osoba.Element("eop")?.Elements("op") ?? Enumerable.Empty<XElement>())
				.Any(op => GIszrRegistr.Text(op, "cislo") == cislo && (string.IsNullOrEmpty(serie) || GIszrRegistr.Text(op, "serie") == serie));
		}

		/// <summary>One of the person's travel documents (doklad druh="P") has this number.</summary>
		internal static bool Cd(XElement osoba, string cislo)
		{
			return osoba.Elements("doklad").Any(d => GIszrRegistr.Text(d, "druh") == "P" && GIszrRegistr.Text(d, "cislo") == cislo);
		}

		private static bool Stejne(string a, string b)
		{
			return a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>The identity-card answers built from the register data.</summary>
	internal static class GIszrEopData
	{
		internal static EopOdpovedV1Type Nenalezeno(VysledekKodType kod, string popis)
		{
			return new EopOdpovedV1Type
			{
				AisAplikacniStatus = AisStatus(kod, popis),
				KompletniUdaje = new KompletniUdajeOPType()
			};
		}

		internal static AisAplikacniStatusType1 AisStatus(VysledekKodType kod, string popis)
		{
			return new AisAplikacniStatusType1
			{
				VysledekAisKod = kod,
				VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item1, VysledekPopis = popis } }
			};
		}

		internal static EopOdpovedV1Type Nalezeno(XElement osoba, LokalniAifoType lokalni)
		{
			XElement eop = osoba.Element("eop");
			KompletniUdajeOPType udaje = new KompletniUdajeOPType
			{
				Jmeno = Text(GIszrRegistr.Text(osoba.Element("jmeno"))),
				Prijmeni = Text(GIszrRegistr.Text(osoba.Element("prijmeni"))),
				DatumNarozeni = Datum(osoba.Element("datumNarozeni"), null),
				RodneCislo = Text(GIszrRegistr.Text(eop, "rodneCislo"))
			};

			DateTime? omezeni = GIszrRegistr.Datum(eop, "omezeniSvepravnosti");
			DateTime? ukonceni = GIszrRegistr.Datum(eop, "ukonceniOmezeni");
			if (omezeni.HasValue || ukonceni.HasValue)
			{
				udaje.Svepravnost = new SvepravnostOPType
				{
					Omezeni = omezeni.HasValue ? new DatumUdalostiOPType { Datum = omezeni.Value } : null,
					UkonceniOmezeni = ukonceni.HasValue ? new DatumUdalostiOPType { Datum = ukonceni.Value } : null
				};
			}

			XElement a = eop.Element("adresa");
			if (a != null)
			{
				udaje.Adresa = new AdresaOPType
				{
					UredniAdresa = GIszrRegistr.Ano(a, "uredni") ?? false,
					CisloDomu = (int)(GIszrRegistr.Cislo(a, "cisloDomu") ?? 0),
					CisloDomuDruh = GIszrRegistr.Text(a, "druhCislaDomu"),
					CisloOrientacni = (int)(GIszrRegistr.Cislo(a, "cisloOrientacni") ?? 0),
					PSC = (int)(GIszrRegistr.Cislo(a, "psc") ?? 0),
					UliceTxt = GIszrRegistr.Text(a, "ulice"),
					CObecTxt = GIszrRegistr.Text(a, "castObce"),
					MCObecTxt = GIszrRegistr.Text(a, "mestskaCast"),
					ObecTxt = GIszrRegistr.Text(a, "obec"),
					OkresTxt = GIszrRegistr.Text(a, "okres"),
					SpObecTxt = GIszrRegistr.Text(a, "spravniObec"),
					TypPobytuTxt = GIszrRegistr.Text(a, "typPobytu"),
					TypPobytuOd = GIszrRegistr.Datum(a, "pobytOd") ?? default(DateTime),
					TypPobytuDo = GIszrRegistr.Datum(a, "pobytDo") ?? default(DateTime)
				};
			}

			udaje.ObcanskyPrukaz = eop.Elements("op").Select(op => new KompletniUdajeOPTypeObcanskyPrukaz
			{
				OPCislo = Text(GIszrRegistr.Text(op, "cislo")),
				OPSerie = Text(GIszrRegistr.Text(op, "serie")),
				UradVydal = GIszrRegistr.Text(op, "urad") == null && GIszrRegistr.Text(op, "uradKod") == null ? null : new UradOPType
				{
					Kod = GIszrRegistr.Text(op, "uradKod"),
					KodCsu = GIszrRegistr.Text(op, "uradKodCsu"),
					Nazev = GIszrRegistr.Text(op, "urad")
				},
				StavDokladuText = GIszrRegistr.Text(op, "stavText"),
				DatumVydani = Datum(op, "datumVydani"),
				DatumPrevzeti = Datum(op, "datumPrevzeti"),
				DatumUkonceniPlatnosti = Datum(op, "datumUkonceniPlatnosti"),
				DatumPlatnosti = Datum(op, "datumPlatnosti")
			}).ToArray();

			udaje.NeplatnyOP = eop.Elements("op").Where(op => GIszrRegistr.Text(op, "neplatny") != null).Select(op => new KompletniUdajeOPTypeNeplatnyOP
			{
				OPCislo = Text(GIszrRegistr.Text(op, "cislo")),
				OPSerie = GIszrRegistr.Text(op, "serie"),
				StavDokladuKod = GIszrRegistr.Text(op, "stavKod"),
				StavDokladuText = GIszrRegistr.Text(op, "stavText"),
				ItemElementName = (ItemChoiceType)Enum.Parse(typeof(ItemChoiceType), GIszrRegistr.Text(op, "neplatny")),
				Item = new DatumUdalostiOPType { Datum = GIszrRegistr.Datum(op, "datumNeplatnosti") ?? default(DateTime) }
			}).ToArray();

			return new EopOdpovedV1Type
			{
				AisAplikacniStatus = new AisAplikacniStatusType1 { VysledekAisKod = VysledekKodType.OK },
				KompletniUdaje = udaje,
				Aifo = lokalni
			};
		}

		private static TextOPType Text(string text)
		{
			return text == null ? null : new TextOPType { Value = text };
		}

		private static DatumOPType Datum(XElement e, string atribut)
		{
			DateTime? datum = GIszrRegistr.Datum(e, atribut);
			return datum.HasValue ? new DatumOPType { Value = datum.Value } : null;
		}
	}
}
