// Stand-in for the register system: its change subscriptions (ORG by AIFO, AISV by id). The
// subscriptions are kept in the process, per register data file and AIFO.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Who is subscribed to changes: one state per register data file, kind of subscription (ORG,
	/// AISV) and AIFO (Base64). Only a person that the register data file holds can be subscribed
	/// or unsubscribed.
	/// </summary>
	public static class GIszrOdbery
	{
		private static readonly Dictionary<string, bool> s_stavy = new Dictionary<string, bool>();

		/// <summary>Whether the person with this AIFO is subscribed to this kind of changes.</summary>
		public static bool JePrihlasena(string registrSoubor, string druh, string aifo)
		{
			lock (s_stavy)
			{
				return s_stavy.TryGetValue(Klic(registrSoubor, druh, aifo), out bool prihlasena) && prihlasena;
			}
		}

		/// <summary>
		/// Subscribes (or unsubscribes) each person; answers the status of the call: OK (or Item0 for
		/// AISV) when every person is in the register, otherwise the error status with a detail and
		/// nothing changed.
		/// </summary>
		internal static StatusType Nastav(string registrSoubor, GIszrRegistr registr, string druh, IEnumerable<byte[]> aifa, bool prihlasit, VysledekKodType ok, VysledekKodType chyba)
		{
			List<byte[]> osoby = aifa.ToList();
			int neznama = osoby.FindIndex(a => registr.OsobaPodleAifo(a) == null);
			if (osoby.Count == 0 || neznama >= 0)
			{
				return new StatusType
				{
					VysledekKod = chyba,
					VysledekDetail = new[]
					{
						new VysledekDetailType
						{
							VysledekSubKod = VysledekSubKodType.Item1,
							VysledekPopis = neznama < 0 || osoby[neznama] == null ? "Žádost nemapuje AIFO." : "Osoba s AIFO " + Convert.ToBase64String(osoby[neznama]) + " není v registru obyvatel."
						}
					}
				};
			}
			lock (s_stavy)
			{
				foreach (byte[] aifo in osoby)
				{
					s_stavy[Klic(registrSoubor, druh, Convert.ToBase64String(aifo))] = prihlasit;
				}
			}
			return new StatusType { VysledekKod = ok };
		}

		private static string Klic(string registrSoubor, string druh, string aifo)
		{
			return Path.GetFullPath(registrSoubor) + "|" + druh + "|" + aifo;
		}
	}

	/// <summary>ORG: subscribes the persons of the request's AIFO map to changes.</summary>
	public class GIszrOrgPrihlasAifo : GIszrOdberAppLogic
	{
		public OrgPrihlasAifoResponseType IszrOrgPrihlasAifo(OrgPrihlasAifoType parametry)
		{
			OdpovedInfoType info = NovaOdpovedInfo(PripravZadostInfo(parametry));
			info.Status = GIszrOdbery.Nastav(Config.RegistrDataSoubor, Registr(), "ORG", Aifa(parametry.MapaAifo), true, VysledekKodType.OK, VysledekKodType.ISZR_STATUS_CHYBA);
			return new OrgPrihlasAifoResponseType
			{
				OdpovedInfo = info,
				MapaAifo = parametry.MapaAifo,
				OrgOdpoved = info.Status.VysledekKod == VysledekKodType.OK ? new OrgPrihlasAifoMessageOrgOdpovedType() : null
			};
		}
	}

	/// <summary>ORG: unsubscribes the persons of the request's AIFO map from changes.</summary>
	public class GIszrOrgOdhlasAifo : GIszrOdberAppLogic
	{
		public OrgOdhlasAifoResponseType IszrOrgOdhlasAifo(OrgOdhlasAifoType parametry)
		{
			OdpovedInfoType info = NovaOdpovedInfo(PripravZadostInfo(parametry));
			info.Status = GIszrOdbery.Nastav(Config.RegistrDataSoubor, Registr(), "ORG", Aifa(parametry.MapaAifo), false, VysledekKodType.OK, VysledekKodType.ISZR_STATUS_CHYBA);
			return new OrgOdhlasAifoResponseType
			{
				OdpovedInfo = info,
				MapaAifo = parametry.MapaAifo,
				OrgOdpoved = info.Status.VysledekKod == VysledekKodType.OK ? new OrgOdhlasAifoMessageOrgOdpovedType() : null
			};
		}
	}

	/// <summary>AISV: subscribes the persons whose ids (local AIFOs of the map) the request lists.</summary>
	public class GIszrAisvPrihlasId : GIszrOdberAppLogic
	{
		public AisvPrihlasIdResponseType IszrAisvPrihlasId(AisvPrihlasIdType parametry)
		{
			OdpovedInfoType info = NovaOdpovedInfo(PripravZadostInfo(parametry));
			info.Status = GIszrOdbery.Nastav(Config.RegistrDataSoubor, Registr(), "AISV", Aifa(parametry.MapaAifo, parametry.Zadost?.AisvPrihlasIdData?.PaisId), true, VysledekKodType.Item0, VysledekKodType.Item1);
			return new AisvPrihlasIdResponseType { OdpovedInfo = info, MapaAifo = parametry.MapaAifo };
		}
	}

	/// <summary>AISV: unsubscribes the persons whose ids (local AIFOs of the map) the request lists.</summary>
	public class GIszrAisvOdhlasId : GIszrOdberAppLogic
	{
		public AisvOdhlasIdResponseType IszrAisvOdhlasId(AisvOdhlasIdType parametry)
		{
			OdpovedInfoType info = NovaOdpovedInfo(PripravZadostInfo(parametry));
			info.Status = GIszrOdbery.Nastav(Config.RegistrDataSoubor, Registr(), "AISV", Aifa(parametry.MapaAifo, parametry.Zadost?.AisvOdhlasIdData?.PaisId), false, VysledekKodType.Item0, VysledekKodType.Item1);
			return new AisvOdhlasIdResponseType { OdpovedInfo = info, MapaAifo = parametry.MapaAifo };
		}
	}

	/// <summary>Base of the subscription clients: the AIFOs that a request names.</summary>
	public abstract class GIszrOdberAppLogic : GIszrWsAppLogic
	{
		/// <summary>Every AIFO of the map (ORG).</summary>
		protected static IEnumerable<byte[]> Aifa(MapaAifoType mapa)
		{
			return mapa?.Items == null ? Enumerable.Empty<byte[]>() : mapa.Items.Select(p => p?.GlobalniAifo);
		}

		/// <summary>The AIFO that the map gives to each listed id (AISV); an id the map lacks gives null.</summary>
		protected static IEnumerable<byte[]> Aifa(MapaAifoType mapa, PaisIdType[] idy)
		{
			return idy == null ? Enumerable.Empty<byte[]>() : idy.Select(id => GlobalniAifo(mapa, id?.Item as LokalniAifoType));
		}
	}
}
