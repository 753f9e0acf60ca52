namespace Telvovio.SzrRob.Server {
    using System;
    using System.Collections.Generic;
    using Telvovio.General;
    using Telvovio.General.GeneratedBy;
    using Telvovio.General.ApplicationInterface;
    using Telvovio.General.ApplicationServer;
    using Telvovio.Iszr.Interface;
    using Telvovio.SzrRob.Interface;
    using Telvovio.Iszr.Server;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>Tato část zpracovává interní komunikaci aplikačního serveru/klienta, kódována GALem.
    /// </summary>
    public class GAgendaMediaDataCtiAifo : GMediaCommon, IGAgendaMediaDataCtiAifo, IGMediaCommon, IGSzrCommon, IGAppLogic, IGObject, GALServerGenerator482 {

        private static readonly IGLogger LOG = GLogManager.CurrentClassLogger();
        /// <summary>vyhledané systémové certifikát v úložišti systémových certifikátů</summary>
        private X509Certificate cert;

        /// <summary>Pomocí této metody se sestaví agendový požadavek na media data podle AIFO, 
        /// zavolá se ISZR a vrátí se jeho odpověď.</summary>
        /// <param name="aifo">AIFO, po kterém se pátrá</param>
        /// <param name="zdrojDat">Zdroj dat, ze kterého se mají vzít data</param>
        /// <param name="certHash">Otisk certifikátu v úložišti, jehož veřejný klíč se použije k šifrování médií.</param>
        /// <param name="datumOd">Datum od - filtruje výsledek</param>
        /// <param name="datumDo">Datum do - filtruje výsledek</param>
        /// <returns>Agendové XML AgendaMediaDataCtiAifoResponseType</returns>
        [GTransactionException(34200054, 34200054, typeof(GException))]
        private AgendaMediaDataCtiAifoResponseType Trans_AiscCtiAifo2Iszr(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, GDate datumOd = null, GDate datumDo = null) {
            AgendaMediaDataCtiAifoResponseType agendaResposeIszr = new AgendaMediaDataCtiAifoResponseType();
            AgendaMediaDataCtiAifoType iszrZadost = new AgendaMediaDataCtiAifoType();
            GIszrAgendaMediaDataCtiAifo iszrComm = new GIszrAgendaMediaDataCtiAifo();
            iszrComm.SetConfig(this.m_iszrConfig);
            iszrComm.SetCallLogConfig(this.m_iszrCallLogConfig);

            //metoda CtiAifo
            GString sSeznam_udaju_rozsah = "";
            switch (zdrojDat) {
                case AgendaZdrojMediaDataType.EOP:
                    sSeznam_udaju_rozsah = "EopFoto EopPodpis";
                    break;
                case AgendaZdrojMediaDataType.ECD:
                    sSeznam_udaju_rozsah = "EcdFoto EcdPodpis";
                    break;
                case AgendaZdrojMediaDataType.AISC:
                    sSeznam_udaju_rozsah = "FotoAISC";
                    break;
            }
            LOG.Info("vybraný seznam údajů: {0}", sSeznam_udaju_rozsah);
            iszrZadost.AutorizaceInfo = new AutorizaceType1 {
                SeznamUdaju = sSeznam_udaju_rozsah,
                MaximalniPocetZaznamu = 10,
                MaximalniPocetZaznamuSpecified = true
            };
            AisSeMediaCtiAifoDotazDataTypeKriteriaProFotky kriteraProFotky;
            AisSeMediaCtiAifoDotazDataTypeKriteriaProPodpis kriteraProPodpis;

            iszrZadost.MapaAifo = new MapaAifoType {
                Items = new PrevodAifoType[] {new PrevodAifoType {
                        LokalniAifo = new LokalniAifoType {Value =1},
                        GlobalniAifo = Convert.FromBase64String(aifo)}},
                nacistData = true,
                nacistDataSpecified = true
            };

            //načtení certifikátu Serveru
            cert = GetCertificateFromStore(certHash);
            byte[] publicKey = cert.GetRawCertData();
            LOG.Info("Veřejný klíč načten");
            
            iszrZadost.Zadost =
                new AgendaMediaDataCtiAifoTypeZadost {
                    IszrAgendaMediaDataCtiAifoData =
                    new IszrAgendaMediaDataCtiAifoDataType {
                        AgendaZdroj = zdrojDat,
                        Dotaz = new IszrAgendaMediaDataCtiAifoDataTypeDotaz {
                                Item = new AisSeMediaCtiAifoDotazDataType {
                                KlicProSifrovani = publicKey,
                                KriteriaProFotky = kriteraProFotky = new AisSeMediaCtiAifoDotazDataTypeKriteriaProFotky(),
                                KriteriaProPodpis = kriteraProPodpis = new AisSeMediaCtiAifoDotazDataTypeKriteriaProPodpis()
                                }}
                    }};
            if (datumOd != null) {
                kriteraProFotky.DatumOd = (DateTime)datumOd; kriteraProFotky.DatumOdSpecified = true;
            }
            if (datumDo != null) {
                kriteraProFotky.DatumDo = (DateTime)datumDo; kriteraProFotky.DatumDoSpecified = true;
            }
            if (datumOd != null) {
                kriteraProPodpis.DatumOd = (DateTime)datumOd; kriteraProPodpis.DatumOdSpecified = true;
            }
            if (datumDo != null) {
                kriteraProPodpis.DatumDo = (DateTime)datumDo; kriteraProPodpis.DatumDoSpecified = true;
            }

            agendaResposeIszr = iszrComm.IszrAgendaMediaDataCtiAifo(iszrZadost);
            LOG.Info("Dokončeno volání iszr");

            return agendaResposeIszr;
        }

        /// <summary>[Transaction method] 
        /// Tato metoda zavolá metodu AiscCtiAifo2Iszr a z její odpovědi (agendové XML) 
        /// sestaví chybové informace do m_sErrInfoTxt.
        /// </summary>
        /// <param name="aifo">AIFO, po kterém se pátrá</param>
        /// <param name="zdrojDat">Zdroj dat, ze kterého se mají vzít data</param>
        /// <param name="certHash">Otisk certifikátu v úložišti, RFC vrací fotku a podpis šifrovanou tímto certifikátem.</param>
        /// <param name="datumOd">Datum od - filtruje výsledek</param>
        /// <param name="datumDo">Datum do - filtruje výsledek</param>
        /// <param name="paramAsync">Parametry asynchronního uložení</param>
        /// <returns>odpověď Iszr</returns>
        [GTransactionException(34200053, 34200053, typeof(GException))]
        private AgendaMediaDataCtiAifoResponseType Trans_AgendaMediaDataCtiAifo(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, GDate datumOd = null, GDate datumDo = null, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null) {
            AgendaMediaDataCtiAifoResponseType outResposeIszr = new AgendaMediaDataCtiAifoResponseType();
            Dictionary<ParametryAsyncUlozeni, GString> dictAsync;
            if (paramAsync != null)
                dictAsync = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
            else
                dictAsync = new Dictionary<ParametryAsyncUlozeni, GString>();

            dictAsync[ParametryAsyncUlozeni.MAINGID] = new GString("E197"); //udalost pro sluzbu
            outResposeIszr = AiscCtiAifo2Iszr(aifo, zdrojDat, certHash, datumOd, datumDo);
            LOG.Info("Dokončeno volání iszr mojí metody");

            // Získání chybových informací
            switch (zdrojDat) {
                case AgendaZdrojMediaDataType.EOP:
                    if (outResposeIszr.OdpovedInfo != null) {
                        base.m_sErrInfoTxt = outResposeIszr.OdpovedInfo.Status.VysledekKod.ToString();
                        if (outResposeIszr.OdpovedInfo.Status.VysledekDetail != null) {
                            for (int i = 0; i < outResposeIszr.OdpovedInfo.Status.VysledekDetail.Length; i++) {
                                if (outResposeIszr.OdpovedInfo.Status.VysledekDetail[i] != null) {
                                    base.m_sErrInfoTxt += " " + outResposeIszr.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
                                }
                                if (outResposeIszr.OdpovedInfo.Status.VysledekDetail[i] != null && outResposeIszr.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null) {
                                    base.m_sErrInfoTxt += " " + outResposeIszr.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
                                }
                            }
                        }

                        if (outResposeIszr.EopOdpoved != null && outResposeIszr.EopOdpoved.Item != null) {
                            AisMediaDataResponseType2 aisMediaResponse = outResposeIszr.EopOdpoved.Item as AisMediaDataResponseType2;

                            if (aisMediaResponse != null) {
                                base.m_sErrInfoTxt += " " + aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekAisKod.ToString();
                                if (aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail != null) {

                                    for (int i = 0; i < aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++) {
                                        if (aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null) {
                                            base.m_sErrInfoTxt += " " + aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                        }
                                        if (aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null) {
                                            base.m_sErrInfoTxt += " " + aisMediaResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                        }

                                    }

                                }
                            }
                        }
                    }
                    break;
                case AgendaZdrojMediaDataType.ECD:
                    if (outResposeIszr.OdpovedInfo != null) {
                        base.m_sErrInfoTxt = outResposeIszr.OdpovedInfo.Status.VysledekKod.ToString();
                        if (outResposeIszr.OdpovedInfo.Status.VysledekDetail != null) {
                            for (int i = 0; i < outResposeIszr.OdpovedInfo.Status.VysledekDetail.Length; i++) {
                                if (outResposeIszr.OdpovedInfo.Status.VysledekDetail[i] != null) {
                                    base.m_sErrInfoTxt += " " + outResposeIszr.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod.ToString();
                                }
                                if (outResposeIszr.OdpovedInfo.Status.VysledekDetail[i] != null && outResposeIszr.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null) {
                                    base.m_sErrInfoTxt += " " + outResposeIszr.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis.ToString();
                                }
                            }
                        }

                        if (outResposeIszr.EcdOdpoved != null && outResposeIszr.EcdOdpoved.Item != null) {
                            AisMediaDataResponseType aisMediaResponse = outResposeIszr.EcdOdpoved.Item as AisMediaDataResponseType;

                            if (aisMediaResponse != null) {
                                base.m_sErrInfoTxt += " " + aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekAisKod.ToString();
                                if (aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail != null) {

                                    for (int i = 0; i < aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++) {
                                        if (aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null) {
                                            base.m_sErrInfoTxt += " " + aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod.ToString();
                                        }
                                        if (aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null) {
                                            base.m_sErrInfoTxt += " " + aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis.ToString();
                                        }

                                    }

                                }
                            }
                        }
                    }
                    break;
            }
            LOG.Info("Dokončeno načítání doplňujících informací");

            return outResposeIszr;
        }
    
        /// <summary>[Transaction method]
        /// Tato metoda zavolá metodu AgendaMediaDataCtiAifo, která volá AiscCtiAifo2Iszr 
        /// a doplní informace z AIS_APP_STATUS.
        /// Funkce vrací data pro RFC.
        /// </summary>
        /// <param name="aifo">AIFO, po kterém se pátrá</param>
        /// <param name="zdrojDat">Zdroj dat, ze kterého se mají vzít data</param>
        /// <param name="odpovedInfo">odpověď ISZR</param>
        /// <param name="aisAplikacniStatus">AisAplikacniStatus, pokud odpověď pochází z ECD nebo EOP</param>
        /// <param name="certHash">Otisk certifikátu v úložišti, RFC vrací fotku a podpis šifrovanou tímto certifikátem.</param>
        /// <param name="aiscAplikacniStatus">aiscAplikacniStatus, pokud odpověď pochází z AISC</param>
        /// <param name="datumOd">Datum od - filtruje výsledek</param>
        /// <param name="datumDo">Datum do - filtruje výsledek</param>
        /// <returns>Payload - pole MediaDataDto</returns>
        [GTransactionException(34200055, 34200055, typeof(GException))]
        private List<MediaDataDto> Trans_AgendaMediaDataCtiAifoData(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, out AiscAplikacniStatusType2 aiscAplikacniStatus, GDate datumOd = null, GDate datumDo = null, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null) {
            AgendaMediaDataCtiAifoResponseType outResposeIszr = new AgendaMediaDataCtiAifoResponseType();
            List<MediaDataDto> outputData = new List<MediaDataDto>();

            outResposeIszr = this.AgendaMediaDataCtiAifo(aifo, zdrojDat, certHash, datumOd, datumDo, paramAsync);
            odpovedInfo = outResposeIszr.OdpovedInfo;
            aisAplikacniStatus = null;
            aiscAplikacniStatus = null;
            switch (zdrojDat) {
                case AgendaZdrojMediaDataType.EOP:
                    if (outResposeIszr.EopOdpoved != null && outResposeIszr.EopOdpoved.Item != null) {
                        AisMediaDataResponseType2 aisMediaResponse = outResposeIszr.EopOdpoved.Item as AisMediaDataResponseType2;

                        if (aisMediaResponse != null) {
                            aisAplikacniStatus = aisMediaResponse.EopOdpovedV1.AisAplikacniStatus;
                            if (aisMediaResponse.EopOdpovedV1.Fotky != null && aisMediaResponse.EopOdpovedV1.Fotky.Length > 0) {
                                foreach (FotoType1 fotka in aisMediaResponse.EopOdpovedV1.Fotky) {
                                    LOG.Info("Foreach eop fotky");
                                    outputData.Add(new MediaDataDto {
                                        typMedia = MediaType.FOTOGRAFIE,
                                        datumVydani = fotka.DatumVydani,
                                        foto = DesifrujMedia(fotka.Fotka, cert)
                                    });
                                }
                            }
                            if (aisMediaResponse.EopOdpovedV1.Podpisy != null && aisMediaResponse.EopOdpovedV1.Podpisy.Length > 0) {
                                foreach (PodpisType1 podpis in aisMediaResponse.EopOdpovedV1.Podpisy) {
                                    LOG.Info("Foreach eop podpisy");
                                    outputData.Add(new MediaDataDto {
                                        typMedia = MediaType.PODPIS,
                                        datumVydani = podpis.DatumVydani,                                      
                                        podpis = DesifrujMedia(podpis.Podpis, cert)
                                    });
                                }
                            }
                        }
                    }
                    break;

                case AgendaZdrojMediaDataType.ECD:
                    if (outResposeIszr.EcdOdpoved != null && outResposeIszr.EcdOdpoved.Item != null) {
                        AisMediaDataResponseType aisMediaResponse = outResposeIszr.EcdOdpoved.Item as AisMediaDataResponseType;

                        if (aisMediaResponse != null) {
                            aisAplikacniStatus = aisMediaResponse.EcdOdpovedV1.AisAplikacniStatus;
                            if (aisMediaResponse.EcdOdpovedV1.Fotky != null && aisMediaResponse.EcdOdpovedV1.Fotky.Length > 0) {
                                foreach (FotoType1 fotka in aisMediaResponse.EcdOdpovedV1.Fotky) {
                                    LOG.Info("Foreach ecd fotky");
                                    outputData.Add(new MediaDataDto {
                                        typMedia = MediaType.FOTOGRAFIE,
                                        datumVydani = fotka.DatumVydani,                                        
                                        foto = DesifrujMedia(fotka.Fotka, cert)
                                    });
                                }
                            }
                            if (aisMediaResponse.EcdOdpovedV1.Podpisy != null && aisMediaResponse.EcdOdpovedV1.Podpisy.Length > 0) {
                                foreach (PodpisType1 podpis in aisMediaResponse.EcdOdpovedV1.Podpisy) {
                                    LOG.Info("Foreach ecd podpisy");
                                    outputData.Add(new MediaDataDto {
                                        typMedia = MediaType.PODPIS,
                                        datumVydani = podpis.DatumVydani,                                        
                                        podpis = DesifrujMedia(podpis.Podpis, cert)
                                    });
                                }
                            }
                        }
                    }
                    break;
                case AgendaZdrojMediaDataType.AISC:
                    if (outResposeIszr.AiscOdpoved != null && outResposeIszr.AiscOdpoved.AiscOdpoved != null && outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse != null) {
                        aiscAplikacniStatus = outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.AiscAplikacniStatus;
                        if (outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.Fotky != null && outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.Fotky.Length > 0) {
                            foreach (FotoType fotka in outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.Fotky) {
                                LOG.Info("Foreach aisc fotky");
                                outputData.Add(new MediaDataDto {
                                    typMedia = MediaType.FOTOGRAFIE,
                                    datumVydani = DateTime.Parse(fotka.DatumVydani),                                   
                                    foto = DesifrujMedia(fotka.Fotka, cert)
                                });
                            }
                        }
                        if (outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.Podpisy != null && outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.Podpisy.Length > 0) {
                            foreach (PodpisType podpis in outResposeIszr.AiscOdpoved.AiscOdpoved.AiscMediaCtiAifoDataResponse.Podpisy) {
                                LOG.Info("Foreach aisc podpisy");
                                outputData.Add(new MediaDataDto {
                                    typMedia = MediaType.PODPIS,
                                    datumVydani = DateTime.Parse(podpis.DatumVydani),                                   
                                    podpis = DesifrujMedia(podpis.Podpis, cert)
                                });
                            }
                        }
                    }
                    break;
            }
            LOG.Info("Dokončeno načítání dat");

            return outputData;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200053, 34200053, typeof(GException))]
        AgendaMediaDataCtiAifoResponseType IGAgendaMediaDataCtiAifo.AgendaMediaDataCtiAifo(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, GDate datumOd, GDate datumDo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync) {
            return this.AgendaMediaDataCtiAifo(aifo, zdrojDat, certHash, datumOd, datumDo, paramAsync, true);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200053, 34200053, typeof(GException))]
        public AgendaMediaDataCtiAifoResponseType AgendaMediaDataCtiAifo(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, GDate datumOd = null, GDate datumDo = null, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, bool newTransaction = false) {
            try {
                if (newTransaction) {
                    base.ReinitServerContext();
                }
                return Trans_AgendaMediaDataCtiAifo(aifo, zdrojDat, certHash, datumOd, datumDo, paramAsync);
            } catch (GException) {
                throw;
            } catch (Exception ex) {
                throw new GException(34200053, 34200053, ex);
            } finally {
                if (newTransaction) {
                    CondDbDisconnect();
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200055, 34200055, typeof(GException))]
        List<MediaDataDto> IGAgendaMediaDataCtiAifo.AgendaMediaDataCtiAifoData(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, out AiscAplikacniStatusType2 aiscAplikacniStatus, GDate datumOd, GDate datumDo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync) {
            return this.AgendaMediaDataCtiAifoData(aifo, zdrojDat, certHash, out odpovedInfo, out aisAplikacniStatus, out aiscAplikacniStatus, datumOd, datumDo, paramAsync, true);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200055, 34200055, typeof(GException))]
        public List<MediaDataDto> AgendaMediaDataCtiAifoData(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, out AiscAplikacniStatusType2 aiscAplikacniStatus, GDate datumOd = null, GDate datumDo = null, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, bool newTransaction = false) {
            try {
                if (newTransaction) {
                    base.ReinitServerContext();
                }
                return Trans_AgendaMediaDataCtiAifoData(aifo, zdrojDat, certHash, out odpovedInfo, out aisAplikacniStatus, out aiscAplikacniStatus, datumOd, datumDo, paramAsync);
            } catch (GException) {
                throw;
            } catch (Exception ex) {
                throw new GException(34200055, 34200055, ex);
            } finally {
                if (newTransaction) {
                    CondDbDisconnect();
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "524.30.0.0")]
        [GTransactionException(34200054, 34200054, typeof(GException))]
        public AgendaMediaDataCtiAifoResponseType AiscCtiAifo2Iszr(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, GDate datumOd = null, GDate datumDo = null, bool newTransaction = false) {
            try {
                if (newTransaction) {
                    base.ReinitServerContext();
                }
                return Trans_AiscCtiAifo2Iszr(aifo, zdrojDat, certHash, datumOd, datumDo);
            } catch (GException) {
                throw;
            } catch (Exception ex) {
                throw new GException(34200054, 34200054, ex);
            } finally {
                if (newTransaction) {
                    CondDbDisconnect();
                }
            }
        }
    }
}
