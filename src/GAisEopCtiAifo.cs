// GAisEopCtiAifo.cs
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.General.GeneratedBy;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.SzrRob.Interface;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Telvovio.SzrRob.Server
{
    public class GAisEopCtiAifo : GAisEopCommon, IGAisEopCtiAifo, IGAisEopCommon, IGSzrCommon, Telvovio.General.ApplicationInterface.IGAppLogic, IGObject, GALServerGenerator482
    {

        /// <summary>
        /// vyvola operaci nacteni obcanskeho prukazu pomoci algoritmu AIFO
        /// </summary>
        /// <param name="aifo">aifo</param>
        /// <param name="paramAsync">for internal use</param>
        /// <returns>odpoved ze sluzby AIS a z IZSR</returns>
        [GTransactionException(34200070, 34200070, typeof(GException))]
        public EopCtiAifoResponseType Trans_AisEopCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            EopCtiAifoResponseType response = new EopCtiAifoResponseType();
            Dictionary<ParametryAsyncUlozeni, GString> paramAsync2;
            
            if (paramAsync != null)
            {
                paramAsync2 = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync); // kopirovani
            }
            else
            {
                paramAsync2 = new Dictionary<ParametryAsyncUlozeni, GString>();
            }            
            
            paramAsync2[ParametryAsyncUlozeni.SKDdefErrInfoTxt] = new GString("E188");

            response = AisEopCtiAifoIszr(aifo);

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
                if (response.EopOdpoved != null)
                {
                    m_sErrInfoTxt = m_sErrInfoTxt + " " + response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekAisKod.ToString();
                    if (response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail != null)
                    {
                        for (int i = 0; i < response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++)
                        {
                            if (response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null)
                            {
                                m_sErrInfoTxt = m_sErrInfoTxt + " " + response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                            }
                            if (response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
                            {
                                m_sErrInfoTxt = m_sErrInfoTxt + " " + response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                            }
                        }
                    }
                }

            }

            return response;
        }

        /// <summary>
        /// Vrati seznam OP na zaklade AIFO
        /// </summary>
        [GTransactionException(34200072, 34200072, typeof(GException))]
        public List<EopDto> Trans_AisEopCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {

            EopCtiAifoResponseType response = new EopCtiAifoResponseType();
            List<EopDto> vrat = new List<EopDto>();

            response = AisEopCtiAifo(aifo, paramAsync);
            odpovedInfo = response.OdpovedInfo;
            aisAplikacniStatus = null;

            if (response.EopOdpoved != null)
            {
                aisAplikacniStatus = response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus;

                Dictionary<int, neplatnyOpDto> seznamNeplatnychOp = new Dictionary<int, neplatnyOpDto>();
                if (response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP != null &&
                    response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP.Length > 0)
                {
                    foreach (var neplatnyOP in response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP)
                    {
                        if (neplatnyOP != null)
                        {
                            int.TryParse(neplatnyOP.OPCislo.Value, out int cisloOP);
                            seznamNeplatnychOp.Add(cisloOP, new neplatnyOpDto
                            {
                                OPCislo = neplatnyOP.OPCislo.Value,
                                OPSerie = neplatnyOP.OPSerie,
                                StavDokladuKod = neplatnyOP.StavDokladuKod,
                                StavDokladuText = neplatnyOP.StavDokladuText,
                                duvodNeplatnosti = neplatnyOP.ItemElementName.ToString(),
                                datumNeplatnosti = neplatnyOP.Item.Datum
                            });
                        }
                    }

                }
                if (response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz != null &&
                    response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz.Length > 0)
                {
                    vrat = VratListOP(response.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje, seznamNeplatnychOp, aifo);
                }

            }
            return vrat;
        }


        /// <summary>
        /// vyvola operaci nacteni obcanskeho prukazu pomoci algoritmu AIFO
        /// </summary>
        /// <param name="aifo">aifo</param>
        /// <returns>odpoved ze sluzby AIS a z IZSR</returns>
        [GTransactionException(34200071, 34200071, typeof(GException))]
        private EopCtiAifoResponseType Trans_AisEopCtiAifoIszr(GString aifo)
        {
            EopCtiAifoResponseType response = new EopCtiAifoResponseType();
            EopCtiAifoType eopCtiAifo = new EopCtiAifoType();
            GIszrEopCtiAifo iszrAppLogic = new GIszrEopCtiAifo();

            iszrAppLogic.SetConfig(m_iszrConfig);
            iszrAppLogic.SetCallLogConfig(m_iszrCallLogConfig);

            eopCtiAifo.AutorizaceInfo = new AutorizaceType1() { SeznamUdaju = VratSeznamUdajuAisEop(new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda), new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole), false), MaximalniPocetZaznamu = 10, MaximalniPocetZaznamuSpecified = true };
            eopCtiAifo.MapaAifo = new MapaAifoType() { Items = new PrevodAifoType[] { new PrevodAifoType() { LokalniAifo = new LokalniAifoType() { Value = 1 }, GlobalniAifo = Convert.FromBase64String(aifo) } }, nacistData = true, nacistDataSpecified = true };

            
            eopCtiAifo.Zadost = new EopCtiAifoTypeZadost() { AisSeCtiAifoData = new AisSeCtiAifoDataType() };
                        

            response = iszrAppLogic.IszrEopCtiAifo(eopCtiAifo);

            return response;
        }


        #region GALServerGenerator482
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200070, 34200070, typeof(GException))]
        EopCtiAifoResponseType IGAisEopCtiAifo.AisEopCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
        {
            return AisEopCtiAifo(aifo, paramAsync, true);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200070, 34200070, typeof(GException))]
        public EopCtiAifoResponseType AisEopCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, bool newTransaction = false) 
        {
            try
            {
                if (newTransaction) ReinitServerContext();

                return Trans_AisEopCtiAifo(aifo, paramAsync);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new GException(34200070, 34200070, exc);
            }
            finally
            {
                if (newTransaction) CondDbDisconnect();
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200072, 34200072, typeof(GException))]
        List<EopDto> IGAisEopCtiAifo.AisEopCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
        {
            return AisEopCtiAifoData(aifo, out odpovedInfo, out aisAplikacniStatus, paramAsync, true);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200072, 34200072, typeof(GException))]
        public List<EopDto> AisEopCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, bool newTransaction = false) 
        {
            try
            {
                if (newTransaction) ReinitServerContext();

                return Trans_AisEopCtiAifoData(aifo, out odpovedInfo, out aisAplikacniStatus, paramAsync);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new GException(34200072, 34200072, exc);
            }
            finally
            {
                if (newTransaction) CondDbDisconnect();
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200071, 34200071, typeof(GException))]
        public EopCtiAifoResponseType AisEopCtiAifoIszr(GString aifo, bool newTransaction = false) 
        {
            try
            {
                if (newTransaction) ReinitServerContext();

                return Trans_AisEopCtiAifoIszr(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new GException(34200071, 34200071, exc);
            }
            finally
            {
                if (newTransaction) CondDbDisconnect();
            }
        }
        #endregion

    }
}
