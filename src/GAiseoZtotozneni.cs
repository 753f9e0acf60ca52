/*
 * Sends an identity-matching request built from a birth number, first name, surname and date of
 * birth through an ISZR gateway task and returns the gateway's response. The public
 * AiseoZtotozneni hands request building to the private AiseoZtotozneniIszr, which draws its
 * agenda, role and gateway settings from m_iszrConfig and m_iszrCallLogConfig inherited from
 * GAiseoCommon. After the call, the public method rebuilds the shared m_sErrInfoTxt text from the
 * response's transport status and, when present, its application status. Each method wraps any
 * exception in a GException with its own pair of codes.
 */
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
    /// Implementace rozhraní <see cref="IGAiseoZtotozneni"/>.
    /// Session a transaction management si řešíme ručně v jednotlivých metodách.
    /// </summary>
    public class GAiseoZtotozneni : GAiseoCommon, IGAiseoZtotozneni, IGAiseoCommon, IGSzrCommon, IGAppLogic, IGObject, GALServerGenerator482
    {

        /// <summary>
        /// <see cref="IGAiseoZtotozneni.AiseoZtotozneni"/>
        /// </summary>
        public AiseoZtotozneniResponseType AiseoZtotozneni(
           GString rc,
           GString jmeno,
           GString prijmeni,
           GDate datumNarozeni,
           Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null
        )
        {
            try
            {
                // This empty object is only a placeholder; it is overwritten by the gateway result
                // a few lines below.
                AiseoZtotozneniResponseType parametry = new AiseoZtotozneniResponseType();

                Dictionary<ParametryAsyncUlozeni, GString> parametryAsync;
                if (null != paramAsync)
                    parametryAsync = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
                else
                    parametryAsync = new Dictionary<ParametryAsyncUlozeni, GString>();
                // The copy keeps the caller's dictionary unchanged, but the result is never passed
                // on to the gateway call below.
                parametryAsync[ParametryAsyncUlozeni.eEventSource] = new GString("E158");
                // Only the four identity fields reach the gateway call, and the call returns its
                // response object directly.
                parametry = AiseoZtotozneniIszr(rc,
                                                jmeno,
                                                prijmeni,
                                                datumNarozeni

                    );
                if (null != parametry.OdpovedInfo)
                {
                    // m_sErrInfoTxt is assigned rather than appended here, so it describes only
                    // the latest call, e.g. "<kod> <subkod> <popis> <subkod>" for two details
                    // where only the first has a description.
                    m_sErrInfoTxt = parametry.OdpovedInfo.Status.VysledekKod.ToString();
                    if (null != parametry.OdpovedInfo.Status.VysledekDetail)
                        for (int i = 0; i < parametry.OdpovedInfo.Status.VysledekDetail.Length; i++)
                        {
                            // Null entries in the detail array are skipped, and a detail without a
                            // description adds just its subcode.
                            if (null != parametry.OdpovedInfo.Status.VysledekDetail[i])
                                m_sErrInfoTxt += (" " + parametry.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString());
                            if (null != parametry.OdpovedInfo.Status.VysledekDetail[i] && null != parametry.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis)
                                m_sErrInfoTxt += (" " + parametry.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString());
                        }
                    // The application result is appended after the transport details, and only
                    // when OdpovedInfo was present, so the text reads transport status first and
                    // AISEO status second.
                    if (null != parametry.AiseoOdpoved)
                    {
                        m_sErrInfoTxt += (" " + parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType.ToString());
                        if (null != parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail)
                            for (int i = 0; i < parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail.Length; i++)
                            {
                                if (null != parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail[i])
                                    m_sErrInfoTxt += (" " + parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString());
                                if (null != parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail[i] && null != parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail[i].VysledekPopis)
                                    m_sErrInfoTxt += (" " + parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString());
                            }
                    }
                }
                // With an application answer, its AISEO result code is tested; without one, the
                // transport status code is tested, but only when the gateway is not in synchronous
                // mode.
                if (null != parametry.AiseoOdpoved)
                {
                    if (VysledekKodType.OK == parametry.AiseoOdpoved.AiseoZtotozneniDataResponse.AiseoAplikacniStatus.VysledekAiseoKodType)
                    {
                    }
                }
                else
                {
                    if (!m_iszrConfig.WS_SyncMode)
                    {
                        if (VysledekKodType.OK == parametry.OdpovedInfo.Status.VysledekKod)
                        {
                        }
                    }
                }
                return parametry;
            }
            catch (Exception ex)
            {
                // Every failure, including a GException thrown by the private helper, is wrapped
                // again; the helper uses 25600094 with the same second code, so the first code
                // tells which method failed.
                throw new GException(25600095, 25600041, ex);
            }
        }

        /// <summary>
        /// Builds the request and sends it through a new GIszrAiseoZtotozneni task for each call,
        /// so no task state carries over between calls.
        /// </summary>
        private AiseoZtotozneniResponseType AiseoZtotozneniIszr(
           GString rc,
           GString jmeno,
           GString prijmeni,
           GDate datumNarozeni
        )
        {
            try
            {
                AiseoZtotozneniType zadost = new AiseoZtotozneniType();
                GIszrAiseoZtotozneni iszrTask = new GIszrAiseoZtotozneni();
                // Both settings are applied before the call at the end, so the task uses this
                // instance's gateway and call-log configuration.
                iszrTask.SetConfig(m_iszrConfig);
                iszrTask.SetCallLogConfig(m_iszrCallLogConfig);

                GString sCallLogMsg = new GString("");
                GString agenda, agendovaRole;

                agenda = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
                agendovaRole = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);

                // The authorization block lists the data items permitted for the configured agenda
                // and role and caps the answer at 10 records; the Specified flag marks the cap as
                // set so it is sent.
                zadost.AutorizaceInfo =
                    new AutorizaceType1()
                    {
                        SeznamUdaju = this.VratSeznamUdajuISEO(agenda, agendovaRole, false),
                        MaximalniPocetZaznamu = 10,
                        MaximalniPocetZaznamuSpecified = true
                    };

                // DatumNarozeniSpecified is set to true, so the birth date is always included,
                // converted from GDate by an explicit cast.
                zadost.Zadost =
                    new AiseoZtotozneniTypeZadost()
                    {
                        AiseoZtotozneniData = new AiseoZtotozneniTypeZadostAiseoZtotozneniData()
                        {
                            Jmeno = jmeno,
                            Prijmeni = prijmeni,
                            DatumNarozeniSpecified = true,
                            DatumNarozeni = (DateTime)datumNarozeni,
                            RC = rc
                        }
                    };
                return iszrTask.IszrAiseoZtotozneni(zadost);
            }
            catch (Exception e)
            {
                // Any failure while building or sending the request is wrapped here before the
                // public method wraps it a second time.
                throw new GException(25600094,
                                     25600041, e);
            }
        }
    }
}
