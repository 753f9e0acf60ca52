/*
 * Reshapes person records from an external service response (OdpovedInfoType carries the response
 * time and request ids) into a typed GSzrsrobDataSet and writes them, with request and response
 * bookkeeping, to database tables through GInsertUpdateBuilder. Responses are first converted by
 * VratRobCtiPodleUdajuOsoba or VratRobCtiPodleUdajuOsoby into
 * RobCtiPodleUdajuDataResponseTypeOsoba. NaplnSzrsrobDataSet builds in-memory rows from that
 * person type, and Trans_Commit_RobUlozOsobu builds database rows from it. Most person elements
 * are optional and carry a value, a status and an optional change time, which the writers turn
 * into a value column, a stav_ column and a zmn_ column. Agenda, role, OVM, AIS, user and reason
 * are read from the shared m_iszrConfig.ISZR_ZadostInfoIszr rather than from the response, so that
 * configuration must be filled before these methods run. Database writers stamp dat_zmena with the
 * database's Sysdate and zmenu_prov with SessionInfo.IxsZmp.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.SzrRob.Interface;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using System.Data;
using System.Xml.Schema;
using System.Security.Cryptography.X509Certificates;
using Telvovio.Gin.Server;

namespace Telvovio.SzrRob.Server
{
    public partial class GRobCommon : Telvovio.SzrRob.Server.GSzrCommon, IGRobCommon
    {
        /// <summary>
        /// Looks up the list of data items allowed for the configured agenda and agenda role by
        /// calling VratSeznamUdajuDleRole with false as its third argument, and returns that list
        /// unchanged. The list is rejected when it is a C# null, equal to GString.Null, or only
        /// whitespace (Trim() yields ""). In each of those cases the method throws
        /// GNonFatalException with the role as its last argument, so a caller that gets a return
        /// value always has a non-blank list.
        /// </summary>
        protected GString NactiAZkontrolujSeznamUdaju()
        {
            // Both values are read from the shared request configuration, so the result depends on
            // ISZR_ZadostInfoIszr having been filled for the current request before this call.
            GString agendovaRole = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);
            GString agenda = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);
            GString seznamUdaju = VratSeznamUdajuDleRole(agenda, agendovaRole, false);

            if (seznamUdaju == null || seznamUdaju == GString.Null || seznamUdaju.Trim() == "")
            {
                throw new GNonFatalException(25600124, 25600057, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole);
            }
            return seznamUdaju;
        }

        /// <summary>
        /// Converts a single-person response into the element type of the by-data query, so later
        /// code handles one person type whatever query produced it. Thirteen members are assigned
        /// by reference. Arrays such as Doklady, Obcanstvi and Certifikaty are therefore shared
        /// with vstup rather than cloned, and a change made through one object shows in the other.
        /// Aifo is not among the assigned members. Any exception, including the
        /// NullReferenceException raised when vstup is null, is rethrown as GException with the
        /// original kept as inner exception.
        /// </summary>
        protected RobCtiPodleUdajuDataResponseTypeOsoba VratRobCtiPodleUdajuOsoba(RobCtiAifoDataResponseType vstup)
        {
            try
            {
                RobCtiPodleUdajuDataResponseTypeOsoba vystup = new RobCtiPodleUdajuDataResponseTypeOsoba
                {
                    AdresaPobytu = vstup.AdresaPobytu,
                    DatovaSchranka = vstup.DatovaSchranka,
                    DatumNarozeni = vstup.DatumNarozeni,
                    DatumPravniMociUmrti = vstup.DatumPravniMociUmrti,
                    DatumUmrti = vstup.DatumUmrti,
                    Doklady = vstup.Doklady,
                    DorucovaciAdresa = vstup.DorucovaciAdresa,
                    Jmeno = vstup.Jmeno,
                    MistoNarozeni = vstup.MistoNarozeni,
                    MistoUmrti = vstup.MistoUmrti,
                    Obcanstvi = vstup.Obcanstvi,
                    Prijmeni = vstup.Prijmeni,
                    Certifikaty = vstup.Certifikaty
                };

                return vystup;
            }
            catch (Exception ex)
            {
                throw new GException(25600031, 25600009, ex);
            }
        }

        /// <summary>
        /// Converts a batch response into the by-data response shape, producing one output person
        /// per input person in the same order. Each person gets twelve data members plus Aifo.
        /// Certifikaty is not assigned here, unlike in VratRobCtiPodleUdajuOsoba. An empty Osoba
        /// array gives an output with an empty array, not null. A null Osoba array, like any other
        /// failure inside the loop, ends in GException with the cause as inner exception.
        /// </summary>
        protected RobCtiPodleUdajuDataResponseType VratRobCtiPodleUdajuOsoby(RobCtiHromadneAifoDataResponseType vstup)
        {
            try
            {
                List<RobCtiPodleUdajuDataResponseTypeOsoba> osoby = new List<RobCtiPodleUdajuDataResponseTypeOsoba>();
                RobCtiPodleUdajuDataResponseType vystup = new RobCtiPodleUdajuDataResponseType();

                // Osoba is read by index and the loop runs vstup.Osoba.Length times. With three
                // input persons, the output array holds exactly three entries, at the same
                // positions.
                for (int i = 0; i < vstup.Osoba.Length; i++)
                {

                    RobCtiPodleUdajuDataResponseTypeOsoba osoba = new RobCtiPodleUdajuDataResponseTypeOsoba();
                    osoba.AdresaPobytu = vstup.Osoba[i].AdresaPobytu;
                    osoba.DatovaSchranka = vstup.Osoba[i].DatovaSchranka;
                    osoba.DatumNarozeni = vstup.Osoba[i].DatumNarozeni;
                    osoba.DatumPravniMociUmrti = vstup.Osoba[i].DatumPravniMociUmrti;
                    osoba.DatumUmrti = vstup.Osoba[i].DatumUmrti;
                    osoba.Doklady = vstup.Osoba[i].Doklady;
                    osoba.DorucovaciAdresa = vstup.Osoba[i].DorucovaciAdresa;
                    osoba.Jmeno = vstup.Osoba[i].Jmeno;
                    osoba.MistoNarozeni = vstup.Osoba[i].MistoNarozeni;
                    osoba.MistoUmrti = vstup.Osoba[i].MistoUmrti;
                    osoba.Obcanstvi = vstup.Osoba[i].Obcanstvi;
                    osoba.Prijmeni = vstup.Osoba[i].Prijmeni;
                    osoba.Aifo = vstup.Osoba[i].Aifo;
                    osoby.Add(osoba);
                }

                // The list becomes the output array only after the loop finishes, so a failure
                // partway through produces no partial result. The catch below then replaces it
                // with an exception.
                vystup.Osoba = osoby.ToArray();
                return vystup;
            }
            catch (Exception ex)
            {
                throw new GException(25600037, 25600009, ex);
            }
        }

        /// <summary>
        /// Plní dataset Szrsrob
        /// </summary>
        /// <param name="aifo">aifo osoby z požadavku</param>
        /// <param name="osoba">osoba z lra</param>
        /// <param name="odpovedInfo">odpovedinfo z lra</param>
        /// <param name="stavAifo">stav aifo</param>
        /// <returns></returns>
        protected GSzrsrobDataSet NaplnSzrsrobDataSet(GString aifo, RobCtiPodleUdajuDataResponseTypeOsoba osoba, OdpovedInfoType odpovedInfo, int stavAifo = 10)
        {
            // Builds a new GSzrsrobDataSet holding exactly one Szrsrob row for the person. It then
            // merges in the document, citizenship and certificate rows produced by
            // NaplnSzrsdokRow, NaplnSzrsoboRow and NaplnSzrscrtRow. Every element missing from
            // osoba leaves its locals at 0, an empty string or a default-constructed date, and
            // leaves its change time at GDateTime.Null, so AddSzrsrobRow always receives a value
            // for every column. stavAifo is stored as given (10 when omitted); osoba.Aifo.stav
            // itself is never read. Any exception is rethrown as GException wrapping the cause.
            try
            {
                GSzrsrobDataSet ds = new GSzrsrobDataSet();

                // POMOCNÉ PROMĚNNÉ
                GInt16 StavAdrPobytu = new GInt16(0);
                // These starting values differ from Trans_Commit_RobUlozOsobu, which starts most
                // fields from Null. Here a missing code becomes 0 and a missing text becomes an
                // empty GString, so consumers of the dataset see 0 or "" rather than null for
                // absent elements.
                GInt32 AdresniMstoKod = new GInt32(0);
                GDate DatumNarozeni = new GDate();
                GDate DatumUmrti = new GDate();
                GDate Dat_prav_moc_umrti = new GDate();
                GString Jmeno = new GString("");
                GString Prijmeni = new GString("");
                GInt16 StavDorucAdr_ = new GInt16(0);
                GInt32 DorucAdrCr = new GInt32(0);
                GString DorucAdrOstatni = new GString("");
                GInt16 StavMistoNaro_ = new GInt16(0);
                GInt32 MistoNarozeniCr = new GInt32(0);
                GString MistoNarozeniSvet = new GString("");
                GInt16 MistoNarozeniStat = new GInt16(0);
                GInt16 StavMistoUmrti_ = new GInt16(0);
                GInt32 MistoUmrtiCr = new GInt32(0);
                GString MistoUmrtiSvet = new GString("");
                GInt16 MistoUmrtiStat = new GInt16(0);
                GDateTime CasOdpovedi = new GDateTime();
                GString Ovm = new GString("");
                GInt32 Ais = new GInt32(0);
                GString Agenda = new GString("");
                GString IdDs = new GString("");
                GInt16 MistoNaroz = new GInt16(0);
                GInt16 MistoUmrt = new GInt16(0);
                GInt16 StavIdDs_ = new GInt16(0);
                GInt16 StavDatumNaroz_ = new GInt16(0);
                GInt16 StavDatumUmrti_ = new GInt16(0);
                GInt16 StavDatPraUmr_ = new GInt16(0);
                GInt16 StavJmeno_ = new GInt16(0);
                GInt16 StavPrijmeni_ = new GInt16(0);

                // Change times start as Null. Each is set only when its element exists and that
                // element's zmenaCasSpecified flag is true; following the XmlSerializer Specified
                // convention, the flag separates an absent time from a default DateTime value.
                GDateTime ZmenaCasAifo = GDateTime.Null;
                GDateTime ZmenaCasAdrPobytu = GDateTime.Null;
                GDateTime ZmenaCasDorucAdr = GDateTime.Null;
                GDateTime ZmenaCasMistoNaroz = GDateTime.Null;
                GDateTime ZmenaCasMistoUmrti = GDateTime.Null;
                GDateTime ZmenaCasIdDs = GDateTime.Null;
                GDateTime ZmenaCasDatumNaroz = GDateTime.Null;
                GDateTime ZmenaCasDatumUmrti = GDateTime.Null;
                GDateTime ZmenaCasPraMociUmrti = GDateTime.Null;
                GDateTime ZmenaCasJmeno = GDateTime.Null;
                GDateTime ZmenaCasPrijmeni = GDateTime.Null;

                // adresaUradu becomes 1 only when the residence address reports adresaUradu as
                // both specified and true. An unspecified flag and an explicit false both leave 0.
                GInt16 adresaUradu = new GInt16(0);

                // Email, OmezeniSvp, Pohlavi, RodParStav, RodPrijmeni and Telefon, with their
                // change times and statuses, use the same defaults: empty text, 0 and Null.
                GString Email = new GString("");
                GInt16 OmezeniSvp = new GInt16(0);
                GInt16 Pohlavi = new GInt16(0);
                GInt16 RodParStav = new GInt16(0);
                GString RodPrijmeni = new GString("");
                GString Telefon = new GString("");

                GDateTime ZmenaCasEmail = GDateTime.Null;
                GDateTime ZmenaCasOmezeniSvp = GDateTime.Null;
                GDateTime ZmenaCasPohlavi = GDateTime.Null;
                GDateTime ZmenaCasRodParStav = GDateTime.Null;
                GDateTime ZmenaCasRodPrijmeni = GDateTime.Null;
                GDateTime ZmenaCasTelefon = GDateTime.Null;

                GInt16 StavEmail_ = new GInt16(0);
                GInt16 StavOmezeniSvp_ = new GInt16(0);
                GInt16 StavPohlavi_ = new GInt16(0);
                GInt16 StavRodParStav_ = new GInt16(0);
                GInt16 StavRodPrijmeni_ = new GInt16(0);
                GInt16 StavTelefon_ = new GInt16(0);

                // IFO
                if (osoba.Aifo != null)
                {
                    // The Aifo change time is taken only when both stavSpecified and
                    // zmenaCasSpecified are true, so a change time sent without a status is
                    // ignored.
                    if (osoba.Aifo.stavSpecified && osoba.Aifo.zmenaCasSpecified)
                    {
                        ZmenaCasAifo = new GDateTime(osoba.Aifo.zmenaCas);
                    }
                }

                // STAV ADR POBYTU 
                if (osoba.AdresaPobytu != null)
                {
                    // The address value is wrapped as the address-place code, and the status goes
                    // through VratStavTypeIszr. That mapping is used for the status of every
                    // element in this method.
                    AdresniMstoKod = new GInt32(osoba.AdresaPobytu.Value);
                    StavAdrPobytu = VratStavTypeIszr(osoba.AdresaPobytu.stav);
                    if (osoba.AdresaPobytu.zmenaCasSpecified)
                    {
                        ZmenaCasAdrPobytu = new GDateTime(osoba.AdresaPobytu.zmenaCas);
                    }
                    if (osoba.AdresaPobytu.adresaUraduSpecified && osoba.AdresaPobytu.adresaUradu == true)
                    {
                        adresaUradu = 1;
                    }
                }

                // Each block below follows one pattern. It copies Value, maps stav through
                // VratStavTypeIszr, and copies zmenaCas only when it is specified. An element
                // absent from osoba leaves all three at the defaults set above.
                if (osoba.DatumNarozeni != null)
                {
                    // STAV DATUMU NAROZENÍ
                    DatumNarozeni = new GDate(osoba.DatumNarozeni.Value);
                    StavDatumNaroz_ = VratStavTypeIszr(osoba.DatumNarozeni.stav);
                    if (osoba.DatumNarozeni.zmenaCasSpecified)
                    {
                        ZmenaCasDatumNaroz = new GDateTime(osoba.DatumNarozeni.zmenaCas);
                    }
                }

                if (osoba.DatumUmrti != null)
                {
                    // STAV DATUMU ÚMRTÍ
                    DatumUmrti = new GDate(osoba.DatumUmrti.Value);
                    StavDatumUmrti_ = VratStavTypeIszr(osoba.DatumUmrti.stav);
                    if (osoba.DatumUmrti.zmenaCasSpecified)
                    {
                        ZmenaCasDatumUmrti = new GDateTime(osoba.DatumUmrti.zmenaCas);
                    }
                }

                if (osoba.DatumPravniMociUmrti != null)
                {
                    // STAV DATUMU PRÁVNÍ MOCI ÚMRTÍ
                    Dat_prav_moc_umrti = new GDate(osoba.DatumPravniMociUmrti.Value);
                    StavDatPraUmr_ = VratStavTypeIszr(osoba.DatumPravniMociUmrti.stav);
                    if (osoba.DatumPravniMociUmrti.zmenaCasSpecified)
                    {
                        ZmenaCasPraMociUmrti = new GDateTime(osoba.DatumPravniMociUmrti.zmenaCas);
                    }
                }

                if (osoba.Jmeno != null)
                {
                    // STAV JMÉNA 
                    Jmeno = new GString(osoba.Jmeno.Value);
                    StavJmeno_ = VratStavTypeIszr(osoba.Jmeno.stav);
                    if (osoba.Jmeno.zmenaCasSpecified)
                    {
                        ZmenaCasJmeno = new GDateTime(osoba.Jmeno.zmenaCas);
                    }
                }

                if (osoba.Prijmeni != null)
                {
                    // STAV PŘÍJMENÍ
                    Prijmeni = new GString(osoba.Prijmeni.Value);
                    StavPrijmeni_ = VratStavTypeIszr(osoba.Prijmeni.stav);
                    if (osoba.Prijmeni.zmenaCasSpecified)
                    {
                        ZmenaCasPrijmeni = new GDateTime(osoba.Prijmeni.zmenaCas);
                    }
                }

                if (osoba.DatovaSchranka != null)
                {
                    // STAV DATOVÉ SCHRÁNKY
                    IdDs = new GString(osoba.DatovaSchranka.Value);
                    StavIdDs_ = VratStavTypeIszr(osoba.DatovaSchranka.stav);
                    if (osoba.DatovaSchranka.zmenaCasSpecified)
                    {
                        ZmenaCasIdDs = new GDateTime(osoba.DatovaSchranka.zmenaCas);
                    }
                }

                // AdresaCr and AdresaOstatni are both copied from the same element. The code does
                // not choose between them, so whichever one the service left empty is stored as
                // its wrapped default.
                if (osoba.DorucovaciAdresa != null)
                {
                    // STAV DORUČOVACÍ ADRESY
                    DorucAdrCr = new GInt32(osoba.DorucovaciAdresa.AdresaCr);
                    DorucAdrOstatni = new GString(osoba.DorucovaciAdresa.AdresaOstatni);
                    StavDorucAdr_ = VratStavTypeIszr(osoba.DorucovaciAdresa.stav);
                    if (osoba.DorucovaciAdresa.zmenaCasSpecified)
                    {
                        ZmenaCasDorucAdr = new GDateTime(osoba.DorucovaciAdresa.zmenaCas);
                    }
                }

                // STAV MÍSTA NAROZENÍ
                if (osoba.MistoNarozeni != null)
                {
                    // The birth-place Item is a choice between two types. A MistoCrType fills
                    // MistoNarozeniCr and sets the MistoNaroz flag to 1 when obec is specified and
                    // true. A MistoSvetType fills MistoNarozeniSvet and the MistoNarozeniStat
                    // code. For any other Item, including null, both groups stay at their
                    // defaults, yet the status and change time below are still read.
                    if (osoba.MistoNarozeni.Item is MistoCrType)
                    {
                        MistoCrType mistoNarozeniCr = (MistoCrType)osoba.MistoNarozeni.Item;

                        MistoNarozeniCr = new GInt32(mistoNarozeniCr.Value);
                        if (mistoNarozeniCr.obecSpecified && mistoNarozeniCr.obec == true)
                        {
                            MistoNaroz = 1;
                        }
                    }
                    else
                    {
                        if (osoba.MistoNarozeni.Item is MistoSvetType)
                        {
                            MistoSvetType mistoNarozeniSvet = (MistoSvetType)osoba.MistoNarozeni.Item;

                            MistoNarozeniSvet = new GString(mistoNarozeniSvet.MistoSvet);
                            MistoNarozeniStat = new GInt16(mistoNarozeniSvet.Stat);
                        }
                    }

                    StavMistoNaro_ = VratStavTypeIszr(osoba.MistoNarozeni.stav);
                    if (osoba.MistoNarozeni.zmenaCasSpecified)
                    {
                        ZmenaCasMistoNaroz = new GDateTime(osoba.MistoNarozeni.zmenaCas);
                    } 
                }

                // STAV MÍSTA ÚMRTÍ
                if (osoba.MistoUmrti != null)
                {
                    // This is the same choice as for the birth place. It fills MistoUmrtiCr and
                    // the MistoUmrt flag, or MistoUmrtiSvet and MistoUmrtiStat, and the status and
                    // change time are read for any Item type.
                    if (osoba.MistoUmrti.Item is MistoCrType)
                    {
                        MistoCrType mistoUmrtiCr = (MistoCrType)osoba.MistoUmrti.Item;

                        MistoUmrtiCr = new GInt32(mistoUmrtiCr.Value);
                        if (mistoUmrtiCr.obecSpecified && mistoUmrtiCr.obec == true)
                        {
                            MistoUmrt = 1;
                        }

                    }
                    else
                    {
                        if (osoba.MistoUmrti.Item is MistoSvetType)
                        {
                            MistoSvetType mistoUmrtiSvet = (MistoSvetType)osoba.MistoUmrti.Item;

                            MistoUmrtiSvet = new GString(mistoUmrtiSvet.MistoSvet);
                            MistoUmrtiStat = new GInt16(mistoUmrtiSvet.Stat);
                        }
                    }

                    StavMistoUmrti_ = VratStavTypeIszr(osoba.MistoUmrti.stav);
                    if (osoba.MistoUmrti.zmenaCasSpecified)
                    {
                        ZmenaCasMistoUmrti = new GDateTime(osoba.MistoUmrti.zmenaCas);
                    }
                }

                // These last six elements follow the same pattern and are read unconditionally
                // here. Trans_Commit_RobUlozOsobu writes the same elements only when its database
                // version test passes.
                if (osoba.Email != null)
                {
                    Email = new GString(osoba.Email.Value);
                    StavEmail_ = VratStavTypeIszr(osoba.Email.stav);
                    if (osoba.Email.zmenaCasSpecified)
                    {
                        ZmenaCasEmail = new GDateTime(osoba.Email.zmenaCas);
                    }
                }

                if (osoba.OmezeniSvepravnosti != null)
                {
                    OmezeniSvp = new GInt16(osoba.OmezeniSvepravnosti.Value);
                    StavOmezeniSvp_ = VratStavTypeIszr(osoba.OmezeniSvepravnosti.stav);
                    if (osoba.OmezeniSvepravnosti.zmenaCasSpecified)
                    {
                        ZmenaCasOmezeniSvp = new GDateTime(osoba.OmezeniSvepravnosti.zmenaCas);
                    }
                }

                if (osoba.RodinnyStavPartnerstvi != null)
                {
                    RodParStav = new GInt16(osoba.RodinnyStavPartnerstvi.Value);
                    StavRodParStav_ = VratStavTypeIszr(osoba.RodinnyStavPartnerstvi.stav);
                    if (osoba.RodinnyStavPartnerstvi.zmenaCasSpecified)
                    {
                        ZmenaCasRodParStav = new GDateTime(osoba.RodinnyStavPartnerstvi.zmenaCas);
                    }
                }

                if (osoba.Pohlavi != null)
                {
                    Pohlavi = new GInt16(osoba.Pohlavi.Value);
                    StavPohlavi_ = VratStavTypeIszr(osoba.Pohlavi.stav);
                    if (osoba.Pohlavi.zmenaCasSpecified)
                    {
                        ZmenaCasPohlavi = new GDateTime(osoba.Pohlavi.zmenaCas);
                    }
                }

                if (osoba.RodnePrijmeni != null)
                {
                    RodPrijmeni = new GString(osoba.RodnePrijmeni.Value);
                    StavRodPrijmeni_ = VratStavTypeIszr(osoba.RodnePrijmeni.stav);
                    if (osoba.RodnePrijmeni.zmenaCasSpecified)
                    {
                        ZmenaCasRodPrijmeni = new GDateTime(osoba.RodnePrijmeni.zmenaCas);
                    }
                }

                if (osoba.Telefon != null)
                {
                    Telefon = new GString(osoba.Telefon.Value);
                    StavTelefon_ = VratStavTypeIszr(osoba.Telefon.stav);
                    if (osoba.Telefon.zmenaCasSpecified)
                    {
                        ZmenaCasTelefon = new GDateTime(osoba.Telefon.zmenaCas);
                    }
                }

                // DATA Z ODPOVEDINFO
                CasOdpovedi = new GDateTime(odpovedInfo.CasOdpovedi);
                // Ovm, Ais and Agenda come from the shared request configuration, not from
                // odpovedInfo, so the row records the configured values. Only CasOdpovedi is taken
                // from the response itself.
                Ovm = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm);
                Ais = new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais);
                Agenda = new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda);

                // *** IFO OSOBY SI DOHLEDÁVÁME VŽDY V NADŘÍZENÉ FUNKCI *** //
                ds.Szrsrob.AddSzrsrobRow(aifo, AdresniMstoKod, StavAdrPobytu, (GDateTime)DatumNarozeni, DatumUmrti, Dat_prav_moc_umrti, Jmeno,
                    Prijmeni, StavDorucAdr_, DorucAdrCr, DorucAdrOstatni, StavMistoNaro_, MistoNarozeniCr, MistoNarozeniSvet, StavMistoUmrti_,
                    MistoUmrtiCr, MistoUmrtiSvet, CasOdpovedi, Ovm, Ais, Agenda, MistoNarozeniStat, MistoUmrtiStat, IdDs, MistoNaroz,
                    MistoUmrt, StavIdDs_, StavDatumNaroz_, StavDatumUmrti_, StavDatPraUmr_, StavJmeno_, StavPrijmeni_,
                    new GInt16(stavAifo), ZmenaCasAifo, ZmenaCasAdrPobytu, ZmenaCasDorucAdr, ZmenaCasMistoNaroz,
                    ZmenaCasMistoUmrti, ZmenaCasIdDs, ZmenaCasDatumNaroz, ZmenaCasDatumUmrti, ZmenaCasPraMociUmrti, ZmenaCasJmeno,
                    ZmenaCasPrijmeni, adresaUradu, Email, ZmenaCasEmail, OmezeniSvp, ZmenaCasOmezeniSvp, Pohlavi, ZmenaCasPohlavi,
                    RodParStav, ZmenaCasRodParStav, RodPrijmeni, ZmenaCasRodPrijmeni, Telefon, ZmenaCasTelefon,
                    StavEmail_, StavOmezeniSvp_, StavPohlavi_, StavRodParStav_, StavRodPrijmeni_, StavTelefon_);

                // DOKLADY
                ds.Szrsdok.Merge(NaplnSzrsdokRow(aifo, osoba, odpovedInfo));

                // OBČANSTVÍ
                ds.Szrsobo.Merge(NaplnSzrsoboRow(aifo, osoba, odpovedInfo));
                
                // BPK CERTIFIKÁT
                ds.Szrscrt.Merge(NaplnSzrscrtRow(aifo, osoba, odpovedInfo));

                // By now ds holds one Szrsrob row and any number of Szrsdok, Szrsobo and Szrscrt
                // rows, all carrying the same aifo. A failure in one of the three fill helpers
                // arrives here as that helper's own GException, and the catch below wraps it once
                // more.
                return ds;
            }
            catch (Exception ex)
            {
                throw new GException(25600032, 25600010, ex);
            }
        }

        /// <summary>
        /// Turns osoba.Doklady into a standalone Szrsdok table with one row per document, in input
        /// order, each tagged with aifo and the response time. A null Doklady array yields an empty
        /// table. The status is stored as the raw enum value cast to short, not through
        /// VratStavTypeIszr as the database writer does it, and an unspecified status becomes 0.
        /// Any exception is rethrown as GException.
        /// </summary>
        protected GSzrsrobDataSet.SzrsdokDataTable NaplnSzrsdokRow(GString aifo, RobCtiPodleUdajuDataResponseTypeOsoba osoba, OdpovedInfoType odpovedInfo)
        {
            GSzrsrobDataSet.SzrsdokDataTable doklady = new GSzrsrobDataSet.SzrsdokDataTable();

            // Kind, number, change time and status are declared outside the loop. An item that
            // lacks its kind or number takes the value from the previous document, or the initial
            // value for the first; change time and status start afresh for each document.
            GString Doklad_Druh = new GString();
            GString Doklad_Cislo = new GString();
            GDateTime Zmena_cas = new GDateTime();
            GInt16 Stav = new GInt16(0);

            try
            {
                if (osoba.Doklady != null)
                {
                    // Example of the carry-over: documents (Druh "A", Cislo "1") followed by (Druh
                    // "B", Cislo null) produce the rows ("A","1") and ("B","1"), because the
                    // second document keeps the previous number.
                    foreach (DokladStavType doklad in osoba.Doklady)
                    {
                        Zmena_cas = GDateTime.Null;
                        Stav = new GInt16(0);
                        if (doklad.Cislo != null)
                        {
                            Doklad_Cislo = new GString(doklad.Cislo);
                        }

                        if (doklad.Druh != null)
                        {
                            Doklad_Druh = new GString(doklad.Druh);
                        }

                        if (doklad.zmenaCasSpecified)
                        {
                            Zmena_cas = new GDateTime(doklad.zmenaCas);
                        }

                        if (doklad.stavSpecified)
                        {
                            Stav = new GInt16((short)doklad.stav);
                        }

                        doklady.AddSzrsdokRow(aifo, Doklad_Druh,
                            Doklad_Cislo, Zmena_cas, Stav, odpovedInfo.CasOdpovedi);
                    }
                }
                
                return doklady;
            }
            catch (Exception e)
            {
                throw new GException(34200034, 34200034, e);
            }
        }

        /// <summary>
        /// Builds a standalone Szrsobo table with one row per entry of osoba.Obcanstvi. Each row
        /// holds aifo, the state code from obcan.Value, the change time, the status as the raw enum
        /// cast to short (0 when unspecified) and the response time. A null array gives an empty
        /// table, and any exception is rethrown as GException.
        /// </summary>
        protected GSzrsrobDataSet.SzrsoboDataTable NaplnSzrsoboRow(GString aifo, RobCtiPodleUdajuDataResponseTypeOsoba osoba, OdpovedInfoType odpovedInfo)
        {
            GSzrsrobDataSet.SzrsoboDataTable obcanstvi = new GSzrsrobDataSet.SzrsoboDataTable();

            // State code, change time and status are reused across loop passes. The change time
            // and status start afresh for each citizenship, so an item that does not specify them
            // has none and 0.
            GInt32 Stat_kod = new GInt32(0);
            GDateTime Zmena_cas = new GDateTime();
            GInt16 Stav = new GInt16(0);

            try
            {
                if (osoba.Obcanstvi != null)
                {
                    foreach (ObcanstviStavType obcan in osoba.Obcanstvi)
                    {
                        // Stat_kod is overwritten on every pass. Unlike the document kind and
                        // number, nothing carries over from the previous citizenship.
                        Stat_kod = new GInt32(obcan.Value);
                        Zmena_cas = GDateTime.Null;
                        Stav = new GInt16(0);

                        if (obcan.zmenaCasSpecified)
                        {
                            Zmena_cas = new GDateTime(obcan.zmenaCas);
                        }

                        if (obcan.stavSpecified)
                        {
                            Stav = new GInt16((short)obcan.stav);
                        }

                        obcanstvi.AddSzrsoboRow(aifo, Stat_kod, Zmena_cas, Stav, odpovedInfo.CasOdpovedi);
                    }
                }


                return obcanstvi;
            }
            catch (Exception e)
            {
                throw new GException(34200035, 34200035, e);
            }
        }

        /// <summary>
        /// Builds a standalone Szrscrt table with one row per certificate in osoba.Certifikaty,
        /// holding aifo, serial number, issuer, expiry and optional revocation time. Serial number
        /// and issuer are declared outside the loop. A certificate whose Item is neither Int64 nor
        /// a byte array keeps the previous serial (0 for the first), and a null Vydavatel keeps the
        /// previous issuer. No status or change time is stored here, unlike in
        /// Trans_Commit_RobUlozCertifikatyDb.
        /// </summary>
        protected GSzrsrobDataSet.SzrscrtDataTable NaplnSzrscrtRow(GString aifo, RobCtiPodleUdajuDataResponseTypeOsoba osoba, OdpovedInfoType odpovedInfo)
        {
            GSzrsrobDataSet.SzrscrtDataTable certifikaty = new GSzrsrobDataSet.SzrscrtDataTable();

            GInt64 seriove_cislo = new GInt64(0L);
            GString vydavatel = new GString();
            GDateTime platnost_do = new GDateTime();
            GDateTime odvolano_od = new GDateTime();

            try
            {
                if (osoba.Certifikaty != null)
                {
                    foreach (CertifikatStavType certifikat in osoba.Certifikaty)
                    {
                        // Item carries the serial number in one of two forms. A boxed Int64 is
                        // taken directly, and a byte array is converted below. Any other content
                        // leaves seriove_cislo as it was.
                        object objCer = certifikat.Item;

                        if (objCer is Int64)
                        {
                            //*************Při validaci xml schématu -Seriove_cislo prvek je type xs:long */
                            Int64 intCer = (Int64)objCer;
                            seriove_cislo = intCer;
                        }
                        else
                        {

                            //Při validaci xml schématu -Seriove_cislo prvek je type xs:base64Binary /* 
                            //https://stackoverflow.com/questions/12046178/convert-base64string-to-long 
                            //Conclusion: if your decimal representation is not that much bigger than the binary representation, use the native bytes-to-primitive function BitConverter.ToInt64(). 

                            Byte[] bytCer = objCer as Byte[];
                            // BitConverter.ToInt64 reads the first eight bytes in the host's byte
                            // order. On a little-endian host, bytes 01 00 00 00 00 00 00 00 give 1
                            // and 00 01 00 00 00 00 00 00 give 256. Bytes after the eighth are
                            // ignored. An array shorter than eight bytes throws an
                            // ArgumentException, which the catch turns into GException.
                            if (bytCer != null)
                            {
                                seriove_cislo = BitConverter.ToInt64(bytCer, 0);
                            }

                        }

                        if (certifikat.Vydavatel != null)
                        {
                            vydavatel = certifikat.Vydavatel;
                        }

                        // PlatnostDo is assigned without a Specified check, so every row gets
                        // whatever expiry value the certificate object holds.
                        platnost_do = certifikat.PlatnostDo;

                        // Each certificate starts without a revocation time; only a revoked one sets it.
                        odvolano_od = GDateTime.Null;
                        if (certifikat.OdvolanoOdSpecified)
                        {
                            odvolano_od.Value = certifikat.OdvolanoOd;
                        }

                        certifikaty.AddSzrscrtRow(aifo, seriove_cislo, vydavatel, platnost_do, odvolano_od);
                    }
                }

                return certifikaty;
            }
            catch (Exception ex)
            {
                throw new GException(34200036, 34200036, ex);
            }
        }


        /// <summary>
        /// Writes one person into either szrsrob or szrlrob, choosing by the exact table name. For
        /// any other name the columns are collected but no statement runs. For szrsrob the row is
        /// inserted or updated by aifo with aktivita 100, and the documents, citizenships and, when
        /// the version test passes, certificates are refreshed. For szrlrob a new row is always
        /// inserted with the request identity, and documents and citizenships are appended.
        /// Elements absent from osoba are still added to the builder, as Null values or as 0 for
        /// the obec flags and the three codes initialised below.
        /// </summary>
        [GTransactionException(25600002, 25600001, typeof(GException))]
        protected void Trans_Commit_RobUlozOsobu(GString aifo, RobCtiPodleUdajuDataResponseTypeOsoba osoba, OdpovedInfoType odpovedInfo, GString table, int stavAifo = 10)
        {
            GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

            GInt32 AdresniMstoKod = GInt32.Null;
            GDate DatumNarozeni = GDate.Null;
            GDate DatumUmrti = GDate.Null;
            GDate Dat_prav_moc_umrti = GDate.Null;
            GString Jmeno = GString.Null;
            GString Prijmeni = GString.Null;
            GString IdDs = GString.Null;
            GInt32 DorucAdrCr = GInt32.Null;
            GString DorucAdrOstatni = GString.Null;
            GInt32 MistoNarozeniCr = GInt32.Null;
            GString MistoNarozeniSvet = GString.Null;
            GInt16 MistoNarozeniStat = GInt16.Null;
            GInt32 MistoUmrtiCr = GInt32.Null;
            GString MistoUmrtiSvet = GString.Null;
            GInt16 MistoUmrtiStat = GInt16.Null;
            GInt16 MistoNarozeniObec = new GInt16(0);
            GInt16 MistoUmrtiObec = new GInt16(0);
            GDateTime ZmenaCasAifo = GDateTime.Null;
            GDateTime ZmenaCasAdrPobytu = GDateTime.Null;
            GDateTime ZmenaCasDorucAdr = GDateTime.Null;
            GDateTime ZmenaCasMistoNaroz = GDateTime.Null;
            GDateTime ZmenaCasMistoUmrti = GDateTime.Null;
            GDateTime ZmenaCasIdDs = GDateTime.Null;
            GDateTime ZmenaCasDatumNaroz = GDateTime.Null;
            GDateTime ZmenaCasDatumUmrti = GDateTime.Null;
            GDateTime ZmenaCasPraMociUmrti = GDateTime.Null;
            GDateTime ZmenaCasJmeno = GDateTime.Null;
            GDateTime ZmenaCasPrijmeni = GDateTime.Null;
            GString Email = GString.Null;

            // OmezeniSvp, Pohlavi and RodParStav start at 0 rather than Null. When their element
            // is absent but the version test passes, 0 is written to omezeni_svp, pohlavi and
            // rod_par_stav.
            GInt16 OmezeniSvp = new GInt16(0);
            GInt16 Pohlavi = new GInt16(0);
            GInt16 RodParStav = new GInt16(0);
            GString RodPrijmeni = GString.Null;
            GString Telefon = GString.Null;
            GDateTime ZmenaCasEmail = GDateTime.Null;
            GDateTime ZmenaCasOmezeniSvp = GDateTime.Null;
            GDateTime ZmenaCasPohlavi = GDateTime.Null;
            GDateTime ZmenaCasRodParStav = GDateTime.Null;
            GDateTime ZmenaCasRodPrijmeni = GDateTime.Null;
            GDateTime ZmenaCasTelefon = GDateTime.Null;

            // As in NaplnSzrsrobDataSet, the Aifo change time needs both flags. The stav_aifo
            // column is filled from the stavAifo parameter further down, not from osoba.Aifo.
            if (osoba.Aifo != null)
            {
                if (osoba.Aifo.stavSpecified)
                {
                    if (osoba.Aifo.zmenaCasSpecified)
                    {
                        ZmenaCasAifo = new GDateTime(osoba.Aifo.zmenaCas);
                    }
                }
            }

            if (osoba.AdresaPobytu != null)
            {
                AdresniMstoKod = new GInt32(osoba.AdresaPobytu.Value);
                inBuild.Add("stav_adr_pobytu", (GDbType)VratStavTypeIszr(osoba.AdresaPobytu.stav));

                if (osoba.AdresaPobytu.zmenaCasSpecified)
                {
                    ZmenaCasAdrPobytu = new GDateTime(osoba.AdresaPobytu.zmenaCas);
                }

                // adresa_uradu is added only when the flag is specified, as 1 for true and 0 for
                // false. When the flag is unspecified the column is left out of the statement,
                // whereas the dataset version stores 0.
                if (osoba.AdresaPobytu.adresaUraduSpecified)
                {
                    inBuild.Add("adresa_uradu", osoba.AdresaPobytu.adresaUradu == true ? (GInt16)1 : (GInt16)0);
                }
            }
            else
            {
                // When the residence address is absent, stav_adr_pobytu still gets a value:
                // StavType.Zmenene mapped through VratStavTypeIszr. Every other stav_ column is
                // left out of the statement when its element is absent.
                inBuild.Add("stav_adr_pobytu", (GDbType)VratStavTypeIszr(StavType.Zmenene));
            }

            if (osoba.DatumNarozeni != null)
            {
                DatumNarozeni = new GDate(osoba.DatumNarozeni.Value);
                inBuild.Add("stav_datum_naroz", (GDbType)VratStavTypeIszr(osoba.DatumNarozeni.stav));

                if (osoba.DatumNarozeni.zmenaCasSpecified)
                {
                    ZmenaCasDatumNaroz = new GDateTime(osoba.DatumNarozeni.zmenaCas);
                }
            }

            if (osoba.DatumUmrti != null)
            {
                DatumUmrti = new GDate(osoba.DatumUmrti.Value);
                inBuild.Add("stav_datum_umrti", (GDbType)VratStavTypeIszr(osoba.DatumUmrti.stav));

                if (osoba.DatumUmrti.zmenaCasSpecified)
                {
                    ZmenaCasDatumUmrti = new GDateTime(osoba.DatumUmrti.zmenaCas);
                }
            }

            if (osoba.DatumPravniMociUmrti != null)
            {
                Dat_prav_moc_umrti = new GDate(osoba.DatumPravniMociUmrti.Value);
                inBuild.Add("stav_dat_pra_umr", (GDbType)VratStavTypeIszr(osoba.DatumPravniMociUmrti.stav));

                if (osoba.DatumPravniMociUmrti.zmenaCasSpecified)
                {
                    ZmenaCasPraMociUmrti = new GDateTime(osoba.DatumPravniMociUmrti.zmenaCas);
                }
            }

            if (osoba.Jmeno != null)
            {
                Jmeno = new GString(osoba.Jmeno.Value);
                inBuild.Add("stav_jmeno", (GDbType)VratStavTypeIszr(osoba.Jmeno.stav));

                if (osoba.Jmeno.zmenaCasSpecified)
                {
                    ZmenaCasJmeno = new GDateTime(osoba.Jmeno.zmenaCas);
                }
            }

            if (osoba.Prijmeni != null)
            {
                Prijmeni = new GString(osoba.Prijmeni.Value);
                inBuild.Add("stav_prijmeni", (GDbType)VratStavTypeIszr(osoba.Prijmeni.stav));

                if (osoba.Prijmeni.zmenaCasSpecified)
                {
                    ZmenaCasPrijmeni = new GDateTime(osoba.Prijmeni.zmenaCas);
                }
            }

            if (osoba.DatovaSchranka != null)
            {
                IdDs = new GString(osoba.DatovaSchranka.Value);
                inBuild.Add("stav_id_ds", (GDbType)VratStavTypeIszr(osoba.DatovaSchranka.stav));

                if (osoba.DatovaSchranka.zmenaCasSpecified)
                {
                    ZmenaCasIdDs = new GDateTime(osoba.DatovaSchranka.zmenaCas);
                }
            }

            // AdresaCr and AdresaOstatni go to separate columns. When there is no delivery
            // address, both are added as Null.
            if (osoba.DorucovaciAdresa != null)
            {
                DorucAdrCr = new GInt32(osoba.DorucovaciAdresa.AdresaCr);
                DorucAdrOstatni = new GString(osoba.DorucovaciAdresa.AdresaOstatni);
                inBuild.Add("stav_doruc_adr", (GDbType)VratStavTypeIszr(osoba.DorucovaciAdresa.stav));

                if (osoba.DorucovaciAdresa.zmenaCasSpecified)
                {
                    ZmenaCasDorucAdr = new GDateTime(osoba.DorucovaciAdresa.zmenaCas);
                }
            }

            // The place of birth follows the same MistoCrType or MistoSvetType choice as in
            // NaplnSzrsrobDataSet. Columns of the branch not taken stay Null, and misto_nar_obec
            // stays 0 unless obec is specified and true.
            if (osoba.MistoNarozeni != null)
            {
                if (osoba.MistoNarozeni.Item is MistoCrType)
                {
                    MistoCrType mistoNarozeni = (MistoCrType)osoba.MistoNarozeni.Item;
                    MistoNarozeniCr = new GInt32(mistoNarozeni.Value);
                    if (mistoNarozeni.obecSpecified && mistoNarozeni.obec == true)
                    {
                        MistoNarozeniObec = 1;
                    }
                }
                else
                {
                    if (osoba.MistoNarozeni.Item is MistoSvetType)
                    {
                        MistoSvetType mistoNarozeniSvet = (MistoSvetType)osoba.MistoNarozeni.Item;
                        MistoNarozeniSvet = new GString(mistoNarozeniSvet.MistoSvet);
                        MistoNarozeniStat = new GInt16(mistoNarozeniSvet.Stat);
                    }
                }

                inBuild.Add("stav_misto_naroz", (GDbType)VratStavTypeIszr(osoba.MistoNarozeni.stav));

                if (osoba.MistoNarozeni.zmenaCasSpecified)
                {
                    ZmenaCasMistoNaroz = new GDateTime(osoba.MistoNarozeni.zmenaCas);
                }
            }

            // The place of death mirrors the birth block, filling MistoUmrtiCr and MistoUmrtiObec,
            // or MistoUmrtiSvet and MistoUmrtiStat. Its stav_misto_umrti column is added only when
            // the element exists.
            if (osoba.MistoUmrti != null)
            {
                if (osoba.MistoUmrti.Item is MistoCrType)
                {
                    MistoCrType mistoUmrti = (MistoCrType)osoba.MistoUmrti.Item;
                    MistoUmrtiCr = new GInt32(mistoUmrti.Value);
                    if (mistoUmrti.obecSpecified && mistoUmrti.obec == true)
                    {
                        MistoUmrtiObec = 1;
                    }
                }
                else
                {
                    if (osoba.MistoUmrti.Item is MistoSvetType)
                    {
                        MistoSvetType mistoUmrtiSvet = (MistoSvetType)osoba.MistoUmrti.Item;
                        MistoUmrtiSvet = new GString(mistoUmrtiSvet.MistoSvet);
                        MistoUmrtiStat = new GInt16(mistoUmrtiSvet.Stat);
                    }
                }

                inBuild.Add("stav_misto_umrti", (GDbType)VratStavTypeIszr(osoba.MistoUmrti.stav));

                if (osoba.MistoUmrti.zmenaCasSpecified)
                {
                    ZmenaCasMistoUmrti = new GDateTime(osoba.MistoUmrti.zmenaCas);
                }
            }



            // The Email, OmezeniSvepravnosti, Pohlavi, RodinnyStavPartnerstvi, RodnePrijmeni and
            // Telefon columns are touched only when ServerContext.TestMinDbVersion accepts the
            // arguments given. Otherwise none of their columns appear in the statement. Inside the
            // block the value and zmn_ columns are always added, as Null or 0 when the element is
            // absent. Each stav_ column is added only together with its element.
            if (ServerContext.TestMinDbVersion(388, 04, 61, 390, 01, 54))
            {
                if (osoba.Email != null)
                {
                    Email = new GString(osoba.Email.Value);
                    inBuild.Add("stav_email", (GDbType)VratStavTypeIszr(osoba.Email.stav));

                    if (osoba.Email.zmenaCasSpecified)
                    {
                        ZmenaCasEmail = new GDateTime(osoba.Email.zmenaCas);
                    }
                }
                inBuild.Add("email", (GDbType)Email);
                inBuild.Add("zmn_email", (GDbType)ZmenaCasEmail);


                if (osoba.OmezeniSvepravnosti != null)
                {
                    OmezeniSvp = new GInt16(osoba.OmezeniSvepravnosti.Value);
                    inBuild.Add("stav_omezeni_svp", (GDbType)VratStavTypeIszr(osoba.OmezeniSvepravnosti.stav));

                    if (osoba.OmezeniSvepravnosti.zmenaCasSpecified)
                    {
                        ZmenaCasOmezeniSvp = new GDateTime(osoba.OmezeniSvepravnosti.zmenaCas);
                    }
                }
                inBuild.Add("omezeni_svp", (GDbType)OmezeniSvp);
                inBuild.Add("zmn_omezeni_svp", (GDbType)ZmenaCasOmezeniSvp);


                if (osoba.Pohlavi != null)
                {
                    Pohlavi = new GInt16(osoba.Pohlavi.Value);
                    inBuild.Add("stav_pohlavi", (GDbType)VratStavTypeIszr(osoba.Pohlavi.stav));

                    if (osoba.Pohlavi.zmenaCasSpecified)
                    {
                        ZmenaCasPohlavi = new GDateTime(osoba.Pohlavi.zmenaCas);
                    }
                }
                inBuild.Add("pohlavi", (GDbType)Pohlavi);
                inBuild.Add("zmn_pohlavi", (GDbType)ZmenaCasPohlavi);

                if (osoba.RodinnyStavPartnerstvi != null)
                {
                    RodParStav = new GInt16(osoba.RodinnyStavPartnerstvi.Value);
                    inBuild.Add("stav_rod_par_stav", (GDbType)VratStavTypeIszr(osoba.RodinnyStavPartnerstvi.stav));

                    if (osoba.RodinnyStavPartnerstvi.zmenaCasSpecified)
                    {
                        ZmenaCasRodParStav = new GDateTime(osoba.RodinnyStavPartnerstvi.zmenaCas);
                    }
                }
                inBuild.Add("rod_par_stav", (GDbType)RodParStav);
                inBuild.Add("zmn_rod_par_stav", (GDbType)ZmenaCasRodParStav);

                if (osoba.RodnePrijmeni != null)
                {
                    RodPrijmeni = new GString(osoba.RodnePrijmeni.Value);
                    inBuild.Add("stav_rod_prijmeni", (GDbType)VratStavTypeIszr(osoba.RodnePrijmeni.stav));

                    if (osoba.RodnePrijmeni.zmenaCasSpecified)
                    {
                        ZmenaCasRodPrijmeni = new GDateTime(osoba.RodnePrijmeni.zmenaCas);
                    }
                }
                inBuild.Add("rod_prijmeni", (GDbType)RodPrijmeni);
                inBuild.Add("zmn_rod_prijmeni", (GDbType)ZmenaCasRodPrijmeni);

                if (osoba.Telefon != null)
                {
                    Telefon = new GString(osoba.Telefon.Value);
                    inBuild.Add("stav_telefon", (GDbType)VratStavTypeIszr(osoba.Telefon.stav));

                    if (osoba.Telefon.zmenaCasSpecified)
                    {
                        ZmenaCasTelefon = new GDateTime(osoba.Telefon.zmenaCas);
                    }
                }
                inBuild.Add("telefon", (GDbType)Telefon);
                inBuild.Add("zmn_telefon", (GDbType)ZmenaCasTelefon);
            }

            // These columns are added for every table and every input, with Null for any element
            // missing from osoba. cas_odpovedi comes from the response, and agenda, ovm and ais
            // come from the shared configuration. dat_zmena is passed as SQL text with AddDirect,
            // so its value comes from the database clock.
            inBuild.Add("adresni_misto_kod", (GDbType)AdresniMstoKod);
            inBuild.Add("datum_narozeni", (GDbType)DatumNarozeni);
            inBuild.Add("datum_umrti", (GDbType)DatumUmrti);
            inBuild.Add("dat_prav_moc_umrti", (GDbType)Dat_prav_moc_umrti);
            inBuild.Add("jmeno", (GDbType)Jmeno);
            inBuild.Add("prijmeni", (GDbType)Prijmeni);
            inBuild.Add("id_ds", (GDbType)IdDs);
            inBuild.Add("doruc_adr_cr", (GDbType)DorucAdrCr);
            inBuild.Add("doruc_adr_ostatni", (GDbType)DorucAdrOstatni);
            inBuild.Add("misto_naroz_cr", (GDbType)MistoNarozeniCr);
            inBuild.Add("misto_naroz_svet", (GDbType)MistoNarozeniSvet);
            inBuild.Add("stat_kod_naroz", (GDbType)MistoNarozeniStat);
            inBuild.Add("misto_umrti_cr", (GDbType)MistoUmrtiCr);
            inBuild.Add("misto_umrti_svet", (GDbType)MistoUmrtiSvet);
            inBuild.Add("stat_kod_umrti", (GDbType)MistoUmrtiStat);
            inBuild.Add("cas_odpovedi", (GDbType)new GDateTime(odpovedInfo.CasOdpovedi));
            inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
            inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);
            inBuild.Add("agenda", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda));
            inBuild.Add("ovm", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
            inBuild.Add("ais", (GDbType)new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
            inBuild.Add("misto_nar_obec", (GDbType)MistoNarozeniObec);
            inBuild.Add("misto_umr_obec", (GDbType)MistoUmrtiObec);
            inBuild.Add("stav_aifo", (GDbType)new GInt16(stavAifo));
            inBuild.Add("zmn_aifo", (GDbType)ZmenaCasAifo);
            inBuild.Add("zmn_adr_pobytu", (GDbType)ZmenaCasAdrPobytu);
            inBuild.Add("zmn_doruc_adr", (GDbType)ZmenaCasDorucAdr);
            inBuild.Add("zmn_misto_naroz", (GDbType)ZmenaCasMistoNaroz);
            inBuild.Add("zmn_misto_umrti", (GDbType)ZmenaCasMistoUmrti);
            inBuild.Add("zmn_id_ds", (GDbType)ZmenaCasIdDs);
            inBuild.Add("zmn_datum_naroz", (GDbType)ZmenaCasDatumNaroz);
            inBuild.Add("zmn_datum_umrti", (GDbType)ZmenaCasDatumUmrti);
            inBuild.Add("zmn_dat_pra_umr", (GDbType)ZmenaCasPraMociUmrti);
            inBuild.Add("zmn_jmeno", (GDbType)ZmenaCasJmeno);
            inBuild.Add("zmn_prijmeni", (GDbType)ZmenaCasPrijmeni);

            // The table name is compared after ToString(), so the match is exact and
            // case-sensitive. A name such as "SZRSROB" falls into neither branch and nothing is
            // written.
            if (table.ToString() == "szrsrob")
            {
                // For szrsrob the row is keyed by aifo and marked with aktivita 100 before
                // RunInsertOrUpdate runs with every column collected above.
                inBuild.Add("aktivita", (GDbType)new GInt16(100));
                inBuild.AddKey("aifo", (GDbType)aifo);
                inBuild.RunInsertOrUpdate(Database, table.ToString(), true);

                // Each child list is handled by two calls: the first passes null, the second the
                // list itself. In Trans_Commit_RobUlozDokladyDb, a null array with table szrsdok
                // sets aktivita 900 on this aifo's rows still at 100. A non-null array upserts
                // each listed document with aktivita 100. In that order, a stored document missing
                // from the new list stays at 900. A null Doklady skips both calls and leaves
                // stored documents as they are.
                if (osoba.Doklady != null)
                {
                    RobUlozDokladyDb(aifo, odpovedInfo, null, new GString("szrsdok"));
                    RobUlozDokladyDb(aifo, odpovedInfo, osoba.Doklady, new GString("szrsdok"));
                }

                if (osoba.Obcanstvi != null)
                {
                    RobUlozOncanstviDb(aifo, odpovedInfo, null, new GString("szrsobo"));
                    RobUlozOncanstviDb(aifo, odpovedInfo, osoba.Obcanstvi, new GString("szrsobo"));
                }

                // Certificates are refreshed only when the same version test passes and
                // Certifikaty is present. The szrlrob branch below writes no certificates.
                if (ServerContext.TestMinDbVersion(388, 04, 61, 390, 01, 54) && osoba.Certifikaty != null)
                {
                    RobUlozCertifikatyDb(aifo, odpovedInfo, null, new GString("szrscrt"));
                    RobUlozCertifikatyDb(aifo, odpovedInfo, osoba.Certifikaty, new GString("szrscrt"));
                }
                
            }
            else
            {
                // The szrlrob branch only appends. It always inserts a new row, aifo is an
                // ordinary column rather than a key, and the request identity (role, user, reason
                // and both request ids) is stored with the row. reg_odpoved_id is added only when
                // the response carries one.
                if (table.ToString() == "szrlrob")
                {
                    inBuild.Add("agendova_role", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
                    inBuild.Add("uzivatel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel));
                    inBuild.Add("duvod_ucel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
                    inBuild.Add("agenda_zadost_id", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId));
                    inBuild.Add("iszr_zadost_id", (GDbType)new GString(odpovedInfo.IszrZadostId));
                    if (odpovedInfo.RegOdpovedId != null)
                    {
                        inBuild.Add("reg_odpoved_id", (GDbType)new GString(odpovedInfo.RegOdpovedId));
                    }

                    inBuild.Add("aifo", (GDbType)aifo);

                    inBuild.RunInsert(Database, table.ToString(), true);

                    // Documents and citizenships go to szrldok and szrlobo with no preceding null
                    // call, so earlier rows for the same person are not marked in any way.
                    if (osoba.Doklady != null)
                    {
                        RobUlozDokladyDb(aifo, odpovedInfo, osoba.Doklady, new GString("szrldok"));
                    }

                    if (osoba.Obcanstvi != null)
                    {
                        RobUlozOncanstviDb(aifo, odpovedInfo, osoba.Obcanstvi, new GString("szrlobo"));
                    }
                }
            }
        }

        /// <summary>
        /// Writes a person's documents to szrsdok or szrldok, or with a null array deactivates the
        /// active szrsdok rows. For szrsdok, each document is upserted on the key aifo, doklad_druh
        /// and doklad_cislo with aktivita 100. For szrldok, each document is inserted as a new row
        /// with the request identity. Any other table name runs nothing. stav_doklady always gets a
        /// value, 0 when unspecified, while zmena_cas_doklady is added only when specified.
        /// </summary>
        [GTransactionException(25600004, 25600001, typeof(GException))]
        private void Trans_Commit_RobUlozDokladyDb(GString aifo, OdpovedInfoType odpovedInfo, DokladStavType[] parametry, GString table)
        {
            if (parametry != null)
            {
                foreach (DokladStavType doklad in parametry)
                {
                    // A new builder per document keeps columns set for one document out of the
                    // next document's statement.
                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

                    inBuild.Add("cas_odpovedi", (GDbType)new GDateTime(odpovedInfo.CasOdpovedi));
                    inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                    if (doklad.zmenaCasSpecified)
                    {
                        inBuild.Add("zmena_cas_doklady", (GDbType)new GDateTime(doklad.zmenaCas));
                    }

                    if (doklad.stavSpecified)
                    {
                        inBuild.Add("stav_doklady", (GDbType)VratStavTypeIszr(doklad.stav));
                    }
                    else
                    {
                        inBuild.Add("stav_doklady", (GDbType)new GInt16(0));
                    }

                    if (table.ToString() == "szrsdok")
                    {
                        inBuild.AddKey("aifo", (GDbType)aifo);
                        // doklad_druh and doklad_cislo come straight from the document, without
                        // the carry-over NaplnSzrsdokRow applies. A document missing one of them
                        // is keyed with that value as given.
                        inBuild.AddKey("doklad_druh", (GDbType)new GString(doklad.Druh));
                        inBuild.AddKey("doklad_cislo", (GDbType)new GString(doklad.Cislo));
                        inBuild.Add("aktivita", (GDbType)new GInt16(100));

                        inBuild.RunInsertOrUpdate(Database, table.ToString(), true);
                    }
                    else
                    {
                        if (table.ToString() == "szrldok")
                        {
                            inBuild.Add("aifo", (GDbType)aifo);
                            inBuild.Add("doklad_druh", (GDbType)new GString(doklad.Druh));
                            inBuild.Add("doklad_cislo", (GDbType)new GString(doklad.Cislo));
                            inBuild.Add("agendova_role", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
                            inBuild.Add("uzivatel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel));
                            inBuild.Add("duvod_ucel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
                            inBuild.Add("agenda_zadost_id", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId));
                            inBuild.Add("iszr_zadost_id", (GDbType)new GString(odpovedInfo.IszrZadostId));
                            if (odpovedInfo.RegOdpovedId != null)
                            {
                                inBuild.Add("reg_odpoved_id", (GDbType)new GString(odpovedInfo.RegOdpovedId));
                            }

                            inBuild.RunInsert(Database, table.ToString(), true);
                        }
                    }
                }
            }
            else
            {
                // With a null array and table szrsdok, one UPDATE sets aktivita to 900 and
                // restamps dat_zmena and zmenu_prov on every row of this aifo whose aktivita is
                // 100. Rows already at another value are left alone. With a null array and any
                // other table name, nothing happens.
                if (table.ToString() == "szrsdok")
                {
                    System.Text.StringBuilder sql = new System.Text.StringBuilder();
                    sql.Append("UPDATE vas.szrsdok SET ");

                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();
                    inBuild.AddDirect("aktivita", "900");
                    inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                    // The SET list comes from the builder's UpdateSet, and the WHERE clause from
                    // GWhereBuilder with aifo plus the literal aktivita test. They are joined with
                    // literal SQL text that names vas.szrsdok directly.
                    sql.Append(inBuild.UpdateSet);
                    sql.Append(" WHERE ");
                    GWhereBuilder whereBuild = new GWhereBuilder();
                    whereBuild.Add("aifo", OperatorEnum.Equal, aifo);
                    whereBuild.Add("aktivita = 100");

                    sql.Append(whereBuild.Where);

                    Database.SQL.Execute(sql.ToString(), inBuild.InParams);
                }
            }
        }


        /// <summary>
        /// Mirrors Trans_Commit_RobUlozDokladyDb for citizenships. szrsobo rows are upserted on
        /// aifo and kod_stat with aktivita 100, and szrlobo rows are inserted with the request
        /// identity. A null array with table szrsobo sets aktivita 900 on this aifo's rows at 100.
        /// stav_obcanstvi defaults to 0, and zmena_cas_obcanst is added only when specified. Any
        /// other table name runs nothing.
        /// </summary>
        [GTransactionException(25600005, 25600001, typeof(GException))]
        private void Trans_Commit_RobUlozOncanstviDb(GString aifo, OdpovedInfoType odpovedInfo, ObcanstviStavType[] parametry, GString table)
        {
            if (parametry != null)
            {
                foreach (ObcanstviStavType obcanstvi in parametry)
                {
                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

                    inBuild.Add("cas_odpovedi", (GDbType)new GDateTime(odpovedInfo.CasOdpovedi));
                    inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                    if (obcanstvi.zmenaCasSpecified)
                    {
                        inBuild.Add("zmena_cas_obcanst", (GDbType)new GDateTime(obcanstvi.zmenaCas));
                    }

                    if (obcanstvi.stavSpecified)
                    {
                        inBuild.Add("stav_obcanstvi", (GDbType)VratStavTypeIszr(obcanstvi.stav));
                    }
                    else
                    {
                        inBuild.Add("stav_obcanstvi", (GDbType)new GInt16(0));
                    }

                    if (table.ToString() == "szrsobo")
                    {
                        inBuild.AddKey("aifo", (GDbType)aifo);
                        // kod_stat is taken from obcanstvi.Value and forms the key together with
                        // aifo, so the state code itself identifies the row to insert or update.
                        inBuild.AddKey("kod_stat", (GDbType)new GInt32(obcanstvi.Value));
                        inBuild.Add("aktivita", (GDbType)new GInt16(100));

                        inBuild.RunInsertOrUpdate(Database, table.ToString(), true);
                    }
                    else
                    {
                        if (table.ToString() == "szrlobo")
                        {
                            inBuild.Add("aifo", (GDbType)aifo);
                            inBuild.Add("kod_stat", (GDbType)new GInt32(obcanstvi.Value));
                            inBuild.Add("agendova_role", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
                            inBuild.Add("uzivatel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel));
                            inBuild.Add("duvod_ucel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
                            inBuild.Add("agenda_zadost_id", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendaZadostId));
                            inBuild.Add("iszr_zadost_id", (GDbType)new GString(odpovedInfo.IszrZadostId));
                            if (odpovedInfo.RegOdpovedId != null)
                            {
                                inBuild.Add("reg_odpoved_id", (GDbType)new GString(odpovedInfo.RegOdpovedId));
                            }

                            inBuild.RunInsert(Database, table.ToString(), true);
                        }
                    }

                }
            }
            else
            {
                // This is the same deactivation as for documents, run against vas.szrsobo and only
                // when the table name is szrsobo.
                if (table.ToString() == "szrsobo")
                {
                    System.Text.StringBuilder sql = new System.Text.StringBuilder();
                    sql.Append("UPDATE vas.szrsobo SET ");

                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();
                    inBuild.AddDirect("aktivita", "900");
                    inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                    sql.Append(inBuild.UpdateSet);
                    sql.Append(" WHERE ");
                    GWhereBuilder whereBuild = new GWhereBuilder();
                    whereBuild.Add("aifo", OperatorEnum.Equal, aifo);
                    whereBuild.Add("aktivita = 100");

                    sql.Append(whereBuild.Where);

                    Database.SQL.Execute(sql.ToString(), inBuild.InParams);
                }
            }
        }


        /// <summary>
        /// Writes certificates to the table named by table, or with a null array deactivates them.
        /// Each certificate is inserted or updated on aifo and seriove_cislo, together with issuer,
        /// expiry, the optional revocation, status and change time, the response time and
        /// AddDZ(100). Unlike the document and citizenship writers, neither branch tests the table
        /// name. The null branch always updates vas.szrscrt.
        /// </summary>
        [GTransactionException(34200037, 34200037, typeof(GException))]
        private void Trans_Commit_RobUlozCertifikatyDb(GString aifo, OdpovedInfoType odpovedInfo, CertifikatStavType[] parametry, GString table)
        {
            if (parametry != null)
            {
                foreach (CertifikatStavType certifikat in parametry)
                {
                    // The serial number is declared inside the loop. A certificate whose Item is
                    // neither Int64 nor a byte array is therefore keyed with serial 0, not with
                    // the previous certificate's number as in NaplnSzrscrtRow.
                    GInt64 seriove_cislo = 0L;

                    object objCer = certifikat.Item;

                    if (objCer is Int64)
                    {
                        //*************Při validaci xml schématu -Seriove_cislo prvek je type xs:long */
                        Int64 intCer = (Int64)objCer;
                        seriove_cislo = intCer;
                    }
                    else
                    {

                        //Při validaci xml schématu -Seriove_cislo prvek je type xs:base64Binary /* 
                        //https://stackoverflow.com/questions/12046178/convert-base64string-to-long 
                        //Conclusion: if your decimal representation is not that much bigger than the binary representation, use the native bytes-to-primitive function BitConverter.ToInt64(). 

                        Byte[] bytCer = objCer as Byte[];
                        if (bytCer != null)
                        {
                            // This is the same conversion as in NaplnSzrscrtRow: the first eight
                            // bytes are read in host byte order, and fewer than eight bytes throw.
                            seriove_cislo = BitConverter.ToInt64(bytCer, 0);
                        }

                    }

                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

                    inBuild.AddKey("aifo", (GDbType)aifo);
                    inBuild.AddKey("seriove_cislo", seriove_cislo);
                    inBuild.Add("vydavatel", (GDbType)new GString(certifikat.Vydavatel));
                    inBuild.Add("platnost_do", (GDbType)new GDateTime(certifikat.PlatnostDo));
                    // Revocation time, status and change time enter the statement only when
                    // specified. The status is mapped through VratStavTypeIszr, whereas the
                    // dataset version stores no certificate status at all.
                    if (certifikat.OdvolanoOdSpecified)
                    {
                        inBuild.Add("odvolano_od", (GDbType)new GDateTime(certifikat.OdvolanoOd));
                    }
                    if (certifikat.stavSpecified)
                    {
                        inBuild.Add("stav_certifikatu", (GDbType)VratStavTypeIszr(certifikat.stav));
                    }
                    if (certifikat.zmenaCasSpecified)
                    {
                        inBuild.Add("zmena_cas_cert", (GDbType)new GDateTime(certifikat.zmenaCas));
                    }
                    
                    inBuild.Add("cas_odpovedi", (GDbType)new GDateTime(odpovedInfo.CasOdpovedi));

                    // AddDZ receives 100 here and 900 in the null branch, the same pair of values
                    // the document and citizenship writers put into aktivita.
                    inBuild.AddDZ((GInt16)100);

                    inBuild.RunInsertOrUpdate(Database, table.ToString(), true);
                }
            }
            else
            {
                // This branch does not test table. A null array updates this aifo's rows in
                // vas.szrscrt whose aktivita is 100, using the builder filled by AddDZ(900).
                System.Text.StringBuilder sql = new System.Text.StringBuilder();
                sql.Append("UPDATE vas.szrscrt SET ");

                {
                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();
                    inBuild.AddDZ((GInt16)900);

                    sql.Append(inBuild.UpdateSet);
                    sql.Append(" WHERE ");
                    {
                        GWhereBuilder whereBuild = new GWhereBuilder();
                        whereBuild.Add("aifo", OperatorEnum.Equal, aifo);
                        whereBuild.Add("aktivita = 100");

                        sql.Append(whereBuild.Where);

                        Database.SQL.Execute(sql.ToString(), inBuild.InParams);
                    }
                }
            }
        }

        /// <summary>
        /// This overload has no query count and passes GInt16.Null as pocetDotazu to
        /// RobUlozAsyncOdpovedDb. In Trans_RobUlozAsyncOdpovedDb, a Null count means the stored
        /// count is fetched with VratPocetDotazuAsync before being incremented.
        /// </summary>
        [GTransactionException(25600013, 25600001, typeof(GException))]
        protected void Trans_Commit_RobUlozAsyncOdpoved(GString iszrZadostId, OdpovedInfoType odpovedInfo, GInt16 stavAsync, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
        {
            GInt16 pocetDotazu = GInt16.Null;

            RobUlozAsyncOdpovedDb(
                        iszrZadostId,
                        odpovedInfo,
                        stavAsync,
                        pocetDotazu,
                        paramAsync);
        }

        /// <summary>
        /// This overload takes an explicit query count and passes it on unchanged to
        /// RobUlozAsyncOdpovedDb, together with the other arguments.
        /// </summary>
        [GTransactionException(25600012, 25600001, typeof(GException))]
        protected void Trans_Commit_RobUlozAsyncOdpoved(GString iszrZadostId, OdpovedInfoType odpovedInfo, GInt16 stavAsync, GInt16 pocetDotazu, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
        {
            RobUlozAsyncOdpovedDb(iszrZadostId, odpovedInfo, stavAsync, pocetDotazu, paramAsync);
        }


        /// <summary>
        /// Inserts or updates the szrsasc row keyed by iszr_zadost_id for an asynchronous request.
        /// The row holds the agenda request id, typ_registr 10, the given stavAsync, the
        /// incremented query count, SessionInfo.IxsFun, and the configured agenda, AIS, OVM, role
        /// and reason. The response time is stored as dat_odpoved. Extra columns from paramAsync
        /// are appended last.
        /// </summary>
        [GTransactionException(25600014, 25600001, typeof(GException))]
        private void Trans_RobUlozAsyncOdpovedDb(GString iszrZadostId, OdpovedInfoType odpovedInfo, GInt16 stavAsync, GInt16 pocetDotazu, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
        {
            GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();
            GInt16 typRegistr = new GInt16(10);
            GInt16 pocetDotazuDb = new GInt16(0);

            // A Null pocetDotazu means the current count is read with VratPocetDotazuAsync. In
            // either case one is added before writing, so a stored 2 becomes 3 and an explicit 4
            // becomes 5.
            if (pocetDotazu.IsNull)
            {
                pocetDotazuDb = VratPocetDotazuAsync(iszrZadostId);
            }
            else
            {
                pocetDotazuDb = pocetDotazu;
            }

            inBuild.AddKey("iszr_zadost_id", (GDbType)iszrZadostId);
            inBuild.Add("agenda_zadost_id", (GDbType)new GString(odpovedInfo.AgendaZadostId));
            inBuild.Add("typ_registr", (GDbType)typRegistr);
            inBuild.Add("stav_async", (GDbType)stavAsync);
            inBuild.Add("pocet_dotazu", (GDbType)(pocetDotazuDb + new GInt16(1)));
            inBuild.Add("ixs_fun", (GDbType)SessionInfo.IxsFun);
            inBuild.Add("agenda", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda.ToString()));
            inBuild.Add("ais", (GDbType)new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
            inBuild.Add("ovm", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
            inBuild.Add("dat_odpoved", (GDbType)new GDateTime(odpovedInfo.CasOdpovedi));
            inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
            inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);
            inBuild.Add("agendova_role", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
            inBuild.Add("duvod_ucel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));


            // Each dictionary entry adds a column named by its key's ToString(), so
            // ParametryAsyncUlozeni.stav becomes column stav. The stav value is parsed with
            // Int32.Parse and throws FormatException when it is not a number. Every other value is
            // stored as the GString given. A null dictionary adds nothing.
            if (paramAsync != null)
            {
                foreach (KeyValuePair<ParametryAsyncUlozeni, GString> data in paramAsync)
                {
                    if (data.Key == ParametryAsyncUlozeni.stav)
                    {
                        inBuild.Add(data.Key.ToString(), (GDbType)new GInt16(Int32.Parse(data.Value.ToString())));
                    }
                    else
                    {
                        inBuild.Add(data.Key.ToString(), (GDbType)data.Value);
                    }
                }
            }

            inBuild.RunInsertOrUpdate(Database, "szrsasc", true);
        }

        /// <summary>
        /// Updates an existing szrsrob row identified by aifo. It sets prihlaseni_zmen and, when
        /// aisv is true, writes the same value to aisv_zmena. Only an update is run, never an
        /// insert. aifo must be non-empty and prihlaseniZmen non-null. Each check throws
        /// GArgumentNullException with its own code and the parameter's name read by reflection:
        /// "aifo" or "prihlaseniZmen".
        /// </summary>
        [GTransactionException(25600006, 25600001, typeof(GException))]
        private void Trans_Commit_RobUlozStavPrihlas(GString aifo, GInt16 prihlaseniZmen, GBoolean aisv)
        {
            if ((aifo == null) || (aifo.IsNullOrEmpty))
            {
                throw new GArgumentNullException(25600034, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            if (prihlaseniZmen == null)
            {
                throw new GArgumentNullException(25600035, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[1].Name);
            }

            GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

            inBuild.AddKey("aifo", (GDbType)aifo);
            if (aisv)
            {
                inBuild.Add("aisv_zmena", (GDbType)prihlaseniZmen);
            }
            inBuild.Add("prihlaseni_zmen", (GDbType)prihlaseniZmen);
            inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
            inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

            inBuild.RunUpdate(Database, "szrsrob", true, false);
        }



        #region VypisVyuzitiPoskytnuti

        /// <summary>
        /// Records a VypisVyuzitiPoskytnuti request in szrlrvq, inserted or updated on
        /// agenda_zadost_id. The row holds the ISZR request id, the configured request time, OVM,
        /// AIS, agenda, role, user and reason, plus casOd and casDo exactly as passed. A null or
        /// empty aifo throws GArgumentNullException before anything is written.
        /// </summary>
        [GTransactionException(25600048, 25600017, typeof(GException))]
        private void Trans_Commit_RobUlozVypisVyuzitiRequest(GString aifo, GDateTime casOd, GDateTime casDo, OdpovedInfoType odpovedInfo)
        {
            if ((aifo == null) || (aifo.IsNullOrEmpty))
            {
                throw new GArgumentNullException(25600047, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

            inBuild.AddKey("agenda_zadost_id", (GDbType)new GString(odpovedInfo.AgendaZadostId));
            inBuild.Add("iszr_zadost_id", (GDbType)new GString(odpovedInfo.IszrZadostId));
            inBuild.Add("cas_zadosti", (GDbType)new GDateTime(m_iszrConfig.ISZR_ZadostInfoIszr.CasZadosti));
            inBuild.Add("aifo", (GDbType)aifo);
            inBuild.Add("ovm", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
            inBuild.Add("ais", (GDbType)new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
            inBuild.Add("agenda", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda));
            inBuild.Add("agendova_role", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
            inBuild.Add("uzivatel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel));
            inBuild.Add("duvod_ucel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
            inBuild.Add("cas_od", (GDbType)casOd);
            inBuild.Add("cas_do", (GDbType)casDo);
            inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
            inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

            inBuild.RunInsertOrUpdate(Database, "szrlrvq", true);
        }

        /// <summary>
        /// Appends one szrlrvs row per entry of vypisVyuziti.VyuzitiPoskytnuti. Each row pairs this
        /// request's ids, response time and aifo with the entry's own agenda, subject, user, OVM,
        /// time, reason, data list and request ids; the entry's ids go to the columns ending in v.
        /// agendaZadostId must be non-empty and the array non-null. An empty array writes nothing.
        /// </summary>
        [GTransactionException(25600058, 25600021, typeof(GException))]
        private void Trans_Commit_RobUlozVypisVyuzitiResponse(GString agendaZadostId, GString aifo, RobVypisVyuzitiPoskytnutiDataResponseType vypisVyuziti, OdpovedInfoType odpovedInfo)
        {
            if ((agendaZadostId == null) || (agendaZadostId.IsNullOrEmpty))
            {
                throw new GArgumentNullException(25600049, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            foreach (RobVypisVyuzitiPoskytnutiDataResponseTypeVyuzitiPoskytnuti vypis in vypisVyuziti.VyuzitiPoskytnuti)
            {
                GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

                inBuild.Add("agenda_zadost_id", (GDbType)agendaZadostId);
                inBuild.Add("iszr_zadost_id", (GDbType)new GString(odpovedInfo.IszrZadostId));
                inBuild.Add("cas_odpovedi", (GDbType)new GDateTime(odpovedInfo.CasOdpovedi));
                inBuild.Add("aifo", (GDbType)aifo);

                // typ_vyuziti and seznam_udaju store the ToString() text of the entry's values,
                // not a numeric or structured form.
                inBuild.Add("typ_vyuziti", (GDbType)new GString(vypis.VyuzitiPoskytnuti.ToString()));
                inBuild.Add("agenda", (GDbType)new GString(vypis.Agenda));
                inBuild.Add("subjekt", (GDbType)new GString(vypis.Subjekt));
                inBuild.Add("uzivatel", (GDbType)new GString(vypis.Uzivatel));
                inBuild.Add("ovm", (GDbType)new GString(vypis.Ovm));
                inBuild.Add("cas_vyuziti", (GDbType)new GDateTime(vypis.CasVyuziti));
                inBuild.Add("duvod_ucel", (GDbType)new GString(vypis.DuvodUcel));
                inBuild.Add("seznam_udaju", (GDbType)new GString(vypis.SeznamUdaju.ToString()));
                inBuild.Add("agenda_zadost_idv", (GDbType)new GString(vypis.AgendaZadostId));
                inBuild.Add("iszr_zadost_idv", (GDbType)new GString(vypis.IszrZadostId));
                inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                inBuild.RunInsert(Database, "szrlrvs", true);
            }
        }
        #endregion

        #region ReklamaceUdaju

        /// <summary>
        /// Stores a data complaint as one szrsrkl row keyed by the request's AgendaZadostId. The
        /// row holds the configured request context, the popisReklamace and zduvodneni texts, and
        /// the response's ISZR request id. A null or empty aifo throws GArgumentNullException
        /// first.
        /// </summary>
        [GTransactionException(25600059, 25600022, typeof(GException))]
        private void Trans_Commit_RobUlozReklamaceUdajuRequest(GString aifo, GString popisReklamace, GString zduvodneni, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty, OdpovedInfoType odpovedInfo)
        {
            if ((aifo == null) || (aifo.IsNullOrEmpty))
            {
                throw new GArgumentNullException(25600056, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

            inBuild.AddKey("agenda_zadost_id", (GDbType)new GString(odpovedInfo.AgendaZadostId));
            inBuild.Add("iszr_zadost_id", (GDbType)new GString(odpovedInfo.IszrZadostId));
            inBuild.Add("cas_zadosti", (GDbType)new GDateTime(m_iszrConfig.ISZR_ZadostInfoIszr.CasZadosti));
            inBuild.Add("aifo", (GDbType)aifo);
            inBuild.Add("ovm", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Ovm));
            inBuild.Add("ais", (GDbType)new GInt32(m_iszrConfig.ISZR_ZadostInfoIszr.Ais));
            inBuild.Add("agenda", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda));
            inBuild.Add("agendova_role", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole));
            inBuild.Add("uzivatel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel));
            inBuild.Add("duvod_ucel", (GDbType)new GString(m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel));
            inBuild.Add("popis_reklamace", (GDbType)popisReklamace);
            inBuild.Add("zduvodneni", (GDbType)zduvodneni);
            inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
            inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

            inBuild.RunInsert(Database, "szrsrkl", true);

            // The proposed values are written next under the same AgendaZadostId, so the header
            // row and the value rows of one complaint share that id.
            RobUlozReklamaceUdajuHodnotyRequest(new GString(odpovedInfo.AgendaZadostId), aifo, navrhovaneHodnoty);
        }

        /// <summary>
        /// Inserts one szrvrkb row with the proposed values. Each column is added only when its
        /// proposed element is present, so the row holds only what the complaint proposes.
        /// navrhovaneHodnoty.RobZmenObyvateleData must be non-null. Document and citizenship
        /// changes go to a separate table through RobUlozReklamaceUdajuDoklObanRequest. That call
        /// is made only when at least one of the two arrays is present.
        /// </summary>
        [GTransactionException(25600060, 25600023, typeof(GException))]
        private void Trans_Commit_RobUlozReklamaceUdajuHodnotyRequest(GString agendaZadostId, GString aifo, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty)
        {
            if ((aifo == null) || (aifo.IsNullOrEmpty))
            {
                throw new GArgumentNullException(25600057, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[1].Name);
            }

            GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

            inBuild.AddKey("agenda_zadost_id", (GDbType)agendaZadostId);
            inBuild.Add("aifo", (GDbType)aifo);

            // AdresaPobytu and DorucovaciAdresa are checked only for the element itself; the other
            // elements are also checked for a non-null Value. The delivery address adds
            // doruc_adr_cr whenever present, but adds doruc_adr_ostatni only when AdresaOstatni is
            // set.
            if (navrhovaneHodnoty.RobZmenObyvateleData.AdresaPobytu != null)
            {
                inBuild.Add("adresni_misto_kod", (GDbType)new GInt32(navrhovaneHodnoty.RobZmenObyvateleData.AdresaPobytu.Value));
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.DatovaSchranka?.Value != null)
            {
                inBuild.Add("id_ds", (GDbType)new GString(navrhovaneHodnoty.RobZmenObyvateleData.DatovaSchranka.Value));
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.DatumNarozeni?.Value != null)
            {
                inBuild.Add("datum_narozeni", (GDbType)new GDate(navrhovaneHodnoty.RobZmenObyvateleData.DatumNarozeni.Value));
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.DatumUmrti?.Value != null)
            {
                inBuild.Add("datum_umrti", (GDbType)new GDate(navrhovaneHodnoty.RobZmenObyvateleData.DatumUmrti.Value));

            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.DatumPravniMociUmrti?.Value != null)
            {
                inBuild.Add("dat_prav_moc_umrti", (GDbType)new GDate(navrhovaneHodnoty.RobZmenObyvateleData.DatumPravniMociUmrti.Value));

            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.Jmeno?.Value != null)
            {
                inBuild.Add("jmeno", (GDbType)new GString(navrhovaneHodnoty.RobZmenObyvateleData.Jmeno.Value));
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.Prijmeni?.Value != null)
            {
                inBuild.Add("prijmeni", (GDbType)new GString(navrhovaneHodnoty.RobZmenObyvateleData.Prijmeni.Value));
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.DorucovaciAdresa != null)
            {
                inBuild.Add("doruc_adr_cr", (GDbType)new GInt32(navrhovaneHodnoty.RobZmenObyvateleData.DorucovaciAdresa.AdresaCr));
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.DorucovaciAdresa != null && navrhovaneHodnoty.RobZmenObyvateleData.DorucovaciAdresa.AdresaOstatni != null)
            {
                inBuild.Add("doruc_adr_ostatni", (GDbType)new GString(navrhovaneHodnoty.RobZmenObyvateleData.DorucovaciAdresa.AdresaOstatni));
            }
            // For places, only the branch matching the Item type adds columns. MistoCrType gives
            // misto_naroz_cr, and MistoSvetType gives misto_naroz_svet and stat_kod_naroz. The
            // obec flag is not stored in this table.
            if (navrhovaneHodnoty.RobZmenObyvateleData.MistoNarozeni != null)
            {
                if (navrhovaneHodnoty.RobZmenObyvateleData.MistoNarozeni.Item is MistoCrType)
                {
                    MistoCrType mistoNarozeni = (MistoCrType)navrhovaneHodnoty.RobZmenObyvateleData.MistoNarozeni.Item;
                    inBuild.Add("misto_naroz_cr", (GDbType)new GInt32(mistoNarozeni.Value));
                }
                else
                {
                    if (navrhovaneHodnoty.RobZmenObyvateleData.MistoNarozeni.Item is MistoSvetType)
                    {
                        MistoSvetType mistoNarozeniSvet = (MistoSvetType)navrhovaneHodnoty.RobZmenObyvateleData.MistoNarozeni.Item;
                        inBuild.Add("misto_naroz_svet", (GDbType)new GString(mistoNarozeniSvet.MistoSvet));
                        inBuild.Add("stat_kod_naroz", (GDbType)new GInt16(mistoNarozeniSvet.Stat));
                    }
                }
            }
            if (navrhovaneHodnoty.RobZmenObyvateleData.MistoUmrti != null)
            {
                if (navrhovaneHodnoty.RobZmenObyvateleData.MistoUmrti.Item is MistoCrType)
                {
                    MistoCrType mistoUmrti = (MistoCrType)navrhovaneHodnoty.RobZmenObyvateleData.MistoUmrti.Item;
                    inBuild.Add("misto_umrti_cr", (GDbType)new GInt32(mistoUmrti.Value));
                }
                else
                {
                    if (navrhovaneHodnoty.RobZmenObyvateleData.MistoUmrti.Item is MistoSvetType)
                    {
                        MistoSvetType mistoUmrtiSvet = (MistoSvetType)navrhovaneHodnoty.RobZmenObyvateleData.MistoUmrti.Item;
                        inBuild.Add("misto_umrti_svet", (GDbType)new GString(mistoUmrtiSvet.MistoSvet));
                        inBuild.Add("stat_kod_umrti", (GDbType)new GInt16(mistoUmrtiSvet.Stat));
                    }
                }
            }

            inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
            inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

            inBuild.RunInsert(Database, "szrvrkb", true);

            if (navrhovaneHodnoty.RobZmenObyvateleData.Doklady != null || navrhovaneHodnoty.RobZmenObyvateleData.Obcanstvi != null)
            {
                RobUlozReklamaceUdajuDoklObanRequest(agendaZadostId, navrhovaneHodnoty);
            }
        }

        /// <summary>
        /// Inserts one szrlrkb row per proposed citizenship change and then one per proposed
        /// document change, all under agendaZadostId. por_cislo is a single counter shared by both
        /// loops and starting at 1. Two citizenships and three documents get 1 and 2, then 3, 4 and
        /// 5. Each side of a change, Novy or Puvodni, is added only when present, so an entry with
        /// only Novy fills only the _novy columns.
        /// </summary>
        [GTransactionException(25600062, 25600024, typeof(GException))]
        private void Trans_Commit_RobUlozReklamaceUdajuDoklObanRequest(GString agendaZadostId, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty)
        {
            if ((agendaZadostId == null) || (agendaZadostId.IsNullOrEmpty))
            {
                throw new GArgumentNullException(25600061, System.Reflection.MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            Int32 poradoveCislo = 0;

            if (navrhovaneHodnoty.RobZmenObyvateleData.Obcanstvi != null)
            {
                foreach (ObcanstviZmenaStavType obcanstvi in navrhovaneHodnoty.RobZmenObyvateleData.Obcanstvi)
                {
                    poradoveCislo++;

                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

                    inBuild.AddKey("agenda_zadost_id", (GDbType)agendaZadostId);
                    inBuild.Add("por_cislo", (GDbType)new GInt32(poradoveCislo));

                    if (obcanstvi.NovySpecified)
                    {
                        inBuild.Add("kod_stat_novy", (GDbType)new GInt32(obcanstvi.Novy));
                    }
                    if (obcanstvi.PuvodniSpecified)
                    {
                        inBuild.Add("kod_stat_puv", (GDbType)new GInt32(obcanstvi.Puvodni));
                    }

                    inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                    inBuild.RunInsert(Database, "szrlrkb", true);
                }
            }

            if (navrhovaneHodnoty.RobZmenObyvateleData.Doklady != null)
            {
                foreach (DokladZmenaStavType doklad in navrhovaneHodnoty.RobZmenObyvateleData.Doklady)
                {
                    poradoveCislo++;

                    GInsertUpdateBuilder inBuild = new GInsertUpdateBuilder();

                    inBuild.AddKey("agenda_zadost_id", (GDbType)agendaZadostId);
                    inBuild.Add("por_cislo", (GDbType)new GInt32(poradoveCislo));

                    // For a document, both kind and number of a side are added together whenever
                    // that side is non-null, even if one of the two values is missing.
                    if (doklad.Novy != null)
                    {
                        inBuild.Add("doklad_druh_novy", (GDbType)new GString(doklad.Novy.Druh));
                        inBuild.Add("doklad_cislo_novy", (GDbType)new GString(doklad.Novy.Cislo));
                    }
                    if (doklad.Puvodni != null)
                    {
                        inBuild.Add("doklad_druh_puv", (GDbType)new GString(doklad.Puvodni.Druh));
                        inBuild.Add("doklad_cislo_puv", (GDbType)new GString(doklad.Puvodni.Cislo));
                    }

                    inBuild.AddDirect("dat_zmena", Database.DBConst.Sysdate);
                    inBuild.Add("zmenu_prov", (GDbType)SessionInfo.IxsZmp);

                    inBuild.RunInsert(Database, "szrlrkb", true);
                }
            }
        }
        #endregion

    }
}
