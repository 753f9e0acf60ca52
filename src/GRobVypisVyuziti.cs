/*
 * Asks ISZR for a listing of how a person's ROB data were used and provided over a period, and on
 * success stores the request and an async answer record. The public method checks the AIFO, builds
 * the async parameters with a starting status code, and fills any missing period bound with a
 * default taken from a single reading of the current time. It passes the bounds to the private
 * method, which builds and sends the request. On OK the inherited save methods are called; on any
 * other result the code and its details are collected into m_sErrInfoTxt. Every exception leaves
 * as a GException that wraps the cause.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;

namespace Telvovio.SzrRob.Server
{
	public class GRobVypisVyuziti :	GRobCommon,
									IGRobVypisVyuziti
	{
		#region Constructors and Destructors

		public GRobVypisVyuziti() : base()
		{
		}

		#endregion Constructors and Destructors

		#region Public Methods

	/// <summary>
	/// Only the AIFO is required. The period bounds are optional and, when given, are used as they
	/// are without any check of their order. Even the argument check runs inside the try, so it
	/// reaches callers wrapped as GException 25600043.
	/// </summary>
	public RobVypisVyuzitiPoskytnutiResponseType RobVypisVyuziti
		(
			GString aifo,
			Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null,
			GDateTime casOd = null,
			GDateTime casDo = null
		)
	{
		try
		{
			if (aifo == null || aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(25600046, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
			}
			
			RobVypisVyuzitiPoskytnutiResponseType response = new RobVypisVyuzitiPoskytnutiResponseType();
			// na základě návratové hodnoty bude nastaven příznak úspěšného uložení požadavku
			Dictionary<ParametryAsyncUlozeni, GString> param;
			if (paramAsync != null)
			{
				// Copying keeps the Add below from changing the caller's dictionary. If the caller
				// already supplied KodStavuReklamace, that Add throws, and the error ends up as
				// GException 25600043.
				param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
			}
			else
			{
				param = new Dictionary<ParametryAsyncUlozeni, GString>();
			}
			
			param.Add(ParametryAsyncUlozeni.KodStavuReklamace, new GString("E154"));	// počáteční nastavení, vystyuduje se s novým kódem
			DateTime obdobiOd;
			DateTime obdobiDo;
			// The current time is read once, so both default ends come from the same instant. For
			// example, a call at 10:30:15 with no bounds asks for 10:30:15 on the same day a year
			// earlier up to 10:30:15 today; on 29 February, from 28 February a year earlier.
			GDateTime nyni = new GDateTime(DateTime.Now);
			if (casOd == null)
			{
				obdobiOd = new DateTime(	nyni.Year - 1, 
								nyni.Month, 
								Math.Min(nyni.Day, DateTime.DaysInMonth(nyni.Year - 1, nyni.Month)), 
								nyni.Hour,
								nyni.Minute,
								nyni.Second);
			}
			else
			{
				obdobiOd = casOd.Value;
			}
			if (casDo == null)
			{
				obdobiDo = (DateTime)nyni;
			}
			else
			{
				obdobiDo = casDo.Value;
			}

			response = RobVypisVyuzitiIszr(	aifo,
												obdobiOd,
												obdobiDo);


			switch (response.OdpovedInfo.Status.VysledekKod)
			{
				case VysledekKodType.OK:
					m_sErrInfoTxt = response.OdpovedInfo.Status.VysledekKod.ToString();
					// The period saved is the one actually sent, so defaulted bounds are stored
					// rather than the null arguments.
					RobUlozVypisVyuzitiRequest	(	aifo,
													new GDateTime(obdobiOd),
													new GDateTime(obdobiDo),
													response.OdpovedInfo,
													true);
					RobUlozAsyncOdpoved(response.OdpovedInfo.IszrZadostId, response.OdpovedInfo, new GInt16(10), new GInt16(-1),  param, true);
					break;
				// For any other code, m_sErrInfoTxt becomes the code followed, for each non-null
				// detail, by its subcode and, when present, its description, all separated by
				// spaces. For example, one detail with subcode S and description D gives "code S
				// D". Null entries are skipped, and nothing is saved.
				default:
					m_sErrInfoTxt = response.OdpovedInfo.Status.VysledekKod.ToString();
					if (response.OdpovedInfo.Status.VysledekDetail != null)
					{
						for (int i = 0; i < response.OdpovedInfo.Status.VysledekDetail.Length; i++)
						{
							if (response.OdpovedInfo.Status.VysledekDetail[i] != null)
							{
								m_sErrInfoTxt = m_sErrInfoTxt + " " + response.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
							}
							if (response.OdpovedInfo.Status.VysledekDetail[i] != null && response.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null)
							{
								m_sErrInfoTxt = m_sErrInfoTxt + " " + response.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
							}
						}
					}
					break;
			}

			return response;
		}
		catch (Exception ex)
		{
			throw new GException(25600043, 25600015, ex);
		}
	}

	#endregion Public Methods

	#region Protected Methods

	/// <summary>
		/// Požádá ISZR o výpis využití údajů ROB pro zadané AIFO za dané období.
		/// </summary>
		/// <exception cref="GException">Kód: 25600014.</exception>
		private RobVypisVyuzitiPoskytnutiResponseType RobVypisVyuzitiIszr	(	GString aifo,
													DateTime casOd,
													DateTime casDo)
		{
			try
			{
				RobVypisVyuzitiPoskytnutiResponseType response = new RobVypisVyuzitiPoskytnutiResponseType();

				RobVypisVyuzitiPoskytnutiType request = new RobVypisVyuzitiPoskytnutiType();
				GIszrRobVypisVyuzitiPoskytnuti requestObj = new GIszrRobVypisVyuzitiPoskytnuti();
				requestObj.SetConfig(this.m_iszrConfig);

				// mapa Aifo
				request.MapaAifo = new MapaAifoType();
				// Local AIFO 1 is the only mapping entry and is the value the request data refer
				// to below. An invalid Base64 AIFO throws FormatException here, which is wrapped
				// as 25600044 and then as 25600043 by the caller.
				request.MapaAifo.Items = new PrevodAifoType[] { new PrevodAifoType() { LokalniAifo = new LokalniAifoType() { Value = 1 }, GlobalniAifo = Convert.FromBase64String(aifo) } };
				request.MapaAifo.nacistData = true;
				request.MapaAifo.nacistDataSpecified = true;

				// zadost
				request.Zadost = new RobVypisVyuzitiPoskytnutiTypeZadost();

				request.Zadost.RobVypisVyuzitiPoskytnutiData = new RobVypisVyuzitiPoskytnutiDataType();
				request.Zadost.RobVypisVyuzitiPoskytnutiData.Item = new LokalniAifoType(){Value = 1};
				request.Zadost.RobVypisVyuzitiPoskytnutiData.CasOd = casOd;
				request.Zadost.RobVypisVyuzitiPoskytnutiData.CasDo = casDo;
				request.Zadost.RobVypisVyuzitiPoskytnutiData.CasDoSpecified = true;

				// The response is returned without checking its status, so the caller decides what
				// to store and what to report.
				response = requestObj.IszrRobVypisVyuzitiPoskytnuti(request);

				return response;
			}
			catch (Exception ex)
			{
				throw new GException(25600044, 25600014, ex);
			}
		}

		#endregion Protected Methods
	}
}
