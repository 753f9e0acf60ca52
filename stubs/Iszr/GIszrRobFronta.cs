// Stand-in for the register system: its queue service for asynchronous answers, the ROB usage report
// and the complaint about ROB data, answering in the process.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Hands out the full answer that an asynchronous service queued (GIszrFronta) for the request id
	/// asked for: status Item0 and the answer in ObjectResults. An id with no answer waiting (unknown
	/// or already handed out) gets status Item1 with the sub-code Item19, "not ready, ask later", and
	/// no ObjectResults.
	/// </summary>
	public class GIszrAsyncOdpovedZFrontyGINIS : GIszrWsAppLogic
	{
		public IszrAsyncOdpovedZFrontyResponseTypeGINIS IszrAsyncOdpovedZFrontyParsed(IszrAsyncOdpovedZFrontyType parametry)
		{
			string id = parametry.Zadost?.IszrAsyncOdpovedZFrontyData?.IszrZadostId;
			IszrOdpovedAbstractType uplna = GIszrFronta.Vydej(id) as IszrOdpovedAbstractType;
			OdpovedInfoType info = new OdpovedInfoType { CasOdpovedi = DateTime.Now, IszrZadostId = id };
			if (uplna == null)
			{
				info.Status = new StatusType
				{
					VysledekKod = VysledekKodType.Item1,
					VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item19, VysledekPopis = "Odpověď na žádost " + id + " ve frontě není." } }
				};
				return new IszrAsyncOdpovedZFrontyResponseTypeGINIS { IszrResult = new IszrAsyncOdpovedZFrontyResponseType { OdpovedInfo = info } };
			}
			info.Status = new StatusType { VysledekKod = VysledekKodType.Item0 };
			info.AgendaZadostId = uplna.OdpovedInfo.AgendaZadostId;
			info.RegOdpovedId = uplna.OdpovedInfo.RegOdpovedId;
			return new IszrAsyncOdpovedZFrontyResponseTypeGINIS
			{
				IszrResult = new IszrAsyncOdpovedZFrontyResponseType { OdpovedInfo = info },
				ObjectResults = new object[] { uplna }
			};
		}
	}

	/// <summary>
	/// The usage report of a person's ROB data: the provisions of the data of the person whose AIFO
	/// the request maps (GIszrPoskytnuti) made from CasOd up to CasDo (when specified), oldest first.
	/// Each entry is a provision (VyuzitiPoskytnuti "Poskytnuti"); Subjekt is the receiving AIS and
	/// SeznamUdaju names the service that gave the data. ROB status: Item2 with the sub-code Item7
	/// when the report lists entries, OK when it lists none, Item1 when the register does not hold
	/// the person. The service is asynchronous in either mode: it answers OK with the request id and
	/// queues the full answer.
	/// </summary>
	public class GIszrRobVypisVyuzitiPoskytnuti : GIszrWsAppLogic
	{
		public RobVypisVyuzitiPoskytnutiResponseType IszrRobVypisVyuzitiPoskytnuti(RobVypisVyuzitiPoskytnutiType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobVypisVyuzitiPoskytnutiDataType data = parametry.Zadost?.RobVypisVyuzitiPoskytnutiData;
			RobVypisVyuzitiPoskytnutiResponseType odpoved = new RobVypisVyuzitiPoskytnutiResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			odpoved.OdpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			RobVypisVyuzitiPoskytnutiDataResponseType vypis = new RobVypisVyuzitiPoskytnutiDataResponseType();
			byte[] aifo = GlobalniAifo(parametry.MapaAifo, data?.Item);
			if (Registr().OsobaPodleAifo(aifo) == null)
			{
				vypis.RobAplikacniStatus = GIszrRobData.Nenalezeno("Osoba s AIFO " + (aifo == null ? "" : Convert.ToBase64String(aifo)) + " není v registru obyvatel.");
				vypis.VyuzitiPoskytnuti = new RobVypisVyuzitiPoskytnutiDataResponseTypeVyuzitiPoskytnuti[0];
			}
			else
			{
				vypis.VyuzitiPoskytnuti = GIszrPoskytnuti.Vypis(Convert.ToBase64String(aifo))
					.Where(z => z.Cas >= data.CasOd && (!data.CasDoSpecified || z.Cas <= data.CasDo))
					.OrderBy(z => z.Cas)
					.Select(z => new RobVypisVyuzitiPoskytnutiDataResponseTypeVyuzitiPoskytnuti
					{
						VyuzitiPoskytnuti = "Poskytnuti",
						Agenda = z.Agenda,
						Subjekt = z.Ais.ToString(),
						Uzivatel = z.Uzivatel,
						Ovm = z.Ovm,
						CasVyuziti = z.Cas,
						DuvodUcel = z.DuvodUcel,
						SeznamUdaju = z.Sluzba,
						AgendaZadostId = z.AgendaZadostId,
						IszrZadostId = z.IszrZadostId
					}).ToArray();
				vypis.RobAplikacniStatus = vypis.VyuzitiPoskytnuti.Length == 0
					? new RobAplikacniStatusType { VysledekRobKodType = VysledekKodType.OK }
					: new RobAplikacniStatusType
					{
						VysledekRobKodType = VysledekKodType.Item2,
						VysledekDetail = new[] { new VysledekDetailRobType { VysledekSubKod = VysledekSubKodRobType.Item7, VysledekPopis = "Výpis obsahuje " + vypis.VyuzitiPoskytnuti.Length + " záznamů o poskytnutí údajů." } }
					};
			}
			odpoved.RobOdpoved = new RobVypisVyuzitiPoskytnutiResponseTypeRobOdpoved { RobVypisVyuzitiPoskytnutiDataResponse = vypis };
			return GIszrRobHledani.Zarad(odpoved);
		}
	}

	/// <summary>One complaint as the register received it.</summary>
	public sealed class GIszrReklamace
	{
		public DateTime Cas { get; set; }
		/// <summary>The person's AIFO, Base64.</summary>
		public string Aifo { get; set; }
		public string PopisReklamace { get; set; }
		public string Zduvodneni { get; set; }
		public RobZmenObyvateleDataType NavrhovaneHodnoty { get; set; }
		public ZadostInfoType ZadostInfo { get; set; }
		public string IszrZadostId { get; set; }

		private static readonly List<GIszrReklamace> s_reklamace = new List<GIszrReklamace>();

		/// <summary>The complaints about the person with this AIFO (Base64), in the order received.</summary>
		public static GIszrReklamace[] Vypis(string aifo)
		{
			lock (s_reklamace)
			{
				return s_reklamace.Where(r => r.Aifo == aifo).ToArray();
			}
		}

		internal static void Zaznamenej(GIszrReklamace reklamace)
		{
			lock (s_reklamace)
			{
				s_reklamace.Add(reklamace);
			}
		}
	}

	/// <summary>
	/// Receives a complaint about the ROB data of the person that the proposal's Aifo (a local AIFO
	/// of the request's map) names. A person the register holds: the complaint is recorded
	/// (GIszrReklamace) and the answer is OK, at once in either mode (the complaint is handed on;
	/// its outcome is not part of this answer). Otherwise status Item1 and nothing is recorded.
	/// </summary>
	public class GIszrReklamujUdajeRob : GIszrWsAppLogic
	{
		public IszrReklamujUdajeRobResponseType IszrReklamujUdajeRob(IszrReklamujUdajeRobType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			IszrReklamujUdajeRobDataType1 data = parametry.Zadost?.IszrReklamujUdajeRobData;
			RobZmenObyvateleDataType navrh = data?.NavrhovaneHodnoty?.RobZmenObyvateleData;
			IszrReklamujUdajeRobResponseType odpoved = new IszrReklamujUdajeRobResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			byte[] aifo = navrh?.Aifo == null ? null : GlobalniAifo(parametry.MapaAifo, new LokalniAifoType { Value = navrh.Aifo.Value });
			if (Registr().OsobaPodleAifo(aifo) == null)
			{
				odpoved.OdpovedInfo.Status = new StatusType
				{
					VysledekKod = VysledekKodType.Item1,
					VysledekDetail = new[] { new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item1, VysledekPopis = "Reklamace se netýká osoby v registru obyvatel." } }
				};
				return odpoved;
			}
			GIszrReklamace.Zaznamenej(new GIszrReklamace
			{
				Cas = odpoved.OdpovedInfo.CasOdpovedi,
				Aifo = Convert.ToBase64String(aifo),
				PopisReklamace = data.PopisReklamace,
				Zduvodneni = data.Zduvodneni,
				NavrhovaneHodnoty = navrh,
				ZadostInfo = zadostInfo,
				IszrZadostId = odpoved.OdpovedInfo.IszrZadostId
			});
			return odpoved;
		}
	}
}
