// Stand-in for the register system: the base of its clients, which answer in the process from the
// register data file instead of calling the register's web services.
using System;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// A register client: holds the settings from its caller, fills the request header, and
	/// answers at once or, in asynchronous mode, queues the answer (GIszrFronta).
	/// </summary>
	public abstract class GIszrWsAppLogic : IGISZRConfigurable
	{
		private ISZRConfiguration m_config;
		private ISZRCallLogInformation m_callLogConfig;

		public void SetConfig(ISZRConfiguration iszrConfig)
		{
			m_config = iszrConfig;
		}

		public ISZRConfiguration GetConfig()
		{
			return m_config;
		}

		public void SetCallLogConfig(ISZRCallLogInformation callLogInformation)
		{
			m_callLogConfig = callLogInformation;
		}

		public ISZRCallLogInformation GetCallLogConfig()
		{
			return m_callLogConfig;
		}

		/// <summary>The settings; a call without them fails.</summary>
		protected ISZRConfiguration Config
		{
			get
			{
				if (m_config == null)
				{
					throw new InvalidOperationException("The register client has no configuration (SetConfig).");
				}
				return m_config;
			}
		}

		/// <summary>The status that the service gives to an accepted asynchronous request.</summary>
		protected virtual VysledekKodType AsyncVysledekKod
		{
			get { return VysledekKodType.OK; }
		}

		/// <summary>The register data, read from the file that the settings name.</summary>
		protected GIszrRegistr Registr()
		{
			return GIszrRegistr.Nacti(Config.RegistrDataSoubor);
		}

		/// <summary>
		/// The request header. When the caller sent none, the client stamps the time of the request
		/// and a new agenda request id into the settings' own header (ISZR_ZadostInfoIszr) and sends
		/// that header, as the client does before sending; the caller reads both from its settings.
		/// </summary>
		protected ZadostInfoType PripravZadostInfo(IszrZadostAbstractType zadost)
		{
			if (zadost.ZadostInfo == null)
			{
				ZadostInfoIszrType nastaveni = Config.ISZR_ZadostInfoIszr;
				nastaveni.CasZadosti = DateTime.Now;
				nastaveni.AgendaZadostId = Guid.NewGuid().ToString();
				zadost.ZadostInfo = nastaveni;
			}
			return zadost.ZadostInfo;
		}

		/// <summary>A successful answer header with a new register request id.</summary>
		protected static OdpovedInfoType NovaOdpovedInfo(ZadostInfoType zadostInfo)
		{
			return new OdpovedInfoType
			{
				Status = new StatusType { VysledekKod = VysledekKodType.OK },
				CasOdpovedi = DateTime.Now,
				IszrZadostId = Guid.NewGuid().ToString(),
				AgendaZadostId = zadostInfo.AgendaZadostId
			};
		}

		/// <summary>
		/// In synchronous mode the full answer. In asynchronous mode the full answer is queued under
		/// its request id and the caller gets the answer header only.
		/// </summary>
		protected T Odpovez<T>(T uplna) where T : IszrOdpovedAbstractType, new()
		{
			if (Config.WS_SyncMode)
			{
				return uplna;
			}
			GIszrFronta.Uloz(uplna.OdpovedInfo.IszrZadostId, uplna);
			return new T
			{
				OdpovedInfo = new OdpovedInfoType
				{
					Status = new StatusType { VysledekKod = AsyncVysledekKod },
					CasOdpovedi = uplna.OdpovedInfo.CasOdpovedi,
					IszrZadostId = uplna.OdpovedInfo.IszrZadostId,
					AgendaZadostId = uplna.OdpovedInfo.AgendaZadostId
				}
			};
		}

		/// <summary>The AIFO bytes that the request's map gives to a local id, or null.</summary>
		protected static byte[] GlobalniAifo(MapaAifoType mapa, LokalniAifoType lokalni)
		{
			if (mapa == null || mapa.Items == null || lokalni == null)
			{
				return null;
			}
			foreach (PrevodAifoType prevod in mapa.Items)
			{
				if (prevod != null && prevod.LokalniAifo != null && prevod.LokalniAifo.Value == lokalni.Value)
				{
					return prevod.GlobalniAifo;
				}
			}
			return null;
		}
	}
}
