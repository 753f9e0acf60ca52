/*
 * Reads a person's record from ISZR by base64 global AIFO or by BSI, through the GIszrRobCtiAifo,
 * GIszrRobCtiAifo2 and GIszrEidentitaCtiAifo client wrappers. Each public method calls a private
 * builder that sends one request, then folds the returned status codes into the shared field
 * m_sErrInfoTxt. For AIFO lookups, the method then stores the outcome: a successful ROB answer
 * through RobUlozOsobuAifo or RobUlozOsobuAifo2, or, outside sync mode, only the acknowledged
 * OdpovedInfo through RobUlozAsyncOdpoved. The Data variants wrap the plain methods, so calling
 * them triggers the same storage before mapping into a GSzrsrobDataSet. The builders depend on
 * m_iszrConfig and m_iszrCallLogConfig being set, and RobCtiAifoIszr also writes a transaction
 * protocol in its finally block.
 */
using Telvovio;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.Support.Database;
using Telvovio.SzrRob.Interface;
using System;
using System.Collections.Generic;

namespace Telvovio.SzrRob.Server
{
    public partial class GRobCtiAifo : GRobCommon, IGRobCtiAifo
    {
        /// <summary>
        /// Volání WS
        /// </summary>
        /// <param name="aifo" type="GString">informace k prohledání</param>
        /// <param name="paramAsync"></param>
        /// <returns>Výsledek hledání</returns>
        public RobCtiAifoResponseType RobCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Queries ISZR by global AIFO, leaves a readable status chain in m_sErrInfoTxt, stores
            // the outcome and returns the raw response. Any exception other than
            // GNonFatalException, including one raised by the storage calls, is rethrown as
            // GException with the codes below.
            try
            {
                GString agenda = GString.Null;
                RobCtiAifoResponseType response = new RobCtiAifoResponseType();

                Dictionary<ParametryAsyncUlozeni, GString> param;
                // The caller's dictionary is copied, so the event entry added next never leaks
                // back into paramAsync. A null argument starts an empty set.
                if (paramAsync != null)
                    param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
                else
                    param = new Dictionary<ParametryAsyncUlozeni, GString>();
                // Dictionary.Add throws ArgumentException when the caller already supplied
                // UdalostOstatni, and that surfaces as the GException from the outer catch, so
                // callers must leave this key to this method. The param set is only used by the
                // asynchronous save further down.
                param.Add(ParametryAsyncUlozeni.UdalostOstatni, new GString("E03"));

                // TryGetValue writes the type's default into agenda when the key is absent,
                // replacing the GString.Null initialiser. The value goes to RobCtiAifoIszr as its
                // ixsEsu argument, where a non-empty value becomes the ID-ESU protocol item.
                param.TryGetValue(ParametryAsyncUlozeni.Agenda, out agenda);
                response = RobCtiAifoIszr(aifo, agenda);
                // m_sErrInfoTxt is rebuilt only when OdpovedInfo is present. Otherwise it keeps
                // whatever an earlier call on this instance left in it.
                if (response.OdpovedInfo != null)
                {
                    // The text is a space-separated chain: the transport status code, then each
                    // detail's subcode and description, then the application status code and its
                    // details. For example, status A with one detail (S1, "P1") and ROB status B
                    // with no details gives "A S1 P1 B".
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

                    if (response.RobOdpoved != null)
                    {
                        // Assumes RobCtiAifoDataResponse and its RobAplikacniStatus are set
                        // whenever RobOdpoved is.
                        m_sErrInfoTxt = m_sErrInfoTxt + " " + response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekRobKodType.ToString();
                        if (response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail != null)
                        {
                            for (int i = 0; i < response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail.Length; i++)
                            {
                                if (response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail[i] != null)
                                {
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                }
                                if (response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail[i] != null && response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
                                {
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                }
                            }
                        }
                    }

                }

                // Storage depends on which part of the answer came back. Data present with an OK
                // application status saves the person. Data absent outside sync mode saves only
                // the OdpovedInfo with request id, state 10 and the param set. Data present with
                // another status, or data absent in sync mode, saves nothing.
                if ((response.RobOdpoved != null))
                {
                    if (response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekRobKodType == VysledekKodType.OK)
                    {
                        RobUlozOsobuAifo(response, true);
                    }
                }
                else if (!m_iszrConfig.WS_SyncMode)
                {
                    // The null-conditional makes this comparison false when OdpovedInfo is
                    // missing, so no asynchronous record is written then.
                    if (response.OdpovedInfo?.Status.VysledekKod == VysledekKodType.OK)
                    {
                        //pri asynchronnim modu se naopak uklada Odpoved a hodnota parametru se predava v message
                        RobUlozAsyncOdpoved(response.OdpovedInfo.IszrZadostId, response.OdpovedInfo, new GInt16(10), -1, param, true);
                    }
                }
                return response;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception e)
            {
                // Other exceptions, such as the ArgumentException from a duplicate key above, are
                // wrapped here. GNonFatalException passes through the previous catch unchanged.
                throw new GException(25600023, 25600006, e);
            }
        }

        /// <summary>
        /// Volání WS, které pouze získá data ze ŠZR
        /// </summary>
        /// <param name="aifo"></param>
        /// <param name="odpovedInfo"></param>
        /// <param name="robAplikacniStatus"></param>
        /// <param name="paramAsync"></param>
        /// <returns></returns>
        public GSzrsrobDataSet RobCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Thin wrapper over RobCtiAifo, so the same storage and m_sErrInfoTxt side effects
            // happen before any mapping. The out parameters expose the transport and application
            // status, and robAplikacniStatus stays null when no ROB data came back.
            try
            {
                // An empty data set is returned unless the application status is OK.
                GSzrsrobDataSet dsDataSszr = new GSzrsrobDataSet();
                RobCtiAifoResponseType response = new RobCtiAifoResponseType();
                RobCtiPodleUdajuDataResponseTypeOsoba osobaData = new RobCtiPodleUdajuDataResponseTypeOsoba();

                // The response created above is replaced here; only this returned instance is
                // read.
                response = RobCtiAifo(aifo, paramAsync);

                odpovedInfo = response.OdpovedInfo;
                robAplikacniStatus = null;
                if (response.RobOdpoved != null)
                {
                    robAplikacniStatus = response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus;

                    if (response.RobOdpoved.RobCtiAifoDataResponse.RobAplikacniStatus.VysledekRobKodType == VysledekKodType.OK)
                    {
                        //ziskani dat z requestu
                        osobaData = VratRobCtiPodleUdajuOsoba(response.RobOdpoved.RobCtiAifoDataResponse);
                        // The mapping receives the base64 aifo the caller passed, not the value
                        // echoed in the response, together with the same constant 10 that the
                        // storage calls use.
                        dsDataSszr = NaplnSzrsrobDataSet(aifo, osobaData, response.OdpovedInfo, 10);
                    }
                }
                return dsDataSszr;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception e)
            {
                throw new GException(25600024, 25600006, e);
            }
        }

        /// <summary>
        /// Volání WS
        /// </summary>
        /// <param name="aifo" type="GString">informace k prohledání</param>
        /// <param name="paramAsync"></param>
        /// <returns>Výsledek hledání</returns>
        public RobCtiAifo2ResponseType RobCtiAifo2(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Follows the same flow as RobCtiAifo against the second ISZR operation, with these
            // differences: agenda is not read from paramAsync, the builder writes no protocol, the
            // UdalostOstatni value differs, and errors map to the 342000xx codes.
            try
            {
                RobCtiAifo2ResponseType response = new RobCtiAifo2ResponseType();

                Dictionary<ParametryAsyncUlozeni, GString> param;
                if (paramAsync != null)
                    param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
                else
                    param = new Dictionary<ParametryAsyncUlozeni, GString>();
                // As in RobCtiAifo, a caller-supplied UdalostOstatni key makes Add throw, and the
                // exception is wrapped by the outer catch.
                param.Add(ParametryAsyncUlozeni.UdalostOstatni, new GString("E276"));

                response = RobCtiAifoIszr2(aifo);
                if (response.OdpovedInfo != null)
                {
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

                    if (response.RobOdpoved != null)
                    {
                        // Assumes RobCtiAifo2DataResponse and its RobAplikacniStatus are set
                        // whenever RobOdpoved is.
                        m_sErrInfoTxt = m_sErrInfoTxt + " " + response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekRobKodType.ToString();
                        if (response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail != null)
                        {
                            for (int i = 0; i < response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail.Length; i++)
                            {
                                if (response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail[i] != null)
                                {
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                }
                                if (response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail[i] != null && response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
                                {
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                }
                            }
                        }
                    }

                }

                // Uses the same three-way storage choice as RobCtiAifo, with RobUlozOsobuAifo2 for
                // the data case.
                if ((response.RobOdpoved != null))
                {
                    if (response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekRobKodType == VysledekKodType.OK)
                    {
                        RobUlozOsobuAifo2(response, true);
                    }
                }
                else if (!m_iszrConfig.WS_SyncMode)
                {
                    if (response.OdpovedInfo?.Status.VysledekKod == VysledekKodType.OK)
                    {
                        //pri asynchronnim modu se naopak uklada Odpoved a hodnota parametru se predava v message
                        RobUlozAsyncOdpoved(response.OdpovedInfo.IszrZadostId, response.OdpovedInfo, new GInt16(10), -1, param, true);
                    }
                }
                return response;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception e)
            {
                throw new GException(34200006, 34200006, e);
            }
        }

        /// <summary>
        /// Volání WS, které pouze získá data ze ŠZR
        /// </summary>
        /// <param name="aifo"></param>
        /// <param name="odpovedInfo"></param>
        /// <param name="robAplikacniStatus"></param>
        /// <param name="paramAsync"></param>
        /// <returns></returns>
        public GSzrsrobDataSet RobCtiAifo2Data(GString aifo, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Wrapper over RobCtiAifo2 that mirrors RobCtiAifoData, including its storage side
            // effects and the null robAplikacniStatus when no ROB data arrives. It differs only in
            // reading RobCtiAifo2DataResponse.
            try
            {
                GSzrsrobDataSet dsDataSszr = new GSzrsrobDataSet();
                RobCtiAifo2ResponseType response = new RobCtiAifo2ResponseType();
                RobCtiPodleUdajuDataResponseTypeOsoba osobaData = new RobCtiPodleUdajuDataResponseTypeOsoba();

                response = RobCtiAifo2(aifo, paramAsync);

                odpovedInfo = response.OdpovedInfo;
                robAplikacniStatus = null;
                if (response.RobOdpoved != null)
                {
                    robAplikacniStatus = response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus;

                    if (response.RobOdpoved.RobCtiAifo2DataResponse.RobAplikacniStatus.VysledekRobKodType == VysledekKodType.OK)
                    {
                        //ziskani dat z requestu
                        osobaData = VratRobCtiPodleUdajuOsoba(response.RobOdpoved.RobCtiAifo2DataResponse);
                        // Maps with the caller's base64 aifo and the constant 10, as
                        // RobCtiAifoData does.
                        dsDataSszr = NaplnSzrsrobDataSet(aifo, osobaData, response.OdpovedInfo, 10);
                    }
                }
                return dsDataSszr;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception e)
            {
                throw new GException(34200009, 34200009, e);
            }
        }

        /// <summary>
        /// Volání WS, které pouze získá data ze ŠZR
        /// </summary>
        /// <param name="bsi"></param>
        /// <param name="odpovedInfo"></param>
        /// <param name="niaAplikacniStatus"></param>
        /// <param name="paramAsync"></param>
        /// <returns></returns>
        public GString EidentitaCtiAifoData(GString bsi, out OdpovedInfoType odpovedInfo, out NiaAplikacniStatusType niaAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Resolves a BSI to a base64 global AIFO. It returns GString.Null when the application
            // status is not OK, when no mapping came back, when no item matches, or when the first
            // matching item belongs to an agenda other than the default one.
            try
            {
                GString dsDataSszr = GString.Null;
                IszrEidentitaCtiAifoResponseType response = new IszrEidentitaCtiAifoResponseType();

                // Because paramAsync is supplied, overload resolution picks the two-parameter
                // EidentitaCtiAifoIszr, which sends bsi unchanged. The one-parameter overload,
                // which re-encodes bsi, is not reached from here.
                response = EidentitaCtiAifoIszr(bsi, paramAsync);

                odpovedInfo = response.OdpovedInfo;
                niaAplikacniStatus = null;
                if (response.EidentitaOdpoved != null)
                {
                    niaAplikacniStatus = response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus;
                    if (response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekKod == VysledekKodType.OK)
                    {
                        // The wanted item is the one whose local AIFO equals lokalniAifoOd. A
                        // missing map yields 0, and the loop below is skipped in that case anyway.
                        int lokalniAifo = response.MapaAifo?.lokalniAifoOd ?? 0;
                        MapaAifoType mapaAifo = response.MapaAifo;

                        if (mapaAifo != null)
                        {
                            // Only the first item with a matching local AIFO is considered,
                            // because both outcomes break. Example: lokalniAifoOd 1 and an item
                            // with local AIFO 1 under the default agenda returns base64 of that
                            // item's GlobalniAifo bytes. The same item under another agenda
                            // returns GString.Null, even if a later item also matches.
                            for (int j = 0; j < mapaAifo.Items.Length; j++)
                            {
                                if (lokalniAifo == mapaAifo.Items[j].LokalniAifo.Value)
                                {
                                    // IszrDefaultAgenda comes from the shared server logic, so the
                                    // result depends on that configuration.
                                    if (ServerContext.GetSharedLogic().IszrDefaultAgenda != mapaAifo.Items[j].agenda)
                                    {
                                        break;
                                    }
                                    dsDataSszr = Convert.ToBase64String(mapaAifo.Items[j].GlobalniAifo);
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The error text is assembled only on a non-OK application status, in the
                        // same format as RobCtiAifo. On success, m_sErrInfoTxt keeps its earlier
                        // value and the caller reads status through the out parameters.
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

                        if (response.EidentitaOdpoved != null)
                        {
                            m_sErrInfoTxt = m_sErrInfoTxt + " " + response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekKod.ToString();
                            if (response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail != null)
                            {
                                for (int i = 0; i < response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail.Length; i++)
                                {
                                    if (response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail[i] != null)
                                    {
                                        m_sErrInfoTxt = m_sErrInfoTxt + " " + response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                    }
                                    if (response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail[i] != null && response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail[i].VysledekPopis != null)
                                    {
                                        m_sErrInfoTxt = m_sErrInfoTxt + " " + response.EidentitaOdpoved.EidentitaCtiAifoDataResponse.AplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                return dsDataSszr;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception e)
            {
                throw new GException(25600129, 25600006, e);
            }
        }

        #region Pomocne metody pro získávání dat

        /// <summary>
        /// Builds and sends the ISZR request for one AIFO and writes a transaction protocol entry
        /// whether the call succeeds or throws. The request maps local AIFO 1 to the decoded global
        /// AIFO, and the Zadost asks for data about that same local AIFO 1, so the two values must
        /// stay equal.
        /// </summary>
        private RobCtiAifoResponseType RobCtiAifoIszr(GString aifo, string ixsEsu = "")
        {
            // sErr serves as the failure flag for the finally block. An empty string means
            // success.
            string sErr = "";
            string zprava = "Akce: [Ověření v SZR ROB]";
            // response exists before the try, so the finally block can read it even when the call
            // throws. On failure it is the empty instance, and no response data is logged.
            var response = (RobCtiAifoResponseType)null;
            var parametry = new RobCtiAifoType();

            response = new RobCtiAifoResponseType();

            try
            {
                // The client takes its settings from m_iszrConfig and m_iszrCallLogConfig, which
                // must be set before this runs.
                GIszrRobCtiAifo instance = new GIszrRobCtiAifo();

                instance.SetConfig(m_iszrConfig);
                instance.SetCallLogConfig(m_iszrCallLogConfig);

                // Nacteni parametru volani

                GString sSeznamUdaju = NactiAZkontrolujSeznamUdaju();
                parametry.AutorizaceInfo = new AutorizaceType1
                {
                    SeznamUdaju = sSeznamUdaju
                };

                parametry.MapaAifo = new MapaAifoType
                {
                    Items = new[]
                        {
                            new PrevodAifoType
                            {
                                // Convert.FromBase64String throws FormatException for input that
                                // is not valid base64. That lands in the general catch, sets sErr
                                // and is logged as a failed check.
                                LokalniAifo = new LokalniAifoType {Value = 1},
                                GlobalniAifo = Convert.FromBase64String(aifo),
                            }
                        },
                    nacistData = true,
                    nacistDataSpecified = true
                };

                parametry.Zadost = new RobCtiAifoTypeZadost
                {
                    RobCtiAifoData = new RobCtiAifoDataType
                    {
                        Aifo = new LokalniAifoType { Value = 1 }
                    }
                };
                // Samotne volani
                response = instance.IszrRobCtiAifo(parametry);
            }
            catch (GNonFatalException nfe)
            {
                sErr = nfe.Message;
                throw nfe;
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                throw new GException(25600025, 25600006, ex);
            }
            finally
            {
                // These are the protocol values for success. The failure branch switches the event
                // code, sets the jak flag to -1 and changes the message text.
                var why = new GInt16(10500);
                var jak = new GInt16(1);
                if (sErr != "")
                {
                    why = new GInt16(10506);
                    jak = -1;
                    zprava = "Akce: [Neúspěšné ověření v SZR ROB]";
                }

                // The protocol is written only when CheckExistKtgEvn finds the chosen event code
                // in vas.gincevn; otherwise nothing is logged for this call. sEssuId is passed to
                // Write as GString.Null.
                var sEssuId = GString.Null;

                //kontrola jestli ktg_evn k dané AIFO existuje
                if (CheckExistKtgEvn(why))
                {
                    // Each logged value is cut to 254 characters with GString.Left, so long
                    // requests or messages are shortened before they are written.
                    var szadost = GSzrRobUtils.RobCtiAifoData(parametry.Zadost);
                    szadost = GString.Left(szadost, 254);

                    var sOdpovedNetId = GSzrRobUtils.FormatZadostInfo(parametry.ZadostInfo);
                    sOdpovedNetId = GString.Left(sOdpovedNetId, 254);

                    var sOdpovedData = "";
                    var sOdpovedStatus = "";

                    // Response data and status are logged only when ROB data arrived, and
                    // OdpovedInfo is assumed present alongside RobOdpoved.
                    if (response?.RobOdpoved != null)
                    {
                        sOdpovedData = GSzrRobUtils.FormatRobCtiAifoDataResponseType(response.RobOdpoved.RobCtiAifoDataResponse);
                        sOdpovedData = GString.Left(sOdpovedData, 254);
                        sOdpovedStatus = GSzrRobUtils.FormatStatusType(response.OdpovedInfo.Status);
                        sOdpovedStatus = GString.Left(sOdpovedStatus, 254);
                    }

                    // The request and ZadostInfo items are recorded whenever the protocol is
                    // written. The data, status, ID-ESU and error items are added only when they
                    // have content, so the list holds two to six items.
                    var protokol = new List<GTransactionProtocolItem>
                    {
                        new GTransactionProtocolItem("RobCtiAifoIszr.parametry", "RobCtiAifoIszr.zadost", szadost, szadost),
                        new GTransactionProtocolItem("RobCtiAifoIszr.ZadostInfo", "RobCtiAifoIszr.ZadostInfo", sOdpovedNetId,
                            sOdpovedNetId)
                    };
                    if (sOdpovedData != "")
                        protokol.Add(new GTransactionProtocolItem("RobCtiAifoIszr.vysledekRobOdpoved",
                            "RobCtiAifoIszr.vysledekRobOdpoved", sOdpovedData, sOdpovedData));
                    if (sOdpovedStatus != "")
                        protokol.Add(new GTransactionProtocolItem("RobCtiAifoIszr.vysledekStatus",
                            "RobCtiAifoIszr.vysledekStatus", sOdpovedStatus, sOdpovedStatus));

                    // Covers both a null and an empty ixsEsu. RobCtiAifo fills this argument from
                    // the Agenda entry of paramAsync.
                    if (ixsEsu != null && ixsEsu != "")
                    {
                        protokol.Add(new GTransactionProtocolItem("vas.ginsesu.ixs_esu", "ID-ESU", ixsEsu, ixsEsu));
                    }

                    if (sErr != "")
                    {
                        jak = -1;
                        sErr = GString.Left(sErr, 254);
                        protokol.Add(new GTransactionProtocolItem("RobCtiAifoIszr.chyba", "RobCtiAifoIszr.chyba", sErr,
                            sErr));
                    }

                    // Write receives the module key, the message, the event code, the success or
                    // failure flag and the collected items. The arguments 0 and 170 are fixed
                    // values.
                    var transactionProtokol = CreateServer<GTransactionProtocol>();
                    transactionProtokol.Write("Esu.ginsesu.overeni_v_szr_rob", zprava, why, 0, jak, 170, sEssuId, "",
                        protokol.ToArray());
                }
            }

            // Reached only on success, because both catch blocks rethrow after the finally block
            // has run.
            return response;
        }

        /// <summary>
        /// Zkontrolovani existence prislušného ktg_evn
        /// </summary>
        /// <param name="ktg_evn"></param>
        /// <returns></returns>
        private GBoolean CheckExistKtgEvn(GInt32 ktg_evn)
        {
            // Counts the rows in vas.gincevn whose ktg_evn matches the value bound to :ktg_evn;
            // any count above zero means the event code is registered. RobCtiAifoIszr passes a
            // GInt16, which is converted to GInt32 on the way in.
            return Database.DbSelectCount(27910303, "SELECT COUNT(ktg_evn) FROM vas.gincevn WHERE ktg_evn = :ktg_evn",
                       new { ktg_evn }) > 0;
        }
        #endregion

        #region Ukladani dat
        /// <summary>
        /// Volání Servisního programu, který uloží data do databáze ŠZR
        /// </summary>
        /// <param name="parametry"></param>
        [GTransactionException(25600007, 25600001, typeof(GException))]
        private void Trans_Commit_RobUlozOsobuAifo(RobCtiAifoResponseType parametry)
        {
            // Saves the person from a successful RobCtiAifo response into two stores, "szrsrob"
            // then "szrlrob", both with the stavAifo value 10 and the final flag false. It reads
            // RobOdpoved and MapaAifo.Items[0] without checks, so it needs a response carrying ROB
            // data and at least one mapping item. Failures are reported with the codes in the
            // GTransactionException attribute.
            RobCtiPodleUdajuDataResponseTypeOsoba osobaData = new RobCtiPodleUdajuDataResponseTypeOsoba();
            GInt16 stavAifo = new GInt16(10);

            //ziskani dat z requestu
            osobaData = VratRobCtiPodleUdajuOsoba(parametry.RobOdpoved.RobCtiAifoDataResponse);
            // The global AIFO bytes are re-encoded to base64, the same form the public methods
            // receive.
            RobUlozOsobu(Convert.ToBase64String(parametry.MapaAifo.Items[0].GlobalniAifo), osobaData, parametry.OdpovedInfo, new GString("szrsrob"), stavAifo.Value, false);
            RobUlozOsobu(Convert.ToBase64String(parametry.MapaAifo.Items[0].GlobalniAifo), osobaData, parametry.OdpovedInfo, new GString("szrlrob"), stavAifo.Value, false);
        }
        #endregion

        #region Pomocne metody


        /// <summary>
        /// Volání WS pro dohledání předcházejících nebo následujících AIFO
        /// </summary>
        /// <param name="aifo"></param>
        /// <returns></returns>
        private RobCtiAifo2ResponseType RobCtiAifoIszr2(GString aifo)
        {
            // Uses the same request shape as RobCtiAifoIszr for the second operation, but writes
            // no transaction protocol and takes no ESU value. Local AIFO 1 links the mapping to
            // the Zadost in the same way.
            try
            {
                RobCtiAifo2ResponseType response = new RobCtiAifo2ResponseType();
                RobCtiAifo2Type parametry = new RobCtiAifo2Type();

                GIszrRobCtiAifo2 instance = new GIszrRobCtiAifo2();

                instance.SetConfig(m_iszrConfig);
                instance.SetCallLogConfig(m_iszrCallLogConfig);

                // Nacteni parametru volani
                GString sSeznamUdaju = NactiAZkontrolujSeznamUdaju();
                parametry.AutorizaceInfo = new AutorizaceType1
                {
                    SeznamUdaju = sSeznamUdaju
                };

                parametry.MapaAifo = new MapaAifoType
                {
                    Items = new[]
                        {
                            new PrevodAifoType
                            {
                                // Invalid base64 here also ends up as a GException, with code
                                // 34200007.
                                LokalniAifo = new LokalniAifoType {Value = 1},
                                GlobalniAifo = Convert.FromBase64String(aifo),
                            }
                        },
                    nacistData = true,
                    nacistDataSpecified = true
                };

                // RobCtiAifo2Data reuses RobCtiAifoDataType, the same payload type as the first
                // operation.
                parametry.Zadost = new RobCtiAifo2TypeZadost
                {
                    RobCtiAifo2Data = new RobCtiAifoDataType
                    {
                        Aifo = new LokalniAifoType { Value = 1 }
                    }
                };

                // Samotne volani
                response = instance.IszrRobCtiAifo2(parametry);

                return response;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception ex)
            {
                throw new GException(34200007, 34200007, ex);
            }
        }

        /// <summary>
        /// Volání Servisního programu, který uloží data do databáze ŠZR
        /// </summary>
        /// <param name="parametry"></param>
        [GTransactionException(34200008, 34200008, typeof(GException))]
        private void Trans_Commit_RobUlozOsobuAifo2(RobCtiAifo2ResponseType parametry)
        {
            // Counterpart of Trans_Commit_RobUlozOsobuAifo for RobCtiAifo2 responses, with the
            // same two stores, the same stavAifo value and the same need for ROB data and a first
            // mapping item.
            RobCtiPodleUdajuDataResponseTypeOsoba osobaData = new RobCtiPodleUdajuDataResponseTypeOsoba();
            GInt16 stavAifo = new GInt16(10);

            //ziskani dat z requestu
            osobaData = VratRobCtiPodleUdajuOsoba(parametry.RobOdpoved.RobCtiAifo2DataResponse);
            RobUlozOsobu(Convert.ToBase64String(parametry.MapaAifo.Items[0].GlobalniAifo), osobaData, parametry.OdpovedInfo, new GString("szrsrob"), stavAifo.Value, false);
            RobUlozOsobu(Convert.ToBase64String(parametry.MapaAifo.Items[0].GlobalniAifo), osobaData, parametry.OdpovedInfo, new GString("szrlrob"), stavAifo.Value, false);
        }


        /// <summary>
        /// Volání WS, které z informacist zjistí BSI s informací vrací AIFO
        /// </summary>
        /// <param name="bsi">Informace k hledání)</param>
        /// <returns></returns>
        private IszrEidentitaCtiAifoResponseType EidentitaCtiAifoIszr(GString bsi, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Sends one BSI to ISZR under local BSI 1 and returns the raw answer, whose MapaAifo
            // EidentitaCtiAifoData searches. The BSI string is placed into GlobalniBsi exactly as
            // given.
            try
            {
                IszrEidentitaCtiAifoResponseType response = new IszrEidentitaCtiAifoResponseType();
                IszrEidentitaCtiAifoType parametry = new IszrEidentitaCtiAifoType();

                GIszrEidentitaCtiAifo instance = new GIszrEidentitaCtiAifo();

                instance.SetConfig(m_iszrConfig);
                instance.SetCallLogConfig(m_iszrCallLogConfig);
                // Nacteni parametru volani
                GString sSeznamUdaju = NactiAZkontrolujSeznamUdaju();
                parametry.AutorizaceInfo = new AutorizaceType1
                {
                    SeznamUdaju = sSeznamUdaju
                };

                parametry.MapaBsi = new MapaBsiType
                {
                    Items = new[]
                        {
                            new PrevodBsiType
                            {
                                LokalniBsi = new LokalniBsiType {Value = 1},
                                GlobalniBsi = new GlobalniBsiType {Value = bsi},
                            }
                        }
                };

                // Samotne volani
                response = instance.IszrEidentitaCtiAifo(parametry);
                return response;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception ex)
            {
                throw new GException(25600128, 25600006, ex);
            }
        }

        private IszrEidentitaCtiAifoResponseType EidentitaCtiAifoIszr(GString bsi)
        {
            // This variant expects bsi in base64 and sends it as the hyphenated hex text that
            // BitConverter.ToString produces; for example, the bytes 0A FF become "0A-FF". Invalid
            // base64 fails with GException code 25600127.
            try
            {
                IszrEidentitaCtiAifoResponseType response = new IszrEidentitaCtiAifoResponseType();
                IszrEidentitaCtiAifoType parametry = new IszrEidentitaCtiAifoType();

                GIszrEidentitaCtiAifo instance = new GIszrEidentitaCtiAifo();

                instance.SetConfig(m_iszrConfig);
                instance.SetCallLogConfig(m_iszrCallLogConfig);
                // Nacteni parametru volani
                GString sSeznamUdaju = NactiAZkontrolujSeznamUdaju();
                parametry.AutorizaceInfo = new AutorizaceType1
                {
                    SeznamUdaju = sSeznamUdaju
                };

                parametry.MapaBsi = new MapaBsiType
                {
                    Items = new[]
                        {
                            new PrevodBsiType
                            {
                                LokalniBsi = new LokalniBsiType {Value = 1},
                                GlobalniBsi = new GlobalniBsiType {Value = BitConverter.ToString(Convert.FromBase64String(bsi))},
                            }
                        }
                };

                // Samotne volani
                response = instance.IszrEidentitaCtiAifo(parametry);
                return response;
            }
            catch (GNonFatalException nfe)
            {
                throw nfe;
            }
            catch (Exception ex)
            {
                throw new GException(25600127, 25600006, ex);
            }
        }
        #endregion
    }
}
