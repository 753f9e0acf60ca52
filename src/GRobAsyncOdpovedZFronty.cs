using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;

using Telvovio.Support.Database;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.General.GeneratedBy;
using Telvovio.General.Resources;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using System.Diagnostics.CodeAnalysis;

namespace Telvovio.SzrRob.Server
{
    /// <remarks>
    /// Objekt na <b>ROB</b> pro vyvolání služby <b><tt><a title="ROBAsyncOdpovedZFronty" href="ROBAsyncOdpovedZFronty.htm">ROBAsyncOdpovedZFronty</a></tt></b> a navázajících činností
    /// </remarks>
    [GenServer("ROB1441", true, GFrameworkVersion.V132, GRecoveryMode.None, true, "SzrRob")]
    public class GRobAsyncOdpovedZFronty : GRobCommon, IGRobAsyncOdpovedZFronty
    {
        /// <remarks>
        /// Proměnná obsahující informaci, zda komunikace se ISZr byla chybná
        /// </remarks>
        private bool m_bChybaIszr;
        /// <remarks>
        /// Konstruktor objektu <b>GRobAsyncOdpovedZFronty</b>
        /// </remarks>
        public GRobAsyncOdpovedZFronty()
            : base()
        {
        }



        /// <remarks>
        /// Webová služba, která odpoví ne požadavek zařazený do fronty pro asynchronní komunikaci
        /// </remarks>
        /// <summary>
        /// Vrací <b>Odpověď</b>.
        /// </summary>
        /// <param name="iszrZadostId">Jednoznačný identifikátor návazné žádosti pro asynchronní komunikaci</param>
        /// <param name="paramAsync"></param>
        /// <value>Odpověď</value>
        public IszrAsyncOdpovedZFrontyResponseTypeGINIS OdpovedZFronty(GString iszrZadostId, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            try
            {
                IszrAsyncOdpovedZFrontyResponseTypeGINIS odpovedIszr = new IszrAsyncOdpovedZFrontyResponseTypeGINIS();
                RobCtiPodleUdajuResponseType robCtiPodleUdajuOdpoved = null;
                RobCtiAifoResponseType robCtiAifoOdpoved = null;
                RobCtiHromadneAifoResponseType robCtiHrmdAifoOdpoved = null;
                RobCtiPodleUdaju2ResponseType robCtiPodleUdaju2Odpoved = null;
                RobCtiAifo2ResponseType robCtiAifo2Odpoved = null;
                RobCtiHromadneAifo2ResponseType robCtiHrmdAifo2Odpoved = null;
                OrgPrihlasAifoResponseType orgPrihlasAifoOdpoved = null;
                OrgOdhlasAifoResponseType orgOdhlasAifoOdpoved = null;
                RobVypisVyuzitiPoskytnutiResponseType vyuzitiOdpoved = null;

                GRobCtiPodleUdaju robCtiPodleUdaju = new GRobCtiPodleUdaju();
                GRobCtiAifo robCtiAifo = new GRobCtiAifo();
                GRobCtiHromadneAifo robCtiHrmdAifo = new GRobCtiHromadneAifo();

                odpovedIszr = OdpovedZFrontyIszr(iszrZadostId);
                // Některé chyby si ukládáme do informace o výsledku
                if (odpovedIszr.IszrResult.OdpovedInfo != null)
                {
                    m_sErrInfoTxt = odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekKod.ToString();
                    if (odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail != null)
                    {
                        if (odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail[0] != null)
                        {
                            m_sErrInfoTxt = m_sErrInfoTxt + " " + odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod.ToString();
                        }
                        if (odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail[0] != null && odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis != null)
                        {
                            m_sErrInfoTxt = m_sErrInfoTxt + " " + odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekPopis.ToString();
                        }
                    }
                }

                if (odpovedIszr.IszrResult.OdpovedInfo?.Status.VysledekKod == VysledekKodType.Item0
                  || odpovedIszr.IszrResult.OdpovedInfo?.Status.VysledekKod == VysledekKodType.Item2)
                {
                    if (odpovedIszr.ObjectResults != null)
                    {
                        foreach (object unknownObject in odpovedIszr.ObjectResults)
                        {
                            if (unknownObject is RobCtiPodleUdajuResponseType)
                            {
                                robCtiPodleUdajuOdpoved = unknownObject as RobCtiPodleUdajuResponseType;
                                break;
                            }
                            else if (unknownObject is RobCtiAifoResponseType)
                            {
                                robCtiAifoOdpoved = unknownObject as RobCtiAifoResponseType;
                                break;
                            }
                            else if (unknownObject is RobCtiHromadneAifoResponseType)
                            {
                                robCtiHrmdAifoOdpoved = unknownObject as RobCtiHromadneAifoResponseType;
                                break;
                            }
                            else if (unknownObject is RobCtiPodleUdaju2ResponseType)
                            {
                                robCtiPodleUdaju2Odpoved = unknownObject as RobCtiPodleUdaju2ResponseType;
                                break;
                            }
                            else if (unknownObject is RobCtiAifo2ResponseType)
                            {
                                robCtiAifo2Odpoved = unknownObject as RobCtiAifo2ResponseType;
                                break;
                            }
                            else if (unknownObject is RobCtiHromadneAifo2ResponseType)
                            {
                                robCtiHrmdAifo2Odpoved = unknownObject as RobCtiHromadneAifo2ResponseType;
                                break;
                            }
                            else if (unknownObject is OrgPrihlasAifoResponseType)
                            {
                                orgPrihlasAifoOdpoved = unknownObject as OrgPrihlasAifoResponseType;
                                break;
                            }
                            else if (unknownObject is OrgOdhlasAifoResponseType)
                            {
                                orgOdhlasAifoOdpoved = unknownObject as OrgOdhlasAifoResponseType;
                                break;
                            }
                            else if (unknownObject is RobVypisVyuzitiPoskytnutiResponseType)
                            {
                                vyuzitiOdpoved = unknownObject as RobVypisVyuzitiPoskytnutiResponseType;
                                break;
                            }

                        }
                    }
                    else// v odpovědi nebyl dodán blob
                    {
                        // chyba - v odpovědi requestu není blok
                        RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(10), paramAsync, true);
                    }

                    if (robCtiPodleUdajuOdpoved != null || robCtiPodleUdaju2Odpoved != null)
                    {
                        // druhá verze hledání nese tatáž data pod jiným jménem
                        RobCtiPodleUdajuDataResponseType podleUdajuData = robCtiPodleUdaju2Odpoved == null ? robCtiPodleUdajuOdpoved.RobOdpoved?.RobCtiPodleUdajuDataResponse : robCtiPodleUdaju2Odpoved.RobOdpoved?.RobCtiPodleUdaju2DataResponse;
                        if (podleUdajuData != null)
                        {
                            if (podleUdajuData.RobAplikacniStatus.VysledekRobKodType == VysledekKodType.Item1)
                            {
                                m_bChybaIszr = true;
                            }
                            else
                            {
                                m_bChybaIszr = false;
                                if (podleUdajuData.Osoba != null)
                                {
                                    RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                                    robCtiPodleUdaju.SetConfig(m_iszrConfig);
                                    if (robCtiPodleUdaju2Odpoved != null)
                                        robCtiPodleUdaju.RobUlozOsoby2(robCtiPodleUdaju2Odpoved, true);
                                    else
                                        robCtiPodleUdaju.RobUlozOsoby(robCtiPodleUdajuOdpoved, true);
                                }
                                else
                                {
                                    RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(90), paramAsync, true);
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + ((IszrOdpovedAbstractType)robCtiPodleUdajuOdpoved ?? robCtiPodleUdaju2Odpoved).OdpovedInfo.Status.VysledekKod.ToString();
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + podleUdajuData.RobAplikacniStatus.VysledekRobKodType.ToString();
                                    if (podleUdajuData.RobAplikacniStatus.VysledekDetail[0] != null)
                                    {
                                        if (podleUdajuData.RobAplikacniStatus.VysledekDetail[0] != null)
                                        {
                                            m_sErrInfoTxt = m_sErrInfoTxt + " " + podleUdajuData.RobAplikacniStatus.VysledekDetail[0].VysledekSubKod.ToString();
                                        }
                                        if (podleUdajuData.RobAplikacniStatus.VysledekDetail[0].VysledekPopis != null)
                                        {
                                            m_sErrInfoTxt = m_sErrInfoTxt + " " + podleUdajuData.RobAplikacniStatus.VysledekDetail[0].VysledekPopis.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (robCtiAifoOdpoved != null)
                    {
                        if (robCtiAifoOdpoved.RobOdpoved != null)
                        {
                            //uložit osobu
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                            robCtiAifo.SetConfig(m_iszrConfig);
                            robCtiAifo.RobUlozOsobuAifo(robCtiAifoOdpoved, true);
                        }
                    }
                    else if (robCtiHrmdAifoOdpoved != null)
                    {
                        if (robCtiHrmdAifoOdpoved.RobOdpoved != null)
                        {
                            //uložit osobu
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                            robCtiHrmdAifo.SetConfig(m_iszrConfig);
                            robCtiHrmdAifo.RobUlozOsobyHromadneAifo(robCtiHrmdAifoOdpoved, true);
                        }
                    }
                    else if (robCtiAifo2Odpoved != null)
                    {
                        if (robCtiAifo2Odpoved.RobOdpoved != null)
                        {
                            //uložit osobu
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                            robCtiAifo.SetConfig(m_iszrConfig);
                            robCtiAifo.RobUlozOsobuAifo2(robCtiAifo2Odpoved, true);
                        }
                    }
                    else if (robCtiHrmdAifo2Odpoved != null)
                    {
                        if (robCtiHrmdAifo2Odpoved.RobOdpoved != null)
                        {
                            //uložit osoby
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                            robCtiHrmdAifo.SetConfig(m_iszrConfig);
                            robCtiHrmdAifo.RobUlozOsobyHromadneAifo2(robCtiHrmdAifo2Odpoved, true);
                        }
                    }
                    else if (orgPrihlasAifoOdpoved != null)
                    {
                        if (orgPrihlasAifoOdpoved.OrgOdpoved != null)
                        {
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                        }
                    }
                    else if (orgOdhlasAifoOdpoved != null)
                    {
                        if (orgOdhlasAifoOdpoved.OdpovedInfo != null &&
                            orgOdhlasAifoOdpoved.OdpovedInfo.Status.VysledekKod == VysledekKodType.Item0)
                        {
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                        }
                    }
                    else if (vyuzitiOdpoved != null)
                    {
                        if (vyuzitiOdpoved.RobOdpoved?.RobVypisVyuzitiPoskytnutiDataResponse != null)
                        {
                            //uložit data
                            RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(20), paramAsync, true);
                            RobUlozVypisVyuzitiResponse(odpovedIszr.IszrResult.OdpovedInfo.AgendaZadostId, Convert.ToBase64String(vyuzitiOdpoved.MapaAifo.Items[0].GlobalniAifo), vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse, odpovedIszr.IszrResult.OdpovedInfo, true);
                            m_sErrInfoTxt = m_sErrInfoTxt + " " + vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekRobKodType.ToString();
                            if (vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekDetail != null)
                            {
                                if (vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekDetail[0] != null)
                                {
                                    m_sErrInfoTxt = m_sErrInfoTxt + " " + vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekSubKod.ToString();
                                }
                            }
                        }
                    }
                }
                else if (odpovedIszr.IszrResult.OdpovedInfo?.Status.VysledekKod == VysledekKodType.Item1)
                {
                    if (odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail != null)
                    {
                        if (odpovedIszr.IszrResult.OdpovedInfo.Status.VysledekDetail[0].VysledekSubKod == VysledekSubKodType.Item19)
                        {
                            m_bChybaIszr = false; //blob není k dispozici - zkusit později
                        }
                        else
                        {
                            m_bChybaIszr = true;
                        }
                    }
                    else
                    {
                        m_bChybaIszr = true;
                    }
                }

                if (m_bChybaIszr)
                {
                    RobUlozAsyncOdpoved(iszrZadostId, odpovedIszr.IszrResult.OdpovedInfo, new GInt16(90), paramAsync, true);
                }

                return odpovedIszr;
            }
            catch (Exception exc)
            {
                throw new GException(25600026, 25600007, exc);
            }
        }


        /// <remarks>
        /// Webová služba, která odpoví ne požadavek zařazený do fronty pro asynchronní komunikaci
        /// </remarks>
        /// <summary>
        /// Vrací <b>Odpověď</b>.
        /// </summary>
        /// <param name="iszrZadostId">Jednoznačný identifikátor návazné žádosti pro asynchronní komunikaci</param>
        /// <param name="odpovedInfo">p_odpovedInfo</param>
        /// <param name="robAplikacniStatus">p_robAplikacniStatus</param>
        /// <param name="paramAsync">Dictionary na parametry ukládání</param>
        /// <value>Odpověď</value>
        public GSzrsrobDataSet OdpovedZFrontyData(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            try
            {
                GSzrsrobDataSet odpoved = new GSzrsrobDataSet();
                GSzrsrobDataSet odpovedNoActivities = new GSzrsrobDataSet();

                IszrAsyncOdpovedZFrontyResponseTypeGINIS odpovedIszr = new IszrAsyncOdpovedZFrontyResponseTypeGINIS();
                RobCtiPodleUdajuResponseType robCtiPodleUdajuOdpoved = null;
                RobCtiAifoResponseType robCtiAifoOdpoved = null;
                RobCtiPodleUdaju2ResponseType robCtiPodleUdaju2Odpoved = null;
                RobCtiAifo2ResponseType robCtiAifo2Odpoved = null;

                RobCtiPodleUdajuDataResponseTypeOsoba osoba = new RobCtiPodleUdajuDataResponseTypeOsoba();

                odpovedIszr = this.OdpovedZFronty(iszrZadostId, paramAsync);

                odpovedInfo = odpovedIszr.IszrResult.OdpovedInfo;
                robAplikacniStatus = null;

                if (odpovedIszr.ObjectResults != null)
                {
                    foreach (object unknownObject in odpovedIszr.ObjectResults)
                    {
                        if (unknownObject is RobCtiPodleUdajuResponseType)
                        {
                            robCtiPodleUdajuOdpoved = unknownObject as RobCtiPodleUdajuResponseType;
                            break;
                        }
                        else if (unknownObject is RobCtiAifoResponseType)
                        {
                            robCtiAifoOdpoved = unknownObject as RobCtiAifoResponseType;
                            break;
                        }
                        else if (unknownObject is RobCtiPodleUdaju2ResponseType)
                        {
                            robCtiPodleUdaju2Odpoved = unknownObject as RobCtiPodleUdaju2ResponseType;
                            break;
                        }
                        else if (unknownObject is RobCtiAifo2ResponseType)
                        {
                            robCtiAifo2Odpoved = unknownObject as RobCtiAifo2ResponseType;
                            break;
                        }
                    }
                }

                if (robCtiPodleUdajuOdpoved != null || robCtiPodleUdaju2Odpoved != null)
                {
                    // druhá verze hledání nese tatáž data pod jiným jménem
                    RobCtiPodleUdajuDataResponseType podleUdajuData = robCtiPodleUdaju2Odpoved == null ? robCtiPodleUdajuOdpoved.RobOdpoved?.RobCtiPodleUdajuDataResponse : robCtiPodleUdaju2Odpoved.RobOdpoved?.RobCtiPodleUdaju2DataResponse;
                    if (podleUdajuData != null)
                    {
                        robAplikacniStatus = podleUdajuData.RobAplikacniStatus;
                        if (podleUdajuData.Osoba != null)
                        {
                            int i = 0;
                            GString sAifo = new GString("");
                            foreach (RobCtiPodleUdajuDataResponseTypeOsoba specosoba in podleUdajuData.Osoba)
                            {
                                sAifo = new GString(Convert.ToBase64String(((IszrOdpovedAifoStIdAdrAbstractType)robCtiPodleUdajuOdpoved ?? robCtiPodleUdaju2Odpoved).MapaAifo.Items[i].GlobalniAifo));

                                odpovedNoActivities = NaplnSzrsrobDataSet(sAifo, specosoba, odpovedIszr.IszrResult.OdpovedInfo, 10);
                                odpoved.Szrsrob.ImportRow(odpovedNoActivities.Szrsrob.Rows[0]);

                                i++;
                            }
                        }
                    }
                }
                else if (robCtiAifoOdpoved != null || robCtiAifo2Odpoved != null)
                {
                    RobCtiAifoDataResponseType aifoData = robCtiAifo2Odpoved == null ? robCtiAifoOdpoved.RobOdpoved?.RobCtiAifoDataResponse : robCtiAifo2Odpoved.RobOdpoved?.RobCtiAifo2DataResponse;
                    if (aifoData != null)
                    {
                        robAplikacniStatus = aifoData.RobAplikacniStatus;
                        osoba = VratRobCtiPodleUdajuOsoba(aifoData);
                        odpoved = NaplnSzrsrobDataSet(new GString(Convert.ToBase64String(((IszrOdpovedAifoStIdAdrAbstractType)robCtiAifoOdpoved ?? robCtiAifo2Odpoved).MapaAifo.Items[0].GlobalniAifo)), osoba, odpovedIszr.IszrResult.OdpovedInfo, 10);
                    }
                }

                return odpoved;
            }
            catch (Exception exc)
            {
                throw new GException(25600027, 25600007, exc);
            }
        }


        /// <summary>
        /// Vrací <b>Vyuziti</b>.
        /// </summary>
        /// <param name="iszrZadostId">Jednoznačný identifikátor návazné žádosti pro asynchronní komunikaci</param>
        /// <param name="odpovedInfo">p_odpovedInfo</param>
        /// <param name="robAplikacniStatus">p_robAplikacniStatus</param>
        /// <param name="paramAsync">Dictionary na parametry ukládání</param>
        /// <value>Využití</value>
        public GDateTime OdpovedZFrontyVypisVyuziti(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            try
            {
                IszrAsyncOdpovedZFrontyResponseTypeGINIS odpovedIszr = new IszrAsyncOdpovedZFrontyResponseTypeGINIS();
                RobVypisVyuzitiPoskytnutiResponseType vyuzitiOdpoved = null;

                odpovedIszr = this.OdpovedZFronty(iszrZadostId, paramAsync);

                odpovedInfo = odpovedIszr.IszrResult.OdpovedInfo;
                robAplikacniStatus = null;

                GDateTime poslVyuziti = null;

                if (odpovedIszr.ObjectResults != null)
                {
                    foreach (object unknownObject in odpovedIszr.ObjectResults)
                    {
                        if (unknownObject is RobVypisVyuzitiPoskytnutiResponseType)
                        {
                            vyuzitiOdpoved = unknownObject as RobVypisVyuzitiPoskytnutiResponseType;
                            break;
                        }
                    }
                }

                if (vyuzitiOdpoved?.RobOdpoved?.RobVypisVyuzitiPoskytnutiDataResponse != null)
                {
                    robAplikacniStatus = vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus;
                    if (vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekRobKodType == VysledekKodType.Item2
                    && vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekDetail != null
                    && vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekDetail[0] != null &&
                        vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.RobAplikacniStatus.VysledekDetail[0].VysledekSubKod == VysledekSubKodRobType.Item7
                    && vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.VyuzitiPoskytnuti.Length > 0)
                    {
                        int iPosledni = vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.VyuzitiPoskytnuti.Length - 1;
                        poslVyuziti = new GDateTime(vyuzitiOdpoved.RobOdpoved.RobVypisVyuzitiPoskytnutiDataResponse.VyuzitiPoskytnuti[iPosledni].CasVyuziti);
                    }
                }

                return poslVyuziti;
            }
            catch (Exception exc)
            {
                throw new GException(25600050, 25600018, exc);
            }
        }


        /// <remarks>
        /// Webová služba, která odpoví ne požadavek zařazený do fronty pro asynchronní komunikaci
        /// </remarks>
        /// <summary>
        /// Vrací <b>Odpověď</b>.
        /// </summary>
        /// <param name="iszrZadostId">Jednoznačný identifikátor návazné žádosti pro asynchronní komunikaci</param>
        /// <value>Odpověď</value>
        private IszrAsyncOdpovedZFrontyResponseTypeGINIS OdpovedZFrontyIszr(GString iszrZadostId)
        {
            try
            {
                IszrAsyncOdpovedZFrontyResponseTypeGINIS odpoved = new IszrAsyncOdpovedZFrontyResponseTypeGINIS();
                IszrAsyncOdpovedZFrontyType zadost = new IszrAsyncOdpovedZFrontyType();

                NastavPuvodniIdentifikaciAsc(iszrZadostId);

                GIszrAsyncOdpovedZFrontyGINIS sluzba = new GIszrAsyncOdpovedZFrontyGINIS();
                sluzba.SetConfig(this.m_iszrConfig);
                sluzba.SetCallLogConfig(this.m_iszrCallLogConfig);
                zadost.Zadost = new IszrAsyncOdpovedZFrontyTypeZadost();
                zadost.Zadost.IszrAsyncOdpovedZFrontyData = new IszrAsyncOdpovedZFrontyTypeZadostIszrAsyncOdpovedZFrontyData();
                zadost.Zadost.IszrAsyncOdpovedZFrontyData.IszrZadostId = iszrZadostId;
                odpoved = sluzba.IszrAsyncOdpovedZFrontyParsed(zadost);
                return odpoved;
            }
            catch (Exception exc)
            {
                throw new GException(25600028, 25600007, exc);
            }
        }

        /// <remarks>
        /// Nastavuje identifikaci ze sascu pro původní požadavek
        /// </remarks>
        [GTransactionException(GResult.NastaveniIdentifikaceAscException, GResult.GeneralExceptioninGTransaction2, typeof(GException))]
        private void Trans_NastavPuvodniIdentifikaciAsc(GString iszrZadostId)
        {
            GSzrsascDataSet dsSzrsasc = new GSzrsascDataSet();
            GRobBase szr = new GRobBase();

            List<GFilter<FiltrAsyncPozadavku>> filtr = new List<GFilter<FiltrAsyncPozadavku>> { };
            filtr.Add(new GFilter<FiltrAsyncPozadavku>(FiltrAsyncPozadavku.IszrZadostId, OperatorEnum.Equal, iszrZadostId));
            

         
            dsSzrsasc = szr.SeznamAsyncPozadavku(filtr.ToArray(), false);
            foreach (GSzrsascDataSet.SzrsascRow row in dsSzrsasc.Szrsasc.Rows)
            {
                if (!row.ovm.IsNullOrEmpty)
                    m_iszrConfig.ISZR_ZadostInfoIszr.Ovm = row.ovm.ToString().Trim();
                if (!row.ais.IsNull)
                    m_iszrConfig.ISZR_ZadostInfoIszr.Ais = row.ais.Value;   
                if (!row.agenda.IsNullOrEmpty)
                    m_iszrConfig.ISZR_ZadostInfoIszr.Agenda = row.agenda.ToString().Trim();
                if (!row.agendova_role.IsNullOrEmpty)
                    m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole = row.agendova_role.ToString().Trim();
                if (!row.duvod_ucel.IsNullOrEmpty)
                    m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel = row.duvod_ucel.ToString().Trim();
                if (!row.agenda_zadost_id.IsNullOrEmpty)
                    m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId = row.agenda_zadost_id.ToString().Trim();
            }
        }//Trans_NastavPuvodniIdentifikaciAsc

        /// <remarks>
        /// Nastavuje identifikaci ze sascu pro původní požadavek
        /// </remarks>
        [DebuggerNonUserCode()]
        [GeneratedCode("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(GResult.NastaveniIdentifikaceAscException, GResult.GeneralExceptioninGTransaction2, typeof(GException))]
        public void NastavPuvodniIdentifikaciAsc(GString iszrZadostId, bool newTransaction = false)
        {
            try
            {
                if (newTransaction == true) ReinitServerContext();
                this.Trans_NastavPuvodniIdentifikaciAsc(iszrZadostId);
                return;
            }
            catch (GException) { throw; }
            catch (Exception exc) { throw new GException(GResult.NastaveniIdentifikaceAscException, GResult.GeneralExceptioninGTransaction2, exc); }
            finally
            {
                if (newTransaction == true) this.CondDbDisconnect();
            }
        }//NastavPuvodniIdentifikaciAsc
    }
}
