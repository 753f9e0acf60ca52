// Stand-in for the register system: its eIdentity client, which maps a BSI to the AIFO that the
// person has in the asking agenda, from the register data file.
using System.Collections.Generic;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// Maps each BSI of the request to the AIFO of the request's agenda. It always answers at once:
	/// its callers do not queue it.
	/// </summary>
	public class GIszrEidentitaCtiAifo : GIszrWsAppLogic
	{
		public IszrEidentitaCtiAifoResponseType IszrEidentitaCtiAifo(IszrEidentitaCtiAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			IszrEidentitaCtiAifoResponseType odpoved = new IszrEidentitaCtiAifoResponseType { OdpovedInfo = NovaOdpovedInfo(zadostInfo) };
			GIszrRegistr registr = Registr();

			// Local AIFO ids are given from 1 in the order of the BSIs found.
			List<PrevodAifoType> prevody = new List<PrevodAifoType>();
			List<VysledekDetailType> nenalezene = new List<VysledekDetailType>();
			PrevodBsiType[] bsis = parametry.MapaBsi?.Items ?? new PrevodBsiType[0];
			foreach (PrevodBsiType prevod in bsis)
			{
				string bsi = prevod?.GlobalniBsi?.Value;
				byte[] aifo = bsi == null ? null : registr.AifoEidentity(bsi, zadostInfo.Agenda);
				if (aifo == null)
				{
					nenalezene.Add(new VysledekDetailType
					{
						VysledekSubKod = VysledekSubKodType.Item1,
						VysledekPopis = "BSI " + bsi + " nemá v agendě " + zadostInfo.Agenda + " AIFO."
					});
					continue;
				}
				prevody.Add(new PrevodAifoType
				{
					LokalniAifo = new LokalniAifoType { Value = prevody.Count + 1 },
					GlobalniAifo = aifo,
					agenda = zadostInfo.Agenda
				});
			}

			NiaAplikacniStatusType status = new NiaAplikacniStatusType { VysledekKod = VysledekKodType.OK };
			if (prevody.Count == 0)
			{
				status.VysledekKod = VysledekKodType.Item1;
				status.VysledekDetail = nenalezene.Count > 0 ? nenalezene.ToArray() : new[]
				{
					new VysledekDetailType { VysledekSubKod = VysledekSubKodType.Item1, VysledekPopis = "Žádost neuvádí BSI." }
				};
			}
			else
			{
				odpoved.MapaAifo = new MapaAifoType { lokalniAifoOd = 1, Items = prevody.ToArray() };
			}
			odpoved.EidentitaOdpoved = new IszrEidentitaCtiAifoResponseTypeEidentitaOdpoved
			{
				EidentitaCtiAifoDataResponse = new EidentitaCtiAifoDataResponseType { AplikacniStatus = status }
			};
			return odpoved;
		}
	}
}
