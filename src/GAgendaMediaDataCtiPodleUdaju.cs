/*
 * Reads photographs and signatures for a person from an EOP or ECD source through the ISZR service
 * and turns them into MediaDataDto items. Each public wrapper in the partial class calls one
 * Trans_ method, and the methods nest: the Data step calls AgendaMediaDataCtiPodleUdaju, which
 * calls AgendaMediaDataCtiPodleUdajuIszr, each with newTransaction false, so only the outermost
 * wrapper reinitializes the context and disconnects. The innermost step checks the search DTO,
 * builds and sends the request, and stores the certificate in the cert field. The middle step
 * builds m_sErrInfoTxt from the response status. The Data step maps AIFO values and decrypts media
 * with that same cert, so it relies on the ISZR step having run earlier in the same chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telvovio.Util;
using Telvovio.General;
using Telvovio.Sec.Util;
using Telvovio.Gin.Util;
using Telvovio.Support.Util;

using Telvovio.General.ApplicationServer;
using Telvovio.General.Support.Database;

using Telvovio.SzrRob.Interface;
using Telvovio.Szr.Util;
using Telvovio.Support.Database;
using Telvovio.Szr.Common;
using Telvovio.Iszr.Common;
using Telvovio.Iszr.Server;
using Telvovio.Iszr.Interface;
using Telvovio.Gin.Server;
using GinCommon = Telvovio.Gin.Server;

namespace Telvovio.SzrRob.Server
{
    public partial class GAgendaMediaDataCtiPodleUdaju: GMediaCommon, IGAgendaMediaDataCtiPodleUdaju
    {

        /// <summary>
        /// Holds the certificate looked up by certHash in the ISZR step. The Data step decrypts
        /// every photo and signature with it, so the ISZR step must set it before DesifrujMedia
        /// runs. Because it is an instance field, it keeps the last certificate between calls on
        /// the same object.
        /// </summary>
        System.Security.Cryptography.X509Certificates.X509Certificate cert;
        public GAgendaMediaDataCtiPodleUdaju()
        {
        }

        /// <summary>
        /// Calls the ISZR step and returns its response unchanged. It also writes a status summary
        /// to m_sErrInfoTxt as space-separated parts: the result code, each detail's subcode and
        /// description, then the AIS code and its details. Example: result code K, one detail with
        /// subcode S and description D, and AIS code A with no AIS details give "K S D A".
        /// </summary>
        [GTransactionException(34200043, 34200043, typeof(GException))]
        private AgendaMediaDataCtiPodleUdajuResponseType Trans_AgendaMediaDataCtiPodleUdaju(AgendaZdrojMediaDataType1 zdrojDat, AgendaMediaParametryHledaniDto hledaniDto, string certHash, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            // This empty response is replaced by the result of the ISZR call below.
            AgendaMediaDataCtiPodleUdajuResponseType pOdp = new AgendaMediaDataCtiPodleUdajuResponseType();

            Dictionary<ParametryAsyncUlozeni,GString> paramAsyncTmp;
            if (paramAsync != null)
            {
                // Copying keeps the caller's dictionary unchanged when CALL_TYPE is set below.
                paramAsyncTmp = new Dictionary<ParametryAsyncUlozeni,GString>(paramAsync);
            }
            else
            {
                paramAsyncTmp = new Dictionary<ParametryAsyncUlozeni, GString>();
            }
            // The indexer replaces any CALL_TYPE the caller already supplied; Add would throw on
            // that duplicate key instead.
            paramAsyncTmp[ParametryAsyncUlozeni.CALL_TYPE] = new GString("E198");

            // Passing newTransaction false keeps this inner call in the outer wrapper's context.
            // With true, the ISZR wrapper would reinitialize the context and call CondDbDisconnect
            // in its finally block.
            pOdp = AgendaMediaDataCtiPodleUdajuIszr(zdrojDat, hledaniDto,certHash,false);

            // Sources other than EOP and ECD have no case here, so m_sErrInfoTxt keeps its earlier
            // value.
            switch (zdrojDat)
            {
                case AgendaZdrojMediaDataType1.EOP:
                    // When OdpovedInfo is null, the text is not touched at all. When it is
                    // present, Status is read directly and the assignment below discards any
                    // earlier text.
                    if (pOdp.OdpovedInfo != null)
                    {
                        m_sErrInfoTxt = pOdp.OdpovedInfo.Status.VysledekKod.ToString();
                        if (pOdp.OdpovedInfo.Status.VysledekDetail != null)
                        {
                            // Null detail entries are skipped, and a detail without a description
                            // adds only its subcode.
                            for (int i = 0; i < pOdp.OdpovedInfo.Status.VysledekDetail.Length; i++)
                            {
                                if (pOdp.OdpovedInfo.Status.VysledekDetail[i] != null) m_sErrInfoTxt =m_sErrInfoTxt + " "+ pOdp.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
                                if (pOdp.OdpovedInfo.Status.VysledekDetail[i] != null && pOdp.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null) m_sErrInfoTxt = m_sErrInfoTxt +" "+ pOdp.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
                            }
                        }
                        if (pOdp.EopOdpoved != null)
                        {
                            // The AIS code is appended only when the EOP item is
                            // AisMediaDataResponseType3. Any other item type leaves only the
                            // general status parts in the text.
                            if (pOdp.EopOdpoved.Item is AisMediaDataResponseType3)
                            {
                                m_sErrInfoTxt = m_sErrInfoTxt + " "+((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekAisKod.ToString();
                                if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail != null)
                                {
                                    for (int i = 0; i < ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++)
                                    {
                                        if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null) m_sErrInfoTxt = m_sErrInfoTxt + " "+ ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                        if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null) m_sErrInfoTxt = m_sErrInfoTxt + " "+ ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Builds the text the same way as the EOP case, but reads from EcdOdpoved and
                // AisMediaDataResponseType1.
                case AgendaZdrojMediaDataType1.ECD:
                    if (pOdp.OdpovedInfo != null)
                    {
                        m_sErrInfoTxt = pOdp.OdpovedInfo.Status.VysledekKod.ToString();
                        if (pOdp.OdpovedInfo.Status.VysledekDetail != null)
                        {
                            for (int i = 0; i < pOdp.OdpovedInfo.Status.VysledekDetail.Length; i++)
                            {
                                if (pOdp.OdpovedInfo.Status.VysledekDetail[i] != null) m_sErrInfoTxt = m_sErrInfoTxt + " " + pOdp.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
                                if (pOdp.OdpovedInfo.Status.VysledekDetail[i] != null && pOdp.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null) m_sErrInfoTxt = m_sErrInfoTxt + " "+ pOdp.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
                            }
                        }
                        if (pOdp.EcdOdpoved != null)
                        {
                            if (pOdp.EcdOdpoved.Item is AisMediaDataResponseType1)
                            {
                                m_sErrInfoTxt = m_sErrInfoTxt + " "+ ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekAisKod.ToString();
                                if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail != null)
                                {
                                    for (int i = 0; i < ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++)
                                    {
                                        if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null) m_sErrInfoTxt = m_sErrInfoTxt + " "+ ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                        if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null)  m_sErrInfoTxt = m_sErrInfoTxt + " "+ ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            return (pOdp);
        }

        /// <summary>
        /// Runs the status step and turns its response into a flat list of MediaDataDto. It fills
        /// odpovedInfo from the response and aisAplikacniStatus from the source-specific item.
        /// Photos come first and signatures after, each in source order; two photos and one
        /// signature give [FOTOGRAFIE, FOTOGRAFIE, PODPIS]. An unknown source or an unexpected item
        /// type gives an empty list and a null aisAplikacniStatus.
        /// </summary>
        [GTransactionException(34200057, 34200057, typeof(GException))]
        private List<MediaDataDto> Trans_AgendaMediaDataCtiPodleUdajuData(AgendaZdrojMediaDataType1 zdrojDat, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, AgendaMediaParametryHledaniDto hledaniDto, string certHash, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
        {
            AgendaMediaDataCtiPodleUdajuResponseType pOdp = new AgendaMediaDataCtiPodleUdajuResponseType();
            List<MediaDataDto> lstOut = new List<MediaDataDto>();
            // Stays empty unless the response names an AIFO and carries a non-empty map; otherwise
            // every media item gets an empty aifo.
            GString aifoOutA = "";

            // Passing newTransaction false lets the status step and the ISZR step share this
            // call's context. That chain also sets the cert field that DesifrujMedia uses below.
            pOdp = AgendaMediaDataCtiPodleUdaju(zdrojDat, hledaniDto ,certHash , paramAsync, false);

            odpovedInfo = pOdp.OdpovedInfo;
            // Stays null unless the switch finds the matching item type.
            aisAplikacniStatus = null;

            // Maps each local AIFO number to the Base64 text of its global AIFO bytes; for
            // example, bytes 0x01 0x02 0x03 become "AQID". Add throws on a repeated local key, and
            // the public wrapper turns that into GException 34200057.
            Dictionary<int, string> mapaAifo = new Dictionary<int, string>();
            if (pOdp.MapaAifo != null)
            {
                for (int i = 0; i < pOdp.MapaAifo.Items.Length; i++)
                {
                        mapaAifo.Add(pOdp.MapaAifo.Items[i].LokalniAifo.Value, System.Convert.ToBase64String(pOdp.MapaAifo.Items[i].GlobalniAifo));
                }
            }
            
            switch (zdrojDat)
            {
                // aisAplikacniStatus is taken only when the item is AisMediaDataResponseType3; the
                // photo and signature lists are read from that same item.
                case AgendaZdrojMediaDataType1.EOP:
                    if (pOdp.EopOdpoved != null)
                    {
                        if (pOdp.EopOdpoved.Item != null)
                        {
                            if (pOdp.EopOdpoved.Item is AisMediaDataResponseType3)
                            {
                                aisAplikacniStatus = ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.AisAplikacniStatus;

                                if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Fotky != null && ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Fotky.Length > 0)
                                {
                                    if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Aifo != null)
                                    {
                                        // With an Aifo present and a non-empty map, the indexer
                                        // throws when the response's local AIFO is not in the map.
                                        // An empty map leaves aifoOutA unchanged.
                                        if (mapaAifo.Count > 0)
                                        {
                                            aifoOutA = mapaAifo[((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Aifo.Value];
                                        }
                                    }
                                    // Every photo gets the same aifo, its issue date, and its
                                    // Fotka decrypted with cert.
                                    foreach (FotoType1 pFoto in ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Fotky)
                                    {
                                        lstOut.Add(new MediaDataDto()
                                        {
                                            typMedia = MediaType.FOTOGRAFIE,
                                            datumVydani = pFoto.DatumVydani,
                                            foto = DesifrujMedia(pFoto.Fotka, cert),
                                            aifo = aifoOutA
                                        });
                                    }
                                }

                                // Signatures repeat the AIFO lookup because the photo block is
                                // skipped when Fotky is null or empty.
                                if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Podpisy != null && ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Podpisy.Length > 0)
                                {
                                    if (((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Aifo != null)
                                    {
                                        if (mapaAifo.Count > 0)
                                        {
                                            aifoOutA = mapaAifo[((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Aifo.Value];
                                        }
                                    }
                                    foreach (PodpisType1 pPodpis in ((AisMediaDataResponseType3)pOdp.EopOdpoved.Item).EopOdpovedV1.Podpisy)
                                    {
                                        lstOut.Add(new MediaDataDto()
                                        {
                                            typMedia = MediaType.PODPIS,
                                            datumVydani = pPodpis.DatumVydani,
                                            podpis = DesifrujMedia(pPodpis.Podpis, cert),
                                            aifo = aifoOutA
                                        });
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Mirrors the EOP case, using AisMediaDataResponseType1 and EcdOdpovedV1.
                case AgendaZdrojMediaDataType1.ECD:
                    if (pOdp.EcdOdpoved != null)
                    {
                        if (pOdp.EcdOdpoved.Item != null)
                        {
                            if (pOdp.EcdOdpoved.Item is AisMediaDataResponseType1)
                            {
                                aisAplikacniStatus = ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.AisAplikacniStatus;

                                if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Fotky != null && ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Fotky.Length > 0)
                                {
                                    if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Aifo != null)
                                    {
                                        if (mapaAifo.Count > 0)
                                        {
                                            aifoOutA = mapaAifo[((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Aifo.Value];
                                        }
                                    }
                                    foreach (FotoType1 pFoto in ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Fotky)
                                    {
                                        lstOut.Add(new MediaDataDto()
                                        {
                                            typMedia = MediaType.FOTOGRAFIE,
                                            datumVydani = pFoto.DatumVydani,
                                            foto = DesifrujMedia(pFoto.Fotka, cert),
                                            aifo = aifoOutA
                                        });
                                    }
                                }

                                if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Podpisy != null && ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Podpisy.Length > 0)
                                {
                                    if (((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Aifo != null)
                                    {
                                        if (mapaAifo.Count > 0)
                                        {
                                            aifoOutA = mapaAifo[((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Aifo.Value];
                                        }
                                    }
                                    foreach (PodpisType1 pPodpis in ((AisMediaDataResponseType1)pOdp.EcdOdpoved.Item).EcdOdpovedV1.Podpisy)
                                    {
                                        lstOut.Add(new MediaDataDto()
                                        {
                                            typMedia = MediaType.PODPIS,
                                            datumVydani = pPodpis.DatumVydani,
                                            podpis = DesifrujMedia(pPodpis.Podpis, cert),
                                            aifo = aifoOutA
                                        });
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            return (lstOut);
        }

        /// <summary>
        /// Checks the search DTO, builds the ISZR request for the chosen source and search type,
        /// loads the certificate, and sends the request through GIszrAgendaMediaDataCtiPodleUdaju.
        /// That client is configured from this object's ISZR and call-log settings. The checks run
        /// in order: certHash, hledaniDto, jmeno, prijmeni, then the fields the search type needs,
        /// so the first missing value decides the error code. All checks run before the certificate
        /// lookup, so a rejected request leaves cert unchanged.
        /// </summary>
        [GTransactionException(34200044, 34200044, typeof(GException))]
        private AgendaMediaDataCtiPodleUdajuResponseType Trans_AgendaMediaDataCtiPodleUdajuIszr(AgendaZdrojMediaDataType1 zdrojDat, AgendaMediaParametryHledaniDto hledaniDto, string certHash)
        {
            if (certHash == null || certHash == "")
            {
                throw new GArgumentNullException(34200078, 34200078);
            }

            if (hledaniDto == null)
            {
                throw new GArgumentNullException(34200077, 34200079);
            }
            // jmeno and prijmeni are required for every search type, because each criteria object
            // below copies both.
            if (hledaniDto.jmeno == null || hledaniDto.jmeno.IsNullOrEmpty)
            {
                throw new GArgumentNullException(34200045, 34200045);
            }

            if (hledaniDto.prijmeni == null || hledaniDto.prijmeni.IsNullOrEmpty)
            {
                throw new GArgumentNullException(34200046, 34200046);
            }

            AgendaMediaDataCtiPodleUdajuResponseType pOdp = new AgendaMediaDataCtiPodleUdajuResponseType();
            AgendaMediaDataCtiPodleUdajuType request = new AgendaMediaDataCtiPodleUdajuType();
            GIszrAgendaMediaDataCtiPodleUdaju pIszrAgendaMediaDataCtiPodleUdaju = new GIszrAgendaMediaDataCtiPodleUdaju();
            pIszrAgendaMediaDataCtiPodleUdaju.SetConfig(m_iszrConfig);
            pIszrAgendaMediaDataCtiPodleUdaju.SetCallLogConfig(m_iszrCallLogConfig);

            GSzrCommon pSzrCommon = new GSzrCommon();
            GString sFlags = "";

            // The requested data list names photo and signature for the chosen source; any other
            // source sends an empty list.
            switch (zdrojDat)
            {
                case AgendaZdrojMediaDataType1.EOP:
                    sFlags = "EopFoto EopPodpis";
                    break;
                case AgendaZdrojMediaDataType1.ECD:
                    sFlags = "EcdFoto EcdPodpis";
                    break;
            }

            // The reply is limited to 10 records, and the Specified flag marks that limit as
            // present in the request.
            request.AutorizaceInfo = new AutorizaceType1()
            {
                SeznamUdaju = sFlags,
                MaximalniPocetZaznamu = 10,
                MaximalniPocetZaznamuSpecified = true
            };

            // Holds the criteria object for the search type. A type without a case leaves it null,
            // and the request is still sent.
            Object pdata = null;
            switch (hledaniDto.typHledani)
            {
                case TypHledaniMedia.JmPrijRc:
                    {
                        if (hledaniDto.rodneCislo == null || hledaniDto.rodneCislo.IsNullOrEmpty)
                        {
                            throw new GArgumentNullException(34200047, 34200047);
                        }
                        // A birth number longer than six characters with no slash gets one
                        // inserted after the sixth character, so "1234567890" becomes
                        // "123456/7890". The result is written back into hledaniDto, so the caller
                        // sees the changed value.
                        if (hledaniDto.rodneCislo.BaseValue.Length > 6 && hledaniDto.rodneCislo.BaseValue.Contains("/") == false)
                        {
                            hledaniDto.rodneCislo = hledaniDto.rodneCislo.BaseValue.Substring(0, 6) + "/" + hledaniDto.rodneCislo.BaseValue.Substring(6);
                        }

                        pdata = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz1JmPrijRC()
                        {
                            Jmeno = hledaniDto.jmeno,
                            Prijmeni = hledaniDto.prijmeni,
                            RodneCislo = hledaniDto.rodneCislo
                        };
                    
                    }
                    break;
                case TypHledaniMedia.JmPrijDatNar:
                    // The birth date is required here; each search type checks its own fields
                    // under its own error code.
                    if (hledaniDto.datumNarozeni == null || hledaniDto.datumNarozeni.IsNull)
                    {
                        throw new GArgumentNullException(34200048, 34200048);
                    }
                    pdata = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz2JmPrijDatNar()
                    {
                        Jmeno = hledaniDto.jmeno,
                        Prijmeni = hledaniDto.prijmeni,
                        DatumNarozeni = hledaniDto.datumNarozeni
                    };
                    break;
                case TypHledaniMedia.JmPrijDatNarMN:

                    // A Czech place of birth wins when its obec is specified. Otherwise a world
                    // place is used if it has text and a non-zero Stat. With neither,
                    // MistoNarozeni is sent with a null Item. The place is chosen before the birth
                    // date is checked.
                    Object pMisto = null;

                    if (hledaniDto.mistoNarozCr != null
                        && hledaniDto.mistoNarozCr.obecSpecified)
                    {
                        pMisto = hledaniDto.mistoNarozCr;
                    }
                    else
                        if (hledaniDto.mistoNarozSvet != null
                        && !(hledaniDto.mistoNarozSvet.MistoSvet.IsNullOrEmpty())
                        && hledaniDto.mistoNarozSvet.Stat != 0)
                    {
                        pMisto = hledaniDto.mistoNarozSvet;
                    }

                    if (hledaniDto.datumNarozeni == null || hledaniDto.datumNarozeni.IsNull)
                    {
                        throw new GArgumentNullException(34200049, 34200049);
                    }


                    pdata = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz3JmPrijDatNarMN()
                    {
                        Jmeno = hledaniDto.jmeno,
                        Prijmeni = hledaniDto.prijmeni,
                        DatumNarozeni = hledaniDto.datumNarozeni,
                        MistoNarozeni = new MistoNarozeniType() { Item = pMisto }
                    };
                    break;
                case TypHledaniMedia.JmPrijDatNarTP:
                    if (hledaniDto.datumNarozeni == null || hledaniDto.datumNarozeni.IsNull)
                    {
                        throw new GArgumentNullException(34200050, 34200050);
                    }
                    // Permanent residence is checked only after the birth date, so a request
                    // missing both reports 34200050.
                    if (hledaniDto.trvalyPobyt == null || hledaniDto.trvalyPobyt.IsNull)
                    {
                        throw new GArgumentNullException(34200051, 34200051);
                    }
                    pdata = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz4JmPrijDatNarTP()
                    {
                        Jmeno = hledaniDto.jmeno,
                        Prijmeni = hledaniDto.prijmeni,
                        DatumNarozeni = hledaniDto.datumNarozeni,
                        TrvalyPobyt = hledaniDto.trvalyPobyt
                    };
                    break;
                case TypHledaniMedia.JmPrijDoklad:
                    // At least one document is required. When both op and cd are set, cd
                    // overwrites op and is the one sent.
                    if (hledaniDto.op == null && hledaniDto.cd == null)
                        throw new GArgumentNullException(34200052, 34200052);

                    Object pDoklad = null;
                    if (hledaniDto.op != null)
                        pDoklad = hledaniDto.op;
                    if (hledaniDto.cd != null)
                        pDoklad = hledaniDto.cd;

                    pdata = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz5JmPrijDoklad()
                    {
                        Jmeno = hledaniDto.jmeno,
                        Prijmeni = hledaniDto.prijmeni,
                        Item = pDoklad
                    };

                    break;
            }

            // The certificate goes into the field rather than a local because the Data step
            // decrypts media with it after this method returns.
            cert = GetCertificateFromStore(certHash);

            // The certificate's raw bytes go into the request's KlicProSifrovani. The media in the
            // reply are later passed to DesifrujMedia with this same certificate.
            byte[] certRawData = cert.GetRawCertData();


            request.Zadost = new AgendaMediaDataCtiPodleUdajuTypeZadost()
            {
                IszrAgendaMediaCtiPodleUdajuData = new IszrAgendaMediaDataCtiPodleUdajuDataType()
                    {
                        AgendaZdroj = zdrojDat,  
                        Dotaz = new IszrAisSeMediaCtiPodleUdajuDataType()
                        {
                            Item = new IszrAisSeMediaCtiPodleUdajuDotazDataType()
                            {
                                KlicProSifrovani = certRawData,
                                KriteriaProFotky = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProFotky(),
                                KriteriaProPodpis = new IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProPodpis(),
                                Item = pdata
                            }
                        }
                    }
                };

            // The criteria objects created in the initializer are fetched back so dates can be set
            // on them. Photo and signature criteria always get the same date range.
            IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProFotky kriteriaF = (request.Zadost.IszrAgendaMediaCtiPodleUdajuData.Dotaz.Item as IszrAisSeMediaCtiPodleUdajuDotazDataType).KriteriaProFotky;
            IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProPodpis kriteriaP = (request.Zadost.IszrAgendaMediaCtiPodleUdajuData.Dotaz.Item as IszrAisSeMediaCtiPodleUdajuDotazDataType).KriteriaProPodpis;
            // Each bound is set only when given, together with its Specified flag; with neither
            // bound, the criteria are sent empty.
            if (hledaniDto.datumOd != null)
            {
                kriteriaF.DatumOd = hledaniDto.datumOd;
                kriteriaF.DatumOdSpecified = true;
            }
            if (hledaniDto.datumDo != null)
            {
                kriteriaF.DatumDo = hledaniDto.datumDo;
                kriteriaF.DatumDoSpecified = true;
            }

            if (hledaniDto.datumOd != null)
            {
                kriteriaP.DatumOd = hledaniDto.datumOd;
                kriteriaP.DatumOdSpecified = true;
            }
            if (hledaniDto.datumDo != null)
            {
                kriteriaP.DatumDo = hledaniDto.datumDo;
                kriteriaP.DatumDoSpecified = true;
            }

            // The response is returned as received; the status step interprets it.
            pOdp = pIszrAgendaMediaDataCtiPodleUdaju.IszrAgendaMediaDataCtiPodleUdaju(request);

            return (pOdp);
        }
    }
}
