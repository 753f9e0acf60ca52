/*
 * Files a complaint about a person's ROB data with ISZR and, if ISZR accepts it, records the
 * complaint for later asynchronous handling. The public method checks the AIFO and the complaint
 * text, then builds the async parameter set with a starting complaint status code. It then calls
 * the private method, which builds the request around a mapping of the Base64 global AIFO to local
 * AIFO 1 and sends it. Only an OK result causes the complaint request and the async answer to be
 * saved through inherited methods. Every failure, including the argument checks, is thrown as a
 * GException that wraps the cause.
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
	public class GRobReklamujUdaje :	GRobCommon,
										IGRobReklamujUdaje
	{
		#region Constructors and Destructors

		public GRobReklamujUdaje() : base()
		{

		}

		#endregion Constructors and Destructors

		#region Public Methods

		/// <summary>
		/// Requires a non-empty AIFO and complaint description. The checks throw inside the try, so
		/// callers receive them wrapped in GException 25600053 rather than as
		/// GArgumentNullException.
		/// </summary>
		public IszrReklamujUdajeRobResponseType ReklamujUdajeRob(	GString aifo,
																	GString popisReklamace, 
																	GString zduvodneni,
																	IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty,
																	Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				if (aifo == null || aifo.IsNullOrEmpty)
				{
					throw new GArgumentNullException(34200076, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
				}
				if (popisReklamace == null || popisReklamace.IsNullOrEmpty)
				{
					throw new GArgumentNullException(25600052, MethodBase.GetCurrentMethod().GetParameters()[1].Name);
				}

				IszrReklamujUdajeRobResponseType response = new IszrReklamujUdajeRobResponseType();
				Dictionary<ParametryAsyncUlozeni, GString> param;
				if (paramAsync != null)
				{
					// Copying leaves the caller's dictionary untouched by the Add below. If the
					// caller already supplied KodStavuReklamace, that Add throws
					// ArgumentException, which reaches the caller wrapped as GException 25600053.
					param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
				}
				else
				{
					param = new Dictionary<ParametryAsyncUlozeni, GString>();
				}

				// E-62 Souhlas s reklamovaným zápisem byl předán poskytovateli.
				param.Add(ParametryAsyncUlozeni.KodStavuReklamace, new GString("E62"));	// počáteční nastavení, vystyuduje se s novým kódem

				response = ReklamujUdajeRobIszr(aifo, popisReklamace, zduvodneni, navrhovaneHodnoty);
				// The result code text is written to m_sErrInfoTxt whenever ISZR answers, whether
				// or not the result is OK.
				m_sErrInfoTxt = response.OdpovedInfo.Status.VysledekKod.ToString();
				// Only OK saves the complaint and the async record. Any other code returns the
				// response as it is and stores nothing.
				switch (response.OdpovedInfo.Status.VysledekKod)
				{
					case VysledekKodType.OK:
						RobUlozReklamaceUdajuRequest(aifo, popisReklamace, zduvodneni, navrhovaneHodnoty, response.OdpovedInfo, true);
						RobUlozAsyncOdpoved(response.OdpovedInfo.IszrZadostId, response.OdpovedInfo, new GInt16(10), new GInt16(-1), param, true);
						break;
				}

				return response;
			}
			catch (Exception ex)
			{
				throw new GException(25600053, 25600019, ex);
			}//catch
		}

		#endregion Public Methods

		#region Protected Methods

		/// <summary>
		/// Odešle do ISZR reklamaci údajů ROB pro zadané AIFO.
		/// </summary>
		/// <exception cref="GException">Kód: 25600020.</exception>
		private IszrReklamujUdajeRobResponseType ReklamujUdajeRobIszr(GString aifo,
																	GString popisReklamace,
																	GString zduvodneni,
																	IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty)
		{
			try
			{
				IszrReklamujUdajeRobResponseType response = new IszrReklamujUdajeRobResponseType();

				IszrReklamujUdajeRobType request = new IszrReklamujUdajeRobType();
				GIszrReklamujUdajeRob requestObj = new GIszrReklamujUdajeRob();
				requestObj.SetConfig(this.m_iszrConfig);
				
				// mapa Aifo
				request.MapaAifo = new MapaAifoType();
				// The request refers to the person only as local AIFO 1, and this single mapping
				// entry links it to the global AIFO decoded from Base64. An invalid Base64 value
				// throws FormatException here, which is wrapped first as 25600054 and then as
				// 25600053 by the caller.
				request.MapaAifo.Items = new PrevodAifoType[] { new PrevodAifoType() { LokalniAifo = new LokalniAifoType() { Value = 1 }, GlobalniAifo = Convert.FromBase64String(aifo) } };
				request.MapaAifo.nacistData = true;
				request.MapaAifo.nacistDataSpecified = true;
				

				// zadost
				request.Zadost = new IszrReklamujUdajeRobTypeZadost();

				request.Zadost.IszrReklamujUdajeRobData = new IszrReklamujUdajeRobDataType1();
				request.Zadost.IszrReklamujUdajeRobData.PopisReklamace = popisReklamace.ToString();
				request.Zadost.IszrReklamujUdajeRobData.Zduvodneni = zduvodneni.ToString();



				// The caller's proposed values are sent as given, except that the person AIFO is
				// set to local AIFO 1 with its state flagged as set and the person type is set to
				// F, replacing whatever the caller filled in.
				request.Zadost.IszrReklamujUdajeRobData.NavrhovaneHodnoty = navrhovaneHodnoty;
				request.Zadost.IszrReklamujUdajeRobData.NavrhovaneHodnoty.RobZmenObyvateleData.Aifo = new LokalniAifoStavType() { Value = 1, stavSpecified = true };
				request.Zadost.IszrReklamujUdajeRobData.NavrhovaneHodnoty.RobZmenObyvateleData.TypOsoby = TypOsobyType.F;






				response = requestObj.IszrReklamujUdajeRob(request);

				return response;
			}
			catch (Exception ex)
			{
				throw new GException(25600054, 25600020, ex);
			}
		}

		#endregion Protected Methods
	}
}
