/*
 * Looks up a person in the registry by a base64-encoded AIFO and reports the outcome. There are
 * two lookups: a basic one and an extended one that also asks for linked persons. Each public
 * lookup builds its request in a private helper, sends it through a binding object, and writes the
 * response's status codes into m_sErrInfoTxt. The extended lookup stores the person when the
 * application status is OK, opening a transaction of its own. AiseoCtiAifo2Data returns the
 * dataset that this store step leaves in m_oSzrAiseoDataSet, so the store must run inside that
 * same call.
 */
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using Telvovio.Support.Database;
using System;
using System.Collections.Generic;

namespace Telvovio.SzrRob.Server
{
    /// <summary>
    /// Service for registry lookups by an AIFO identifier. The extended lookup also saves the
    /// returned person into local tables. m_sErrInfoTxt holds the status text of the last lookup,
    /// and m_oSzrAiseoDataSet holds the last stored person; the extended data lookup empties it
    /// before it reads.
    /// </summary>
    public class GAiseoCtiAifo : GAiseoCommon, IGAiseoCtiAifo
    {
        #region member data
        /// <summary>
        /// Starts as an empty dataset, so readers see a non-null value before any lookup;
        /// Trans_Commit_AiseoUlozOsobuAifo replaces it with a new filled dataset.
        /// </summary>
        private GSzrAiseoDataSet m_oSzrAiseoDataSet = new GSzrAiseoDataSet();
        #endregion

        #region Construcotrs and destructors

        /// <summary>
        /// Konstruktor tridy
        /// </summary>
        public GAiseoCtiAifo()
        {

        }


        #endregion

        #region  public methods
        /// <summary>
        /// Vrati informace o osobe z AIS z SZR na zaklade Aifo
        /// </summary>
        /// <param name="aifo">identifikator osoby v SZR</param>
        /// <param name="paramAsync">nepovinný parametr pro asynchronni rezim ukladani</param>
        /// <returns>informace o osobe z AIS</returns>
        public AiseoCtiAifoResponseType AiseoCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Any failure below, including one thrown by the registry call, comes back to the
            // caller as a GException that wraps the original exception.
            try
            {
                AiseoCtiAifoResponseType oAiseoCtiAifoResponse = new AiseoCtiAifoResponseType();

                Dictionary<ParametryAsyncUlozeni, GString> param;
                if (paramAsync != null) 
                {
                    param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
                } else 
                {
                    param = new Dictionary<ParametryAsyncUlozeni, GString>();
                }
                // The caller's dictionary is copied, so setting the receive value never changes it.
                param[ParametryAsyncUlozeni.ReceiveValue] = new GString("E159");

                // The request is built and sent synchronously in AiseoCtiAifoIszr; the basic
                // lookup never stores anything.
                oAiseoCtiAifoResponse = AiseoCtiAifoIszr( aifo );
                // m_sErrInfoTxt is rebuilt only when the response carries OdpovedInfo; without it,
                // the text from the previous lookup on this instance stays in place.
                if (oAiseoCtiAifoResponse.OdpovedInfo != null)
                {
                    // The text is a space-separated sequence: the transport result code, then each
                    // detail's subcode and description, then the application status code and its
                    // details. For example, result OK with one detail whose subcode is S and
                    // description D, and application status OK with no details, gives "OK S D OK".
                    m_sErrInfoTxt = oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekKod.ToString();
                    if (oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail != null)
                    {
                        // Null detail entries are skipped, and a description is added only when
                        // present, so a detail can add its subcode alone.
                        for (int j = 0; j < oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail.Length; j++)
                        {
                            if (oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail[j] != null)
                            {
                                m_sErrInfoTxt += " " + oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail[j].VysledekSubKod.ToString();
                            }
                            if (oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail[j] != null && oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis != null)
                            {
                                m_sErrInfoTxt += " " + oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis.ToString(); ;
                            }
                        }
                    }
                    // Application status is appended only inside the OdpovedInfo branch; a
                    // response with AiseoOdpoved but no OdpovedInfo leaves the text untouched.
                    if (oAiseoCtiAifoResponse.AiseoOdpoved != null)
                    {
                        // Expects AiseoCtiAifoDataResponse and its AiseoAplikacniStatus to be
                        // present whenever AiseoOdpoved is; a null here raises an exception that
                        // ends as the wrapping GException.
                        m_sErrInfoTxt += " " + oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType.ToString();
                        if (oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail != null)
                        {
                            for (int j = 0; j < oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail.Length; j++)
                            {
                                if (oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail[j] != null)
                                {
                                    m_sErrInfoTxt += " " + oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail[j].VysledekSubKod.ToString();
                                }
                                if (oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail[j] != null && oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail[j].VysledekPopis != null)
                                {
                                    m_sErrInfoTxt += " " + oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekDetail[j].VysledekPopis.ToString(); ;
                                }
                            }
                        }
                    }

                }
                if (oAiseoCtiAifoResponse.AiseoOdpoved != null)
                {
                    if (oAiseoCtiAifoResponse.AiseoOdpoved.AiseoCtiAifoDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType == VysledekKodType.OK)
                    {

                    }
                }
                else 
                {
                    if (!m_iszrConfig.WS_SyncMode)
                    {
                        VysledekKodType chyba = oAiseoCtiAifoResponse.OdpovedInfo.Status.VysledekKod;
                    }
                }


                // vraci se vse, obsahuje i AIS id 
                return oAiseoCtiAifoResponse;
            }
            catch (Exception ex)
            {
                // The basic lookup's GException codes differ from those of the request builder, so
                // the two failure points can be told apart.
                throw new GException(25600083, 25600025, ex);
            }
        }
        /// <summary>
        /// Vrati informace o osobe z AIS z SZR na zaklade Aifo
        /// </summary>
        /// <param name="aifo">identifikator osoby v SZR</param>
        /// <param name="paramAsync">nepovinný parametr pro asynchronni rezim ukladani</param>
        /// <returns>informace o osobe z AIS</returns>
        public AiseoCtiAifo2ResponseType AiseoCtiAifo2(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync=null)
        {
            // Follows the same steps as AiseoCtiAifo, but on an OK application status it also
            // stores the returned person before returning.
            try
            {
                AiseoCtiAifo2ResponseType aiseoCtiAifo2Response = new AiseoCtiAifo2ResponseType();

                Dictionary<ParametryAsyncUlozeni, GString> param;
                if (paramAsync != null)
                {
                    param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
                }
                else
                {
                    param = new Dictionary<ParametryAsyncUlozeni, GString>();
                }
                param[ParametryAsyncUlozeni.ReceiveValue] = new GString("E171");

                

                // Built and sent by AiseoCtiAifo2Iszr, which also asks the registry for linked
                // persons.
                aiseoCtiAifo2Response = AiseoCtiAifo2Iszr(aifo); 

                // The status text is assembled exactly as in AiseoCtiAifo, but it reads from
                // AiseoCtiAifo2DataResponse.
                if (aiseoCtiAifo2Response.OdpovedInfo != null)
                {
                    m_sErrInfoTxt = aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekKod.ToString();
                    if (aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail != null)
                    {
                        for (int j = 0; j < aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail.Length; j++)
                        {
                            if (aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail[j] != null)
                            {
                                m_sErrInfoTxt += " " + aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail[j].VysledekSubKod.ToString();
                            }
                            if (aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail[j] != null && aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis != null)
                            {
                                m_sErrInfoTxt += " " + aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekDetail[j].VysledekPopis.ToString(); ;
                            }
                        }
                    }
                    if (aiseoCtiAifo2Response.AiseoOdpoved != null)
                    {
                        m_sErrInfoTxt += " " + aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekAiseoKodType.ToString();
                        if (aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail != null)
                        {
                            for (int j = 0; j < aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail.Length; j++)
                            {
                                if (aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail[j] != null)
                                {
                                    m_sErrInfoTxt += " " + aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail[j].VysledekSubKod.ToString();
                                }
                                if (aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail[j] != null && aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail[j].VysledekPopis != null)
                                {
                                    m_sErrInfoTxt += " " + aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekDetail[j].VysledekPopis.ToString(); ;
                                }
                            }
                        }
                    }

                }
                if (aiseoCtiAifo2Response.AiseoOdpoved != null)
                {
                    // Only an OK application status triggers the store. Any other status returns
                    // the response without touching m_oSzrAiseoDataSet.
                    if (aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus.VysledekAiseoKodType == VysledekKodType.OK)
                    {
                        // Passing true makes the store run in a fresh server context that commits
                        // on its own. A failure in it rolls back and propagates as a GException,
                        // so the caller gets no response in that case.
                        AiseoUlozOsobuAifo(aiseoCtiAifo2Response, true);
                    }
                }
                else 
                {
                    if (!m_iszrConfig.WS_SyncMode)
                    {
                        VysledekKodType chyba = aiseoCtiAifo2Response.OdpovedInfo.Status.VysledekKod;
                    }
                }
                // vraci se vse, obsahuje i AIS id 
                return aiseoCtiAifo2Response;
            }
            catch (Exception ex)
            {
                // A GException from the store step is also caught here and wrapped once more under
                // this method's codes.
                throw new GException(25600092, 25600040, ex);
            }
        }

        /// <summary>
        /// Runs the extended lookup and returns the dataset filled by the store step. The dataset
        /// is filled only when the application status is 0; otherwise it is empty.
        /// aisAplikacniStatus stays null when the response has no AiseoOdpoved.
        /// </summary>
        public GSzrAiseoDataSet AiseoCtiAifo2Data(GString aifo, out OdpovedInfoType odpovedInfo, out AiseoAplikacniStatusType aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // Exceptions leave the out parameters unusable; on a normal return, odpovedInfo and
            // aisAplikacniStatus are both assigned.
            try
            {
                AiseoCtiAifo2ResponseType aiseoCtiAifo2Response = new AiseoCtiAifo2ResponseType();
                // Resetting before the lookup means a non-OK or missing application status returns
                // an empty dataset rather than the person stored by an earlier call.
                m_oSzrAiseoDataSet = new GSzrAiseoDataSet();

                // This call is the only thing that can refill m_oSzrAiseoDataSet, through the
                // store step it runs when the status is OK.
                aiseoCtiAifo2Response = AiseoCtiAifo2(aifo, paramAsync);

                // Passed through as received and may be null.
                odpovedInfo = aiseoCtiAifo2Response.OdpovedInfo;
                aisAplikacniStatus = null;

                if (aiseoCtiAifo2Response.AiseoOdpoved != null)
                {
                    aisAplikacniStatus = aiseoCtiAifo2Response.AiseoOdpoved.AiseoCtiAifo2DataResponse.AiseoAplikacniStatus;
                }
                    


                // Returns the field rather than a local, because the store step writes its result
                // to the field.
                return m_oSzrAiseoDataSet;

 
            }
            catch (Exception ex)
            {
                throw new GException(25600099, 25600006, ex);
            }
        }

        private AiseoCtiAifoResponseType AiseoCtiAifoIszr(GString aifo)
        {
            try
            {
                // Builds the basic request: authorization data for the configured agenda and
                // agenda role, a cap of 10 records, and a one-entry AIFO map with data loading
                // requested.
                AiseoCtiAifoType zadost = new AiseoCtiAifoType();

                // A new binding is created for each call, and configuration is copied onto it
                // before sending. This helper also sets the call-log configuration, which the
                // extended one does not.
                GIszrAiseoCtiAifo bindingAIS = new GIszrAiseoCtiAifo();
                bindingAIS.SetConfig(m_iszrConfig);
                bindingAIS.SetCallLogConfig(m_iszrCallLogConfig);


                GString aisId = new GString("");

                GString agendaStr = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
                GString role = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);

                // The data item list comes from VratSeznamUdajuISEO for the agenda and role. The
                // Specified flag makes the record cap part of the request.
                zadost.AutorizaceInfo = new AutorizaceType1()
                {
                    SeznamUdaju = VratSeznamUdajuISEO(agendaStr, role, false),
                    MaximalniPocetZaznamu = 10,
                    MaximalniPocetZaznamuSpecified = true
                };

                // The single map entry pairs local AIFO 1 with the caller's global AIFO. The
                // response's MapaAifo is later passed to NaplnDataSetAiseo together with the
                // person's Aifo.
                zadost.MapaAifo = new MapaAifoType()
                {
                    Items = new PrevodAifoType[] {
                         new PrevodAifoType()
                         {
                             // Convert.FromBase64String throws FormatException when the input is
                             // not valid base64, and that becomes the GException below.
                             LokalniAifo = new LokalniAifoType() { Value = 1},
                             GlobalniAifo = Convert.FromBase64String(aifo)
                         } 
                    },
                    nacistData = true,
                    nacistDataSpecified = true
                };


                // The response is returned as received; status handling is left to the public
                // caller.
                return bindingAIS.IszrAiseoCtiAifo(zadost);
            }
            catch (Exception ex)
            {
                throw new GException(25600082, 25600025, ex);
            }
        }

        /// <summary>
        /// Builds the same authorization and AIFO map as AiseoCtiAifoIszr and adds a request block
        /// that asks for linked persons.
        /// </summary>
        private AiseoCtiAifo2ResponseType AiseoCtiAifo2Iszr(GString aifo)
        {
            try
            {
                AiseoCtiAifo2Type zadost = new AiseoCtiAifo2Type();

                GIszrAiseoCtiAifo2 bindingAIS = new GIszrAiseoCtiAifo2();
                bindingAIS.SetConfig(m_iszrConfig);

                GString aisId = new GString("");

                GString agendaStr = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
                GString role = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);


                zadost.AutorizaceInfo = new AutorizaceType1()
                {
                    SeznamUdaju = VratSeznamUdajuISEO(agendaStr, role, false),
                    MaximalniPocetZaznamu = 10,
                    MaximalniPocetZaznamuSpecified = true
                };

                zadost.MapaAifo = new MapaAifoType()
                {
                    Items = new PrevodAifoType[] {
                         new PrevodAifoType()
                         {
                             LokalniAifo = new LokalniAifoType() { Value = 1},
                             GlobalniAifo = Convert.FromBase64String(aifo)
                         } 
                    },
                    nacistData = true,
                    nacistDataSpecified = true
                };


                // The vazaneOsobyCtiSpecified flag makes the linked-persons option part of the
                // request; the value alone would not be sent.
                zadost.Zadost= new AiseoCtiAifo2TypeZadost()
                {
                    AiseoCtiAifo2Data=new AiseoCtiAifo2TypeZadostAiseoCtiAifo2Data()
                    {
                        vazaneOsobyCtiSpecified=true,
                        vazaneOsobyCti=true
                    }
                };

                return bindingAIS.IszrAiseoCtiAifo2(zadost);
            }
            catch (Exception ex)
            {
                // Uses the extended lookup's code family, distinct from the basic request builder.
                throw new GException(25600090, 25600040, ex);
            }
        }
        #endregion


        #region private methods

        /// <summary>
        /// Provede naplneni a ulozeni osoby AIS z daneho aifo 
        /// </summary>
        /// <param name="parametry">AiseoCtiAifo2ResponseType</param>
        [GTransactionException(25600098, 25600045, typeof(GException))]
        private void Trans_Commit_AiseoUlozOsobuAifo(AiseoCtiAifo2ResponseType parametry)
        {
            // Requires AiseoOdpoved, AiseoCtiAifo2DataResponse and Osoba to be non-null; the
            // caller guarantees this only by having checked for an OK status. The dataset is built
            // from the AIFO map, the person's Aifo, the OsobaEO record and OdpovedInfo.
            m_oSzrAiseoDataSet = NaplnDataSetAiseo(parametry.MapaAifo, parametry.AiseoOdpoved.AiseoCtiAifo2DataResponse.Osoba.Aifo, parametry.AiseoOdpoved.AiseoCtiAifo2DataResponse.Osoba.OsobaEO, parametry.OdpovedInfo);
            // The same dataset is saved twice, once for each of two targets, with the flag false
            // in both calls. The second save runs only if the first succeeds.
            AiseoUlozOsobuVse(m_oSzrAiseoDataSet, new GString("szrlieo"), false);
            AiseoUlozOsobuVse(m_oSzrAiseoDataSet, new GString("szrsieo"), false);
        }
        #endregion

        #region transaction methods

        /// <summary>
        /// Ulozi osobu AIS z daneho aifo, volitelne v nove transakci
        /// </summary>
        /// <param name="parametry">AiseoCtiAifo2ResponseType</param>
        /// <param name="newTransaction">priznak nove transakce</param>
        [GTransactionException(25600098, 25600045, typeof(GException))]
        public void AiseoUlozOsobuAifo(AiseoCtiAifo2ResponseType parametry, bool newTransaction = false)
        {
            // With newTransaction false, the store runs inside the caller's context and leaves
            // commit, rollback and disconnect to the caller.
            try
            {
                if (newTransaction)
                {
                    // Reinitialising the server context before the store makes it run separately
                    // from any work the caller has open.
                    base.ReinitServerContext();
                }
                Trans_Commit_AiseoUlozOsobuAifo(parametry);
                if (newTransaction)
                {
                    // The commit happens only after both saves in Trans_Commit_AiseoUlozOsobuAifo
                    // succeed, so in a new transaction they are kept or discarded together.
                    base.Commit();
                }
            }
            catch (GException)
            {
                // GException is rethrown unchanged so its codes survive, while other exceptions
                // are wrapped below under the store's codes.
                if (newTransaction)
                {
                    base.Rollback();
                }
                throw;
            }
            catch (Exception ex)
            {
                if (newTransaction)
                {
                    base.Rollback();
                }
                throw new GException(25600098, 25600045, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    // Disconnecting in finally means the connection opened for the new transaction
                    // is released whether the store commits or rolls back.
                    CondDbDisconnect();
                }
            }
        }
        #endregion

    }

}
