// Stand-in for the register system: its ROB clients that search the register data file by personal
// data, and that read several people by AIFO at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Searches the register's people by personal data. A person matches when each value that the
	/// request gives equals the person's own: jmeno and prijmeni (case ignored), datumNarozeni,
	/// rodneCislo and the kod of adresaPobytu. The register file may give an osoba the element
	/// rodneCislo (its text is the birth number) for this search. The people found come back in the
	/// file's order with the local AIFOs 1, 2, … and MapaAifo maps each to the person's AIFO; the
	/// ROB status is OK. No match: no Osoba and no map, ROB status Item0 with a detail (the callers
	/// store nothing; Item1 would read as a register error). In asynchronous mode the service answers
	/// Neurceno and queues the full answer.
	/// </summary>
	public class GIszrRobCtiPodleUdaju : GIszrWsAppLogic
	{
		protected override VysledekKodType AsyncVysledekKod
		{
			get { return VysledekKodType.Neurceno; }
		}

		public RobCtiPodleUdajuResponseType IszrRobCtiPodleUdaju(RobCtiPodleUdajuType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobCtiPodleUdajuResponseType odpoved = new RobCtiPodleUdajuResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			MapaAifoType mapa;
			odpoved.RobOdpoved = new RobCtiPodleUdajuResponseTypeRobOdpoved
			{
				RobCtiPodleUdajuDataResponse = GIszrRobHledani.Hledej(Registr(), parametry.Zadost?.RobCtiPodleUdajuData, "RobCtiPodleUdaju", zadostInfo, odpoved.OdpovedInfo, out mapa)
			};
			odpoved.MapaAifo = mapa;
			return Odpovez(odpoved);
		}
	}

	/// <summary>The search by personal data through the second service (as GIszrRobCtiPodleUdaju).</summary>
	public class GIszrRobCtiPodleUdaju2 : GIszrWsAppLogic
	{
		protected override VysledekKodType AsyncVysledekKod
		{
			get { return VysledekKodType.Neurceno; }
		}

		public RobCtiPodleUdaju2ResponseType IszrRobCtiPodleUdaju2(RobCtiPodleUdaju2Type parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobCtiPodleUdaju2ResponseType odpoved = new RobCtiPodleUdaju2ResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			MapaAifoType mapa;
			odpoved.RobOdpoved = new RobCtiPodleUdaju2ResponseTypeRobOdpoved
			{
				RobCtiPodleUdaju2DataResponse = GIszrRobHledani.Hledej(Registr(), parametry.Zadost?.RobCtiPodleUdaju2Data, "RobCtiPodleUdaju2", zadostInfo, odpoved.OdpovedInfo, out mapa)
			};
			odpoved.MapaAifo = mapa;
			return Odpovez(odpoved);
		}
	}

	/// <summary>
	/// Reads every person whose AIFO the request maps. The service is asynchronous in either mode: it
	/// answers OK with the request id and queues the full answer, whose MapaAifo is the request's and
	/// whose Osoba holds the people found under their local AIFOs (ROB status OK, a detail for each
	/// AIFO the register does not hold; Item0 when it holds none).
	/// </summary>
	public class GIszrRobCtiHromadneAifo : GIszrWsAppLogic
	{
		public RobCtiHromadneAifoResponseType IszrRobCtiHromadneAifo(RobCtiHromadneAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobCtiHromadneAifoResponseType odpoved = new RobCtiHromadneAifoResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			odpoved.RobOdpoved = new RobCtiHromadneAifoResponseTypeRobOdpoved
			{
				RobCtiHromadneAifoDataResponse = GIszrRobHledani.CtiHromadne(Registr(), parametry.MapaAifo, "RobCtiHromadneAifo", zadostInfo, odpoved.OdpovedInfo)
			};
			return GIszrRobHledani.Zarad(odpoved);
		}
	}

	/// <summary>The bulk read through the second service (as GIszrRobCtiHromadneAifo).</summary>
	public class GIszrRobCtiHromadneAifo2 : GIszrWsAppLogic
	{
		public RobCtiHromadneAifo2ResponseType IszrRobCtiHromadneAifo2(RobCtiHromadneAifo2Type parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobCtiHromadneAifo2ResponseType odpoved = new RobCtiHromadneAifo2ResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			odpoved.RobOdpoved = new RobCtiHromadneAifo2ResponseTypeRobOdpoved
			{
				RobCtiHromadneAifo2DataResponse = GIszrRobHledani.CtiHromadne(Registr(), parametry.MapaAifo, "RobCtiHromadneAifo2", zadostInfo, odpoved.OdpovedInfo)
			};
			return GIszrRobHledani.Zarad(odpoved);
		}
	}

	/// <summary>The ROB search and bulk answers built from the register data.</summary>
	internal static class GIszrRobHledani
	{
		/// <summary>The people that match the values searched by, and the map of their AIFOs (null when none).</summary>
		internal static RobCtiPodleUdajuDataResponseType Hledej(GIszrRegistr registr, RobCtiPodleUdajuDataType hledane, string sluzba, ZadostInfoType zadostInfo, OdpovedInfoType odpovedInfo, out MapaAifoType mapa)
		{
			RobCtiPodleUdajuDataResponseType data = new RobCtiPodleUdajuDataResponseType();
			odpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			mapa = null;
			if (hledane == null || (string.IsNullOrWhiteSpace(hledane.Jmeno) && string.IsNullOrWhiteSpace(hledane.Prijmeni)
				&& !hledane.DatumNarozeniSpecified && string.IsNullOrWhiteSpace(hledane.RodneCislo) && !hledane.AdresaPobytuSpecified))
			{
				data.RobAplikacniStatus = Nenalezeno("Žádost neuvádí žádný údaj, podle kterého hledat.");
				return data;
			}
			List<XElement> nalezene = registr.Osoby.Where(o => Odpovida(o, hledane)).ToList();
			if (nalezene.Count == 0)
			{
				data.RobAplikacniStatus = Nenalezeno("Zadaným údajům neodpovídá žádná osoba v registru obyvatel.");
				return data;
			}
			data.Osoba = new RobCtiPodleUdajuDataResponseTypeOsoba[nalezene.Count];
			mapa = new MapaAifoType { Items = new PrevodAifoType[nalezene.Count] };
			for (int i = 0; i < nalezene.Count; i++)
			{
				byte[] aifo = GIszrRegistr.Aifo(nalezene[i]);
				data.Osoba[i] = new RobCtiPodleUdajuDataResponseTypeOsoba();
				GIszrRobData.NaplnOsobu(nalezene[i], data.Osoba[i], i + 1);
				mapa.Items[i] = new PrevodAifoType { LokalniAifo = new LokalniAifoType { Value = i + 1 }, GlobalniAifo = aifo };
				GIszrPoskytnuti.Zaznamenej(sluzba, aifo, zadostInfo, odpovedInfo);
			}
			data.RobAplikacniStatus = new RobAplikacniStatusType { VysledekRobKodType = VysledekKodType.OK };
			return data;
		}

		/// <summary>The people whose AIFOs the map gives, each under its local AIFO.</summary>
		internal static RobCtiHromadneAifoDataResponseType CtiHromadne(GIszrRegistr registr, MapaAifoType mapa, string sluzba, ZadostInfoType zadostInfo, OdpovedInfoType odpovedInfo)
		{
			List<RobCtiHromadneAifoDataResponseTypeOsoba> osoby = new List<RobCtiHromadneAifoDataResponseTypeOsoba>();
			List<VysledekDetailRobType> chybi = new List<VysledekDetailRobType>();
			odpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			foreach (PrevodAifoType prevod in (mapa == null ? null : mapa.Items) ?? new PrevodAifoType[0])
			{
				XElement osoba = registr.OsobaPodleAifo(prevod.GlobalniAifo);
				if (osoba == null)
				{
					chybi.Add(new VysledekDetailRobType
					{
						VysledekSubKod = VysledekSubKodRobType.Item1,
						VysledekPopis = "Osoba s AIFO " + (prevod.GlobalniAifo == null ? "" : Convert.ToBase64String(prevod.GlobalniAifo)) + " není v registru obyvatel."
					});
					continue;
				}
				RobCtiHromadneAifoDataResponseTypeOsoba data = new RobCtiHromadneAifoDataResponseTypeOsoba();
				GIszrRobData.NaplnOsobu(osoba, data, prevod.LokalniAifo.Value);
				osoby.Add(data);
				GIszrPoskytnuti.Zaznamenej(sluzba, prevod.GlobalniAifo, zadostInfo, odpovedInfo);
			}
			return new RobCtiHromadneAifoDataResponseType
			{
				Osoba = osoby.ToArray(),
				RobAplikacniStatus = new RobAplikacniStatusType
				{
					VysledekRobKodType = osoby.Count > 0 ? VysledekKodType.OK : VysledekKodType.Item0,
					VysledekDetail = chybi.Count > 0 ? chybi.ToArray() : null
				}
			};
		}

		/// <summary>Queues the full answer under its request id and gives the answer header only.</summary>
		internal static T Zarad<T>(T uplna) where T : IszrOdpovedAbstractType, new()
		{
			GIszrFronta.Uloz(uplna.OdpovedInfo.IszrZadostId, uplna);
			return new T
			{
				OdpovedInfo = new OdpovedInfoType
				{
					Status = new StatusType { VysledekKod = VysledekKodType.OK },
					CasOdpovedi = uplna.OdpovedInfo.CasOdpovedi,
					IszrZadostId = uplna.OdpovedInfo.IszrZadostId,
					AgendaZadostId = uplna.OdpovedInfo.AgendaZadostId
				}
			};
		}

		private static bool Odpovida(XElement osoba, RobCtiPodleUdajuDataType hledane)
		{
			return GIszrRegistr.Shoduje(hledane.Jmeno, GIszrRegistr.Text(osoba.Element("jmeno")))
				&& GIszrRegistr.Shoduje(hledane.Prijmeni, GIszrRegistr.Text(osoba.Element("prijmeni")))
				&& (!hledane.DatumNarozeniSpecified || GIszrRegistr.Datum(osoba.Element("datumNarozeni"))?.Date == hledane.DatumNarozeni.Date)
				&& (string.IsNullOrWhiteSpace(hledane.RodneCislo) || GIszrRegistr.Text(osoba.Element("rodneCislo")) == hledane.RodneCislo.Trim())
				&& (!hledane.AdresaPobytuSpecified || GIszrRegistr.Cislo(osoba.Element("adresaPobytu"), "kod") == hledane.AdresaPobytu);
		}

		/// <summary>The ROB status of a search that finds nobody.</summary>
		private static RobAplikacniStatusType Nenalezeno(string popis)
		{
			return new RobAplikacniStatusType
			{
				VysledekRobKodType = VysledekKodType.Item0,
				VysledekDetail = new[] { new VysledekDetailRobType { VysledekSubKod = VysledekSubKodRobType.Item1, VysledekPopis = popis } }
			};
		}
	}
}
