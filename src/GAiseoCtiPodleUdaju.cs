using System;
using System.Collections.Generic;
using Telvovio.Iszr.Interface;
using Telvovio.Iszr.Server;
using Telvovio.General;
using Telvovio.General.ApplicationInterface;
using Telvovio.General.ApplicationServer;
using Telvovio.General.GeneratedBy;
using Telvovio.SzrRob.Interface;

namespace Telvovio.SzrRob.Server
{
    /// <summary>
    /// Implementace rozhraní <see cref="IGAiseoCtiPodleUdaju"/>.
    /// Session a transaction management si řešíme ručně v jednotlivých metodách.
    /// </summary>
    public class GAiseoCtiPodleUdaju : GAiseoCommon, IGAiseoCtiPodleUdaju, IGAiseoCommon, IGSzrCommon, IGAppLogic, IGObject, GALServerGenerator482
    {
        private GSzrAiseoDataSet m_oSzrAiseoDataSet = new GSzrAiseoDataSet();


        /// <summary>
        /// <see cref="IGAiseoCtiPodleUdaju.AiseoCtiPodleUdaju2"/>
        /// </summary>
        public AiseoCtiPodleUdaju2ResponseType1 AiseoCtiPodleUdaju2(
           TypHledaniAiseo typHledaniAiseo,
           GString rc,
           GString jmeno,
           GString prijmeni,
           GString rodnePrijmeni,
           GDate datumNarozeni,
           Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            return AiseoCtiPodleUdaju2(typHledaniAiseo,
                                       TypPorovnaniType3.TypPorovnaniAiseo,
                                       rc,
                                       jmeno,
                                       prijmeni,
                                       rodnePrijmeni,
                                       datumNarozeni,
                                       paramAsync);
        }

        /// <summary>
        /// <see cref="IGAiseoCtiPodleUdaju.AiseoCtiPodleUdaju2"/>
        /// </summary>
        public AiseoCtiPodleUdaju2ResponseType1 AiseoCtiPodleUdaju2(
           TypHledaniAiseo typHledaniAiseo,
           TypPorovnaniType3 typPorovnani,
           GString rc,
           GString jmeno,
           GString prijmeni,
           GString rodnePrijmeni,
           GDate datumNarozeni,
           Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            try
            {
                AiseoCtiPodleUdaju2ResponseType1 parametry =
                    new AiseoCtiPodleUdaju2ResponseType1();

                Dictionary<ParametryAsyncUlozeni, GString> parametryAsync;
                if (null != paramAsync)
                    parametryAsync = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
                else
                    parametryAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
                parametryAsync[ParametryAsyncUlozeni.eEventSource] = new GString("E172");
                parametry = AiseoCtiPodleUdaju2Iszr(typHledaniAiseo,
                                                    typPorovnani,
                                                    rc,
                                                    jmeno,
                                                    prijmeni,
                                                    rodnePrijmeni,
                                                    datumNarozeni);
                if (null != parametry.OdpovedInfo)
                {
                    m_sErrInfoTxt = parametry.OdpovedInfo.Status.VysledekKod.ToString();
                    if (null != parametry.OdpovedInfo.Status.VysledekDetail)
                        for (int i = 0; i < parametry.OdpovedInfo.Status.VysledekDetail.Length; i++)
                        {
                            if (null != parametry.OdpovedInfo.Status.VysledekDetail[i])
                                m_sErrInfoTxt += (" " + parametry.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString());
                            if (null != parametry.OdpovedInfo.Status.VysledekDetail[i] && null != parametry.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis)
                                m_sErrInfoTxt += (" " + parametry.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString());
                        }
                }
                return parametry;
            }
            catch (Exception ex)
            {
                throw new GException(25600093,
                                     25600042, ex);
            }
        }

        /// <summary>
        /// <see cref="IGAiseoCtiPodleUdaju.AiseoCtiPodleUdaju2Data"/>
        /// </summary>
        public GSzrAiseoDataSet AiseoCtiPodleUdaju2Data(
           TypHledaniAiseo typHledaniAiseo,
           GString rc,
           GString jmeno,
           GString prijmeni,
           GString rodnePrijmeni,
           GDate datumNarozeni,
           out OdpovedInfoType odpovedInfo,
           out AiseoAplikacniStatusType aisAplikacniStatus,
           Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            return AiseoCtiPodleUdaju2Data(typHledaniAiseo,
                                           TypPorovnaniType3.TypPorovnaniAiseo,
                                           rc,
                                           jmeno,
                                           prijmeni,
                                           rodnePrijmeni,
                                           datumNarozeni,
                                           out odpovedInfo,
                                           out aisAplikacniStatus,
                                           paramAsync);
        }

        /// <summary>
        /// <see cref="IGAiseoCtiPodleUdaju.AiseoCtiPodleUdaju2Data"/>
        /// </summary>
        public GSzrAiseoDataSet AiseoCtiPodleUdaju2Data(
           TypHledaniAiseo typHledaniAiseo,
           TypPorovnaniType3 typPorovnani,
           GString rc,
           GString jmeno,
           GString prijmeni,
           GString rodnePrijmeni,
           GDate datumNarozeni,
           out OdpovedInfoType odpovedInfo,
           out AiseoAplikacniStatusType aisAplikacniStatus,
           Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            try
            {
                AiseoCtiPodleUdaju2ResponseType1 parametry =
                    new AiseoCtiPodleUdaju2ResponseType1();
                m_oSzrAiseoDataSet = new GSzrAiseoDataSet();

                parametry = AiseoCtiPodleUdaju2(typHledaniAiseo,
                                                typPorovnani,
                                                rc,
                                                jmeno,
                                                prijmeni,
                                                rodnePrijmeni,
                                                datumNarozeni,
                                                paramAsync);

                odpovedInfo = parametry.OdpovedInfo;
                aisAplikacniStatus = null;
                if ((null != parametry.MapaAifo) && (parametry.MapaAifo.Items.Length > 0) && (m_oSzrAiseoDataSet.Szrsieo.Count == 0))
                {
                    GAiseoCtiAifo aisAifo = new GAiseoCtiAifo();

                    ISZRConfiguration iszrConfig = new GISZRConfigurationFactory().CreateISZRGINISConfiguration();
                    iszrConfig.WS_SyncMode = this.m_iszrConfig.WS_SyncMode;
                    iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel = this.m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel;
                    iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole = this.m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole;
                    aisAifo.SetConfig(iszrConfig);

                    m_oSzrAiseoDataSet = aisAifo.AiseoCtiAifo2Data(Convert.ToBase64String(parametry.MapaAifo.Items[0].GlobalniAifo), out odpovedInfo, out aisAplikacniStatus, paramAsync);
                }

                return m_oSzrAiseoDataSet;
            }
            catch (Exception ex)
            {
                throw new GException(25600101,
                                     25600006, ex);
            }
        }

        private AiseoCtiPodleUdaju2ResponseType1 AiseoCtiPodleUdaju2Iszr(
           TypHledaniAiseo typHledaniAiseo,
           GString rc,
           GString jmeno,
           GString prijmeni,
           GString rodnePrijmeni,
           GDate datumNarozeni)
        {
            return AiseoCtiPodleUdaju2Iszr(typHledaniAiseo,
                                           TypPorovnaniType3.TypPorovnaniAiseo,
                                           rc,
                                           jmeno,
                                           prijmeni,
                                           rodnePrijmeni,
                                           datumNarozeni);
        }

        private AiseoCtiPodleUdaju2ResponseType1 AiseoCtiPodleUdaju2Iszr(
           TypHledaniAiseo typHledaniAiseo,
           TypPorovnaniType3 typPorovnani,
           GString rc,
           GString jmeno,
           GString prijmeni,
           GString rodnePrijmeni,
           GDate datumNarozeni)
        {
            try
            {
                AiseoCtiPodleUdaju2Type zadost = new AiseoCtiPodleUdaju2Type();
                GIszrAiseoCtiPodleUdaju2 iszrTask = new GIszrAiseoCtiPodleUdaju2();
                iszrTask.SetConfig(m_iszrConfig);
                iszrTask.SetCallLogConfig(m_iszrCallLogConfig);

                GString sCallLogMsg = new GString("");
                GString agenda, agendovaRole;

                agenda = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
                agendovaRole = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);

                zadost.AutorizaceInfo =
                    new AutorizaceType1()
                    {
                        SeznamUdaju = this.VratSeznamUdajuISEO(agenda, agendovaRole, false),
                        MaximalniPocetZaznamu = 10,
                        MaximalniPocetZaznamuSpecified = true
                    };

                zadost.Zadost =
                    new AiseoCtiPodleUdaju2TypeZadost()
                    {
                        AiseoCtiPodleUdaju2Data = new AiseoCtiPodleUdaju2TypeZadostAiseoCtiPodleUdaju2Data()
                        {
                            typPorovnaniSpecified = true,
                            typPorovnani = typPorovnani
                        }
                    };

                switch (typHledaniAiseo)
                {
                    case TypHledaniAiseo.eRCPrijmeniJmeno: zadost.Zadost.AiseoCtiPodleUdaju2Data.Item =
                    new AiseoCtiPodleUdaju2DataTypeParametr1RCJmPrij()
                    {
                        Jmeno = jmeno,
                        Prijmeni = prijmeni,
                        RodneCislo = rc
                    };
                        break;
                    case TypHledaniAiseo.eJmenoRodPrijRC: zadost.Zadost.AiseoCtiPodleUdaju2Data.Item =
                    new AiseoCtiPodleUdaju2DataTypeParametr5RCJmRodPrij()
                    {
                        Jmeno = jmeno,
                        RodneCislo = rc,
                        RodnePrijmeni = rodnePrijmeni
                    };
                        break;
                    case TypHledaniAiseo.eJmenoPrijDatNar: zadost.Zadost.AiseoCtiPodleUdaju2Data.Item =
                    new AiseoCtiPodleUdaju2DataTypeParametr9JmPrijDatNar()
                    {
                        DatumNarozeni = datumNarozeni.BaseValue,
                        Jmeno = jmeno,
                        Prijmeni = prijmeni
                    };
                        break;
                    case TypHledaniAiseo.eJmenoRodPrijDatNar: zadost.Zadost.AiseoCtiPodleUdaju2Data.Item =
                    new AiseoCtiPodleUdaju2DataTypeParametr10JmRodPrijDatNar()
                    {
                        DatumNarozeni = datumNarozeni.BaseValue,
                        Jmeno = jmeno,
                        RodnePrijmeni = rodnePrijmeni
                    };
                        break;
                    case TypHledaniAiseo.eRCPrijmeniJmenoDatNar: zadost.Zadost.AiseoCtiPodleUdaju2Data.Item =
                    new AiseoCtiPodleUdaju2DataTypeParametr12RCJmPrijDatNar()
                    {
                        DatumNarozeni = datumNarozeni.BaseValue,
                        Jmeno = jmeno,
                        Prijmeni = prijmeni,
                        RodneCislo = rc
                    };
                        break;
                    default: break;
                }

                return iszrTask.IszrAiseoCtiPodleUdaju2(zadost);
            }
            catch (Exception e)
            {
                throw new GException(25600091,
                                     25600042, e);
            }
        }

        /// <summary>
        /// <see cref="IGAiseoCtiPodleUdaju.AiseoUlozOsobuPodleUdaju"/>
        /// </summary>
        [GTransactionException(25600100,
                                25600045,
                                typeof(GException))]
        [System.CodeDom.Compiler.GeneratedCode("GALServerGenerator482", "524.30.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public void AiseoUlozOsobuPodleUdaju(AiseoCtiPodleUdaju2ResponseType1 parametry,
                                             bool newTransaction = false)
        {
            try
            {
                if (true == newTransaction)
                    base.ReinitServerContext();
                Trans_Commit_AiseoUlozOsobuPodleUdaju(parametry);
                if (true == newTransaction)
                    base.Commit();
            }
            catch (GException)
            {
                if (true == newTransaction)
                    base.Rollback();
                throw;
            }
            catch (Exception ex)
            {
                if (true == newTransaction)
                    base.Rollback();

                throw new GException(25600100,
                                     25600045, ex);
            }
            finally
            {
                if (true == newTransaction)
                    this.CondDbDisconnect();
            }
        }

        [GTransactionException(25600100,
                                25600045, typeof(GException))]
        private void Trans_Commit_AiseoUlozOsobuPodleUdaju(
           AiseoCtiPodleUdaju2ResponseType1 parametry)
        {
            m_oSzrAiseoDataSet = NaplnDataSetAiseo(parametry.MapaAifo, parametry.AiseoOdpoved.AiseoCtiPodleUdaju2DataResponse.Osoba.Aifo, parametry.AiseoOdpoved.AiseoCtiPodleUdaju2DataResponse.Osoba.OsobaEO, parametry.OdpovedInfo);

            AiseoUlozOsobuVse(m_oSzrAiseoDataSet, new GString("szrlieo"), false);
            AiseoUlozOsobuVse(m_oSzrAiseoDataSet, new GString("szrsieo"), false);
        }
    }
}
