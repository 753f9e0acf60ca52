/*
 * Sends a robust query about a person's data to the external register service in two request
 * variants, records what came back and turns the result into stored rows or a dataset.
 * RobCtiPodleUdaju and RobCtiPodleUdaju2 call RobCtiIszr or RobCtiIszr2, which attach the checked
 * data list and call the service. They then rebuild the shared m_sErrInfoTxt from the result
 * codes. Next they either store the returned persons or, in non-sync mode with an undetermined
 * result, queue the reply for asynchronous handling. The Data methods run that full path first,
 * then turn each returned person into one row of a GSzrsrobDataSet. RobCtiIszr also writes a
 * protocol entry after each call, on success and on failure, when its event category exists.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.General.GeneratedBy;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationServer;
using Telvovio.Gin.Server;


namespace Telvovio.SzrRob.Server
{
	/// <summary>
	/// Helper Aplikační logika pro Robustního dotazu v identitním registru podle údajů
	/// </summary>
	/// <revision maj_ver="4" min_ver="90" build="320"></revision>

	public partial class GRobCtiPodleUdaju : GRobCommon, IGRobCtiPodleUdaju, IGObject, IGAppLogic, IGSzrCommon, IGRobCommon, GALServerGenerator482
	{
		/// <summary>
		/// Metoda slouží ke kompletnímu provedení dotazu na robustní čtení údajů nad IXS SZR
		/// </summary>
		/// <param name="parametry">Identifikátor žádosti do SZR</param>
		/// <param name="paramAsync">Parametry asynchroních dávek</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="26" build="12"></revision>
		public RobCtiPodleUdajuResponseType RobCtiPodleUdaju(RobCtiPodleUdajuType parametry, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				// If the parameters have no pauAppEvnId entry, TryGetValue below replaces this
				// starting value with the type's default, and that value goes to RobCtiIszr as the
				// ESU id.
				GString sAppEvnId = GString.Null;


				RobCtiPodleUdajuResponseType oRobOdpoved = new RobCtiPodleUdajuResponseType();

				// Works on a copy so that adding the batch type does not change the caller's
				// dictionary. If the caller already supplied pauTypDavky, Add throws
				// ArgumentException, which the general catch wraps as GException 25600020.
				Dictionary<ParametryAsyncUlozeni, GString> oNewParamAsync = paramAsync != null ? new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync) : new Dictionary<ParametryAsyncUlozeni, GString>();
				// Tags the batch of this request variant; RobCtiPodleUdaju2 uses its own tag.
				oNewParamAsync.Add(ParametryAsyncUlozeni.pauTypDavky, new GString("E05"));

				oNewParamAsync.TryGetValue(ParametryAsyncUlozeni.pauAppEvnId, out sAppEvnId);

				//Odeslání na IXS SZR
				oRobOdpoved = this.RobCtiIszr(parametry, sAppEvnId);

				// m_sErrInfoTxt is replaced only when OdpovedInfo exists; otherwise it keeps the
				// text from the previous call on this instance.
				if (oRobOdpoved.OdpovedInfo != null)
				{
					// Builds a space-separated text: result code, then for each non-null detail
					// its subcode and description if present. For example, code C with one detail
					// (subcode S, description "d") gives "C S d".
					m_sErrInfoTxt = oRobOdpoved.OdpovedInfo.Status.VysledekKod.ToString();

					// Null entries in the detail array are skipped, so a gap in the array adds
					// nothing to the text.
					if (oRobOdpoved.OdpovedInfo.Status.VysledekDetail != null)
						for (int j = 0; j < oRobOdpoved.OdpovedInfo.Status.VysledekDetail.Length; j++)
						{
							if (oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j] != null)
								m_sErrInfoTxt += " " + oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j].VysledekSubKod.ToString();

							if (oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j] != null && oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis != null)
								m_sErrInfoTxt += " " + oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis;
						}


					// The application status code and its details are appended after the transport
					// status, using the same subcode and description pattern.
					if (oRobOdpoved.RobOdpoved != null)
					{
						// Expects RobCtiPodleUdajuDataResponse and its RobAplikacniStatus to be
						// present whenever RobOdpoved is; a missing one surfaces as GException
						// 25600020.
						m_sErrInfoTxt += " " + oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekRobKodType.ToString();
						if (oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail != null)
							for (int j = 0; j < oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail.Length; j++)
							{
								if (oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail[j] != null)
									m_sErrInfoTxt += " " + oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail[j].VysledekSubKod.ToString();

								if (oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail[j] != null && oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail[j].VysledekPopis != null)
									m_sErrInfoTxt += " " + oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus.VysledekDetail[j].VysledekPopis;
							}
					}
				}

				// Exactly one of two outcomes is possible: a response with data may be stored, and
				// a response without data may be queued.
				if (oRobOdpoved.RobOdpoved != null)
				{
					// Persons are stored only when the list exists, the result code is not
					// Nalezen, and the local-to-global id map came back. This line also reads
					// OdpovedInfo.Status directly, so it relies on OdpovedInfo being set whenever
					// RobOdpoved is.
					if ((oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.Osoba != null) //aifose nás nezajímají
						&& (oRobOdpoved.OdpovedInfo.Status.VysledekKod != VysledekKodType.Nalezen)
						&& (oRobOdpoved.MapaAifo != null)
					   )
					{
						// RobUlozOsoby receives the whole response, including the id map that the
						// stored rows need.
						RobUlozOsoby(oRobOdpoved, true);
					}
				}
				else
				{
					// Queuing happens only when the service is not configured for sync mode and
					// the result is Neurceno. With the ?. operator, a missing OdpovedInfo compares
					// unequal, so nothing is queued in that case.
					if ((!m_iszrConfig.WS_SyncMode)
						&& (oRobOdpoved.OdpovedInfo?.Status.VysledekKod == VysledekKodType.Neurceno)
					   )
						RobUlozAsyncOdpoved(
							oRobOdpoved.OdpovedInfo.IszrZadostId,
							oRobOdpoved.OdpovedInfo,
							new GInt16(10),
							new GInt16(-1),
							oNewParamAsync,
							true);
				}
				// The same response object is returned whatever branch ran, so callers see the raw
				// register answer and not what was stored.
				return oRobOdpoved;
			}
			catch (GNonFatalException dexcErr)
			{
				// Non-fatal exceptions pass through unchanged so callers can tell them apart from
				// the wrapped failures below.
				throw dexcErr;
			}
			catch (Exception eErr)
			{
				// Any other failure, including one from RobCtiIszr or the storing step, is wrapped
				// with this method's own code and the shared code 25600005.
				throw new GException(
					25600020,
					25600005,
					eErr
					);
			}
		}


		/// <summary>
		/// Metoda slouží ke kompletnímu provedení dotazu na robustní čtení údajů nad IXS SZR a navrácení dat v dataset
		/// </summary>
		/// <param name="parametry">Identifikátor žádosti do SZR</param>
		/// <param name="odpovedInfo">Parametry odpovědi</param>
		/// <param name="robAplikacniStatus">Parametry aplikační odpovědi</param>
		/// <param name="paramAsync">Parametry asynchroních dávek</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="26" build="12"></revision>
		public GSzrsrobDataSet RobCtiPodleUdajuData(
						RobCtiPodleUdajuType parametry,
						out OdpovedInfoType odpovedInfo,
						out RobAplikacniStatusType robAplikacniStatus,
						Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null
						)
		{
			try
			{
				RobCtiPodleUdajuResponseType oRobOdpoved = new RobCtiPodleUdajuResponseType();
				GSzrsrobDataSet oGSzrsrobData = new GSzrsrobDataSet();
				GSzrsrobDataSet oGSzrsrobDataTmp = new GSzrsrobDataSet();

				// Runs the full query, so the storing and queuing side effects also happen before
				// any dataset is built.
				oRobOdpoved = this.RobCtiPodleUdaju(parametry, paramAsync);

				odpovedInfo = oRobOdpoved.OdpovedInfo;

				// Stays null when the register returned no data block; odpovedInfo is passed on as
				// received, even if it is null.
				robAplikacniStatus = null;

				if (oRobOdpoved.RobOdpoved != null)
				{
					robAplikacniStatus = oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.RobAplikacniStatus;

					// Uses the same three conditions as the storing step, so the dataset holds
					// exactly the persons that were stored.
					if ((oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.Osoba != null) //aifose nás nezajímají
						&& (oRobOdpoved.OdpovedInfo.Status.VysledekKod != VysledekKodType.Nalezen)
						&& (oRobOdpoved.MapaAifo != null)
					   )
					{
						// Maps each local id to the Base64 text of its global id. A repeated local
						// id in MapaAifo makes Add throw, and the error ends as GException
						// 25600021.
						Dictionary<int, string> oLokGlbAifo = new Dictionary<int, string>();

						for (int i = 0; i < oRobOdpoved.MapaAifo.Items.Length; i++)
						{
							oLokGlbAifo.Add(oRobOdpoved.MapaAifo.Items[i].LokalniAifo.Value, Convert.ToBase64String(oRobOdpoved.MapaAifo.Items[i].GlobalniAifo));
						}

						foreach (RobCtiPodleUdajuDataResponseTypeOsoba odata in oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse.Osoba)
						{
							if (oRobOdpoved.MapaAifo != null)
							{
								// A person whose local id is missing from the map throws
								// KeyNotFoundException here. NaplnSzrsrobDataSet builds a
								// temporary dataset for one person, and only its first row is
								// imported.
								oGSzrsrobDataTmp = this.NaplnSzrsrobDataSet(new GString(oLokGlbAifo[odata.Aifo.Value]), odata, oRobOdpoved.OdpovedInfo, 10);
								// ImportRow copies the row into the result table, so the temporary
								// dataset can be replaced on the next pass.
								oGSzrsrobData.Szrsrob.ImportRow(oGSzrsrobDataTmp.Szrsrob.Rows[0]);
							}
						}
					}
				}

				// Returns an empty dataset, never null, when nothing qualified.
				return oGSzrsrobData;
			}
			catch (GNonFatalException dexcErr)
			{
				throw dexcErr;
			}
			catch (Exception eErr)
			{
				throw new GException(
					25600021,
					25600005,
					eErr
					);
			}
		}



		/// <summary>
		/// Metoda slouží ke kompletnímu provedení dotazu na robustní čtení údajů nad IXS SZR
		/// </summary>
		/// <param name="parametry">Identifikátor žádosti do SZR</param>
		/// <param name="paramAsync">Parametry asynchroních dávek</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="35" build="13"></revision>
		public RobCtiPodleUdaju2ResponseType RobCtiPodleUdaju2(RobCtiPodleUdaju2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
		{
			try
			{
				RobCtiPodleUdaju2ResponseType oRobOdpoved = new RobCtiPodleUdaju2ResponseType();


				Dictionary<ParametryAsyncUlozeni, GString> oNewParamAsync = paramAsync != null ? new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync) : new Dictionary<ParametryAsyncUlozeni, GString>();
				// Differs from RobCtiPodleUdaju in batch tag, reads no pauAppEvnId, and passes no
				// ESU id to the service call. The same duplicate-key rule for pauTypDavky applies.
				oNewParamAsync.Add(ParametryAsyncUlozeni.pauTypDavky, new GString("E278"));


				//Odeslání na IXS SZR
				oRobOdpoved = this.RobCtiIszr2(parametry);

				// Builds m_sErrInfoTxt in the same format as RobCtiPodleUdaju, but from
				// RobCtiPodleUdaju2DataResponse.
				if (oRobOdpoved.OdpovedInfo != null)
				{
					m_sErrInfoTxt = oRobOdpoved.OdpovedInfo.Status.VysledekKod.ToString();

					if (oRobOdpoved.OdpovedInfo.Status.VysledekDetail != null)
						for (int j = 0; j < oRobOdpoved.OdpovedInfo.Status.VysledekDetail.Length; j++)
						{
							if (oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j] != null)
								m_sErrInfoTxt += " " + oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j].VysledekSubKod.ToString();

							if (oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j] != null && oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis != null)
								m_sErrInfoTxt += " " + oRobOdpoved.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis;
						}


					if (oRobOdpoved.RobOdpoved != null)
					{
						m_sErrInfoTxt += " " + oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekRobKodType.ToString();
						if (oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail != null)
							for (int j = 0; j < oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail.Length; j++)
							{
								if (oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail[j] != null)
									m_sErrInfoTxt += " " + oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail[j].VysledekSubKod.ToString();

								if (oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail[j] != null && oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail[j].VysledekPopis != null)
									m_sErrInfoTxt += " " + oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus.VysledekDetail[j].VysledekPopis;
							}
					}
				}

				// Same store-or-queue choice as the first variant, with RobUlozOsoby2 storing the
				// persons.
				if (oRobOdpoved.RobOdpoved != null)
				{
					if ((oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.Osoba != null) //aifose nás nezajímají
						&& (oRobOdpoved.OdpovedInfo.Status.VysledekKod != VysledekKodType.Nalezen)
						&& (oRobOdpoved.MapaAifo != null)
					   )
					{
						RobUlozOsoby2(oRobOdpoved, true);
					}
				}
				else
				{
					if ((!m_iszrConfig.WS_SyncMode)
						&& (oRobOdpoved.OdpovedInfo?.Status.VysledekKod == VysledekKodType.Neurceno)
					   )
						RobUlozAsyncOdpoved(
							oRobOdpoved.OdpovedInfo.IszrZadostId,
							oRobOdpoved.OdpovedInfo,
							new GInt16(10),
							new GInt16(-1),
							oNewParamAsync,
							true);
				}
				return oRobOdpoved;
			}
			catch (GNonFatalException dexcErr)
			{
				throw dexcErr;
			}
			catch (Exception eErr)
			{
				// Here the specific and shared error codes are the same number, unlike the first
				// variant.
				throw new GException(
					34200002,
					34200002,
					eErr
					);
			}
		}


		/// <summary>
		/// Metoda slouží ke kompletnímu provedení dotazu na robustní čtení údajů nad IXS SZR a navrácení dat v dataset
		/// </summary>
		/// <param name="parametry">Identifikátor žádosti do SZR</param>
		/// <param name="odpovedInfo">Parametry odpovědi</param>
		/// <param name="robAplikacniStatus">Parametry aplikační odpovědi</param>
		/// <param name="paramAsync">Parametry asynchroních dávek</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="35" build="13"></revision>
		public GSzrsrobDataSet RobCtiPodleUdaju2Data(
						RobCtiPodleUdaju2Type parametry,
						out OdpovedInfoType odpovedInfo,
						out RobAplikacniStatusType robAplikacniStatus,
						Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null
						)
		{
			try
			{
				RobCtiPodleUdaju2ResponseType oRobOdpoved = new RobCtiPodleUdaju2ResponseType();
				GSzrsrobDataSet oGSzrsrobData = new GSzrsrobDataSet();
				GSzrsrobDataSet oGSzrsrobDataTmp = new GSzrsrobDataSet();

				// Mirrors RobCtiPodleUdajuData for the second variant. The person element type is
				// the same class, so the same NaplnSzrsrobDataSet call fills the rows.
				oRobOdpoved = this.RobCtiPodleUdaju2(parametry, paramAsync);

				odpovedInfo = oRobOdpoved.OdpovedInfo;

				robAplikacniStatus = null;

				if (oRobOdpoved.RobOdpoved != null)
				{
					robAplikacniStatus = oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.RobAplikacniStatus;

					if ((oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.Osoba != null) //aifose nás nezajímají
						&& (oRobOdpoved.OdpovedInfo.Status.VysledekKod != VysledekKodType.Nalezen)
						&& (oRobOdpoved.MapaAifo != null)
					   )
					{
						// The same rules for duplicate and missing local ids apply; failures end
						// as GException 34200003.
						Dictionary<int, string> oLokGlbAifo = new Dictionary<int, string>();

						for (int i = 0; i < oRobOdpoved.MapaAifo.Items.Length; i++)
						{
							oLokGlbAifo.Add(oRobOdpoved.MapaAifo.Items[i].LokalniAifo.Value, Convert.ToBase64String(oRobOdpoved.MapaAifo.Items[i].GlobalniAifo));
						}

						foreach (RobCtiPodleUdajuDataResponseTypeOsoba odata in oRobOdpoved.RobOdpoved.RobCtiPodleUdaju2DataResponse.Osoba)
						{
							if (oRobOdpoved.MapaAifo != null)
							{
								oGSzrsrobDataTmp = this.NaplnSzrsrobDataSet(new GString(oLokGlbAifo[odata.Aifo.Value]), odata, oRobOdpoved.OdpovedInfo, 10);
								oGSzrsrobData.Szrsrob.ImportRow(oGSzrsrobDataTmp.Szrsrob.Rows[0]);
							}
						}
					}
				}

				return oGSzrsrobData;
			}
			catch (GNonFatalException dexcErr)
			{
				throw dexcErr;
			}
			catch (Exception eErr)
			{
				throw new GException(
					34200003,
					34200003,
					eErr
					);
			}
		}



		/// <summary>
		/// Metoda provolá službu robustního dotazu v identitním registru podle údajů zastřešující metodu Iszr - RobCtiPodleUdaju
		/// </summary>
		/// <param name="parametry">Identifikátor žádosti do SZR</param>
		/// <param name="ixsEsu">Číslo ESÚ pokud existuje</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="26" build="12"></revision>
		private RobCtiPodleUdajuResponseType RobCtiIszr(RobCtiPodleUdajuType parametry, string ixsEsu = "")
		{
			// An empty sErr means success to the finally block; either catch sets it before
			// rethrowing.
			string sErr = "";
			string sEvnPopis = "Akce: [Ověření v SZR ROB]";
			// Created up front so the finally block has a non-null object even if the service call
			// throws. In that case it has no RobOdpoved, so no result or status is logged.
			RobCtiPodleUdajuResponseType oRobOdpoved = new RobCtiPodleUdajuResponseType();
			GIszrRobCtiPodleUdaju oIszrWs = new GIszrRobCtiPodleUdaju();


			try
			{
				oIszrWs.SetConfig(m_iszrConfig);
				oIszrWs.SetCallLogConfig(m_iszrCallLogConfig);

				// The checked data list always replaces any SeznamUdaju the caller set. The
				// caller's parametry object is changed in place.
				GString szrWsSeznamUdaju = NactiAZkontrolujSeznamUdaju();
				if (parametry.AutorizaceInfo == null)
				{
					parametry.AutorizaceInfo = new AutorizaceType1();
					parametry.AutorizaceInfo.SeznamUdaju = szrWsSeznamUdaju.ToString();
				}
				else
				{
					parametry.AutorizaceInfo.SeznamUdaju = szrWsSeznamUdaju.ToString();
				}
				oRobOdpoved = oIszrWs.IszrRobCtiPodleUdaju(parametry);

				return oRobOdpoved;
			}
			catch (GNonFatalException dexcErr)
			{
				sErr = dexcErr.Message;
				throw dexcErr;
			}
			catch (Exception eErr)
			{
				sErr = eErr.Message;
				throw new GException(25600022, 25600005, eErr);
			}
			finally
			{
				// Default event category and severity for a successful call; they are switched to
				// 10506 and -1, along with the description, when sErr is set.
				GInt16 iKtgEvn = new GInt16(10500);
				GInt16 iVaznostEvn = new GInt16(1);

				if (sErr != "") //Chyba byla detekovana, končí globálním alarmem
				{
					iKtgEvn = new GInt16(10506);
					iVaznostEvn = new GInt16(-1);
					sEvnPopis = "Akce: [Neúspěšné ověření v SZR ROB]";
				}

				GString sSeznamUdaju = GString.Null;

				// The protocol is written only when the chosen category exists in vas.gincevn, so
				// an unconfigured category skips logging silently.
				if (CheckExistKtgEvn(iKtgEvn))
				{
					// Every logged value is cut to 254 characters.
					string sZadost = GSzrRobUtils.FormatRobCtiPodleUdajuTypeZadost(parametry.Zadost);
					sZadost = GString.Left(sZadost, 254);

					string sZadostInfo = GSzrRobUtils.FormatZadostInfo(parametry.ZadostInfo);
					sZadostInfo = GString.Left(sZadostInfo, 254);

					string sVysledek = "";
					string sStatus = "";
					// Result and status are logged only when the response carries data. The status
					// line also reads OdpovedInfo, so it relies on OdpovedInfo being set together
					// with RobOdpoved.
					if ((oRobOdpoved != null) && (oRobOdpoved.RobOdpoved != null))
					{
						sVysledek = GSzrRobUtils.FormatRobCtiPodleUdajuDataResponseType(oRobOdpoved.RobOdpoved.RobCtiPodleUdajuDataResponse);
						sVysledek = GString.Left(sVysledek, 254);

						sStatus = GSzrRobUtils.FormatStatusType(oRobOdpoved.OdpovedInfo.Status);
						sStatus = GString.Left(sStatus, 254);
					}

					List<GTransactionProtocolItem> oProtokol = new List<GTransactionProtocolItem>
					{
						new GTransactionProtocolItem("RobCtiAifoIszr.parametry", "RobCtiAifoIszr.zadost", sZadost, sZadost, 1),
						new GTransactionProtocolItem("RobCtiAifoIszr.ZadostInfo", "RobCtiAifoIszr.ZadostInfo", sZadostInfo, sZadostInfo, 1)
					};

					// Empty result or status strings add no protocol item, so a failed call logs
					// only the request, the request info and the error.
					if (sVysledek != "")
						oProtokol.Add(new GTransactionProtocolItem("RobCtiAifoIszr.vysledekRobOdpoved", "RobCtiAifoIszr.vysledekRobOdpoved", sVysledek, sVysledek, 1));

					if (sStatus != "")
						oProtokol.Add(new GTransactionProtocolItem("RobCtiAifoIszr.Status", "RobCtiAifoIszr.Status", sStatus, sStatus, 1));

					// The ESU id is logged only when it is neither null nor empty.
					if (ixsEsu != null && ixsEsu != "")
						oProtokol.Add(new GTransactionProtocolItem("vas.ginsesu.ixs_esu", "ID-ESU", ixsEsu, ixsEsu, 1));

					// On error the message, cut to 254 characters, is added as its own item.
					if (sErr != "")
					{
						iVaznostEvn = new GInt16(-1);
						sErr = GString.Left(sErr, 254);
						oProtokol.Add(new GTransactionProtocolItem("RobCtiAifoIszr.chyba", "RobCtiAifoIszr.chyba", sErr, sErr, 1));
					}

					// The write runs inside finally. If it throws, that exception replaces the one
					// already being thrown, or the return value.
					GTransactionProtocol oTxtProtokolServer = CreateServer<GTransactionProtocol>();
					oTxtProtokolServer.Write(
						"Esu.ginsesu.overeni_v_szr_rob",				//proj
						sEvnPopis,							//popis
						iKtgEvn,							//ktg_evn
						new GInt16(0).Value,				//nepovinna
						iVaznostEvn,						//vaznost
						new GInt16(170).Value,				//kanal
						sSeznamUdaju,						//ucl_evn  chybu pro ESU nezapisuj
						"",									//provOs
						oProtokol.ToArray(),				//polozky
						true);                              // mozny popis udalosti, pokud se nenajde
				}
			}
		}

		/// <summary>
		/// Metoda provede kontrolu zda existuje alarm podle znalosti ktg_evn
		/// </summary>
		/// <param name="ktg_evn">ktg_evn</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="18" build="11"></revision>
		private GBoolean CheckExistKtgEvn(GInt32 ktg_evn)
		{
			// Returns true when at least one row in vas.gincevn has this event category.
			return Database.DbSelectCount(33000932, "SELECT COUNT(ktg_evn) FROM vas.gincevn WHERE ktg_evn = :ktg_evn", new { ktg_evn = ktg_evn }) > 0;
		}

		/// <summary>
		/// Pomocná transakční metoda pro uložení/aktualizaci údajů získáných ze SZR ROB do SZR/SRR
		/// </summary>
		/// <param name="parametry">Odpověď na registr</param>
		/// <revision maj_ver="6" min_ver="26" build="12"></revision>
		[GDefaultTransaction(
			25600003,
			25600001,
			TransactreThrows = new System.Type[] { typeof(GException) }
		)]
		private void Trans_Commit_RobUlozOsoby(RobCtiPodleUdajuResponseType parametry)
		{
			int i = 0;
			GInt16 stav = new GInt16(0);

			// Builds a map from each local id to the Base64 text of its global id, which
			// RobUlozOsobu uses as the key. A repeated local id makes Add throw.
			Dictionary<int, string> oLokGlbAifo = new Dictionary<int, string>();

			for (int j = 0; j < parametry.MapaAifo.Items.Length; j++)
			{
				oLokGlbAifo.Add(parametry.MapaAifo.Items[j].LokalniAifo.Value, Convert.ToBase64String(parametry.MapaAifo.Items[j].GlobalniAifo));
			}

			// Each person is written twice, first with target "szrsrob" and then "szrlrob", using
			// the same global id, state and final false flag.
			foreach (RobCtiPodleUdajuDataResponseTypeOsoba odata in parametry.RobOdpoved.RobCtiPodleUdajuDataResponse.Osoba)
			{
				if (parametry.MapaAifo != null)
				{
					// A person without stavSpecified gets state 0, whatever the previous person had.
					if (odata.Aifo.stavSpecified)
						stav = VratStavTypeIszr(odata.Aifo.stav);
					else
						stav = new GInt16(0);

					// The map lookup throws KeyNotFoundException if the person's local id was not
					// in MapaAifo.
					RobUlozOsobu(
						new GString(oLokGlbAifo[odata.Aifo.Value]),
						odata,
						parametry.OdpovedInfo,
						new GString("szrsrob"),
						stav.Value,
						false
					);

					// Uses the same arguments as the write above; only the target name differs.
					RobUlozOsobu(
						new GString(oLokGlbAifo[odata.Aifo.Value]),
						odata,
						parametry.OdpovedInfo,
						new GString("szrlrob"),
						stav.Value,
						false
					);

				}
				i++;
			}
		}


		/// <summary>
		/// Metoda provolá službu robustního dotazu v identitním registru podle údajů zastřešující metodu Iszr - RobCtiPodleUdaju2
		/// </summary>
		/// <param name="parametry">Identifikátor žádosti do SZR</param>
		/// <returns></returns>
		/// <revision maj_ver="6" min_ver="35" build="13"></revision>
		private RobCtiPodleUdaju2ResponseType RobCtiIszr2(RobCtiPodleUdaju2Type parametry)
		{
			// Unlike RobCtiIszr, writes no protocol entry and takes no ESU id; it only sets the
			// data list and calls the service.
			try
			{
				GIszrRobCtiPodleUdaju2 oIszrWs = new GIszrRobCtiPodleUdaju2();
				oIszrWs.SetConfig(m_iszrConfig);
				oIszrWs.SetCallLogConfig(m_iszrCallLogConfig);

				// As in RobCtiIszr, the checked list overwrites any SeznamUdaju the caller set on
				// the request object.
				GString szrWsSeznamUdaju = NactiAZkontrolujSeznamUdaju();
				if (parametry.AutorizaceInfo == null)
				{
					parametry.AutorizaceInfo = new AutorizaceType1();
					parametry.AutorizaceInfo.SeznamUdaju = szrWsSeznamUdaju.ToString();
				}
				else
				{
					parametry.AutorizaceInfo.SeznamUdaju = szrWsSeznamUdaju.ToString();
				}

				// Returns the service's response without checking it. Its result codes are
				// examined by RobCtiPodleUdaju2.
				return oIszrWs.IszrRobCtiPodleUdaju2(parametry);
			}
			catch (GNonFatalException dexcErr)
			{
				throw dexcErr;
			}
			catch (Exception eErr)
			{
				// Any failure except a non-fatal exception is wrapped with code 34200004 for both
				// numbers.
				throw new GException(
					34200004,
					34200004,
					eErr
					);
			}
		}

		/// <summary>
		/// Pomocná transakční metoda pro uložení/aktualizaci údajů získáných ze SZR ROB do SZR/SRR
		/// </summary>
		/// <param name="parametry">Odpověď na registr</param>
		/// <revision maj_ver="6" min_ver="35" build="13"></revision>
		[GDefaultTransaction(
			34200005,
			34200005,
			TransactreThrows = new System.Type[] { typeof(GException) }
		)]
		private void Trans_Commit_RobUlozOsoby2(RobCtiPodleUdaju2ResponseType parametry)
		{
			int i = 0;
			GInt16 stav = new GInt16(0);

			// This follows Trans_Commit_RobUlozOsoby: the map must not be null or hold duplicate
			// keys, and a person without a state gets 0.
			Dictionary<int, string> oLokGlbAifo = new Dictionary<int, string>();

			for (int j = 0; j < parametry.MapaAifo.Items.Length; j++)
			{
				oLokGlbAifo.Add(parametry.MapaAifo.Items[j].LokalniAifo.Value, Convert.ToBase64String(parametry.MapaAifo.Items[j].GlobalniAifo));
			}

			// Iterates RobCtiPodleUdaju2DataResponse.Osoba, whose elements are the same person
			// type used by the first variant.
			foreach (RobCtiPodleUdajuDataResponseTypeOsoba odata in parametry.RobOdpoved.RobCtiPodleUdaju2DataResponse.Osoba)
			{
				if (parametry.MapaAifo != null)
				{
					if (odata.Aifo.stavSpecified)
						stav = VratStavTypeIszr(odata.Aifo.stav);
					else
						stav = new GInt16(0);

					// As in the first variant, each person is written to "szrsrob" and then to
					// "szrlrob" with identical data.
					RobUlozOsobu(
						new GString(oLokGlbAifo[odata.Aifo.Value]),
						odata,
						parametry.OdpovedInfo,
						new GString("szrsrob"),
						stav.Value,
						false
					);
					RobUlozOsobu(
						new GString(oLokGlbAifo[odata.Aifo.Value]),
						odata,
						parametry.OdpovedInfo,
						new GString("szrlrob"),
						stav.Value,
						false
					);
				}
				i++;
			}
		}
	}
}
