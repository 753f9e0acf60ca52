/*
 * Turns one person record returned by a register query into rows of a GSzrAiseoDataSet, then
 * writes those rows to the database. NaplnDataSetAiseo settles the person's aifo and adds the
 * person row to Szrsieo. It then calls the NaplnData helpers, which add parent persons and two-way
 * links to Szrvieo and addresses to Szrsade, each row stamped with the request settings from
 * m_iszrConfig and the ids and time from the response. The public save methods wrap the matching
 * Trans_Commit_ methods: with newTransaction true they open, commit or roll back their own
 * transaction, otherwise they run inside the caller's. AiseoUlozOsobuVse saves persons first and,
 * for table szrsieo, then links and addresses, where each new mother or father link supersedes
 * older ones.
 */
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using System.ComponentModel.Design;
using System.Data.SqlTypes;
using System;
using Telvovio.General.GeneratedBy;
using Telvovio.General.ApplicationInterface;
using System.Diagnostics;
using System.CodeDom.Compiler;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;


namespace Telvovio.SzrRob.Server
{
		/// <summary>
		/// Adds the IGAiseoCommon methods on top of GSzrCommon; it declares no fields of its own,
		/// so Database, ServerContext, m_iszrConfig and the transaction calls all come from the
		/// base class.
		/// </summary>
		public class GAiseoCommon : Telvovio.SzrRob.Server.GSzrCommon, Telvovio.SzrRob.Interface.IGAiseoCommon, GALServerGenerator482
	{
        /// <summary>
        /// Builds a new dataset for one person without touching the database: it settles the aifo,
        /// adds one Szrsieo row, then calls the helpers for parents and for each place group that
        /// is present. The result is what AiseoUlozOsobuVse expects. Any failure, including a
        /// GException raised by a helper, is rethrown as a new GException with this method's codes
        /// and the original as inner exception, so a caller sees one code for the whole build.
        /// </summary>
        protected GSzrAiseoDataSet NaplnDataSetAiseo(MapaAifoType mapaAifo, LokalniAifoType lokalniAifo, OsobaEOType osobaIseo, OdpovedInfoType odpovedInfo)
        {
            // Returned to the caller; the helpers receive it by ref but only add rows to it and
            // never replace it.
            GSzrAiseoDataSet szrAiseoDataSet = new GSzrAiseoDataSet();
            // Used only to read the stored relation list, and only when parents are present.
            GAiseoBase aiseoBase = new GAiseoBase();
            // Replaced by the stored relation list only when Rodice is present; otherwise it stays
            // empty and is never read.
            GSzrAiseoSezDataSet vazbyAiseoDataSet = new GSzrAiseoSezDataSet();
            // Every optional value starts as Null, so a missing date or an absent sub-group leaves
            // its column null in the row, and the save step then leaves that column out of the
            // statement.
            GDate gDatumNar = GDate.Null;
            GDate gDatumUmr = GDate.Null;
            GDate gStavOsobyDo = GDate.Null;
            GString gTPCROd = GString.Null;
            GString gTPCRDo = GString.Null;
            GString gOsZpusKod = GString.Null;
            GString gOsZpusTxt = GString.Null;
            GString gOsZpusPrOmez = GString.Null;
            GString gOsZpusPrZbav = GString.Null;
            GString gZZNazev = GString.Null;
            GString gZZRC = GString.Null;
            GString gZZAdresa1 = GString.Null;
            GString gZZAdresa2 = GString.Null;
            GString gZZAdresa3 = GString.Null;
            // Unlike the three dates above, which become GDate values, the Datumy group is carried
            // through as strings.
            GString gManzDNPMNepl = GString.Null;
            GString gManzDNPMNeex = GString.Null;
            GString gManzDNPMRozv = GString.Null;
            GString gManzZanikUmr = GString.Null;
            GString gPartDNPMNepl = GString.Null;
            GString gPartDNPMNeex = GString.Null;
            GString gPartdDNPMZrus = GString.Null;
            GString gPartZanikUmr = GString.Null;
            GString gUmrDatNPM = GString.Null;
            GString gDatumUZP = GString.Null;

            try
            {
                // Holds the aifo written to every row of this person and its links and addresses;
                // it is replaced below from the map or by a new Guid.
                GString gAifo = new GString(24);
                // 0 means the aifo came from the map; it is set to 1 below when the aifo is
                // produced locally.
                GInt16 gNahrAifo = new GInt16(0);
                // Linear search of the map for the entry whose local aifo equals the person's; the
                // first match wins and the loop stops. With no map at all the person always gets a
                // locally produced aifo.
                if (mapaAifo != null)
                    for (int itemPos = 0; itemPos < mapaAifo.Items.Length; itemPos++) {
                        // lokalniAifo.Value is read on each pass, so a map with items needs a
                        // non-null lokalniAifo.
                        if (lokalniAifo.Value == mapaAifo.Items[itemPos].LokalniAifo.Value) {
                            // The global aifo arrives as bytes and is kept as its Base64 text, the
                            // form every aifo key in this file takes.
                            gAifo = Convert.ToBase64String(mapaAifo.Items[itemPos].GlobalniAifo);
                            break;
                        }
                    }
                // No map entry matched: a random Guid's 16 bytes are Base64-encoded. Worked count:
                // 16 bytes are 5 full 3-byte groups plus 1 byte, so 6 groups of 4 characters, 24
                // characters ending in two padding signs. The nahradni_aifo flag marks this case.
                if (gAifo.IsNullOrEmpty) {
                    gAifo = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                    gNahrAifo = (GInt16)1;
                }

                // The Specified flags say whether each optional date was present; only then is it
                // converted, otherwise the GDate stays Null.
                if (osobaIseo.DatumNarozeniSpecified)
                    gDatumNar = new GDate(osobaIseo.DatumNarozeni);

                if (osobaIseo.DatumUmrtiSpecified)
                    gDatumUmr = new GDate(osobaIseo.DatumUmrti);

                if (osobaIseo.StavOsobyDoSpecified)
                    gStavOsobyDo = new GDate(osobaIseo.StavOsobyDo);

                // Each sub-group of the response is optional; when one is absent its locals keep
                // their Null start values.
                if (osobaIseo.AdresaDatumy != null) {
                    gTPCROd = (GString)osobaIseo.AdresaDatumy.TPCROd;
                    gTPCRDo = (GString)osobaIseo.AdresaDatumy.TPCRDo;
                }
                if (osobaIseo.Zpusobilost != null) {
                    gOsZpusKod = (GString)osobaIseo.Zpusobilost.OsZpusKod;
                    gOsZpusTxt = (GString)osobaIseo.Zpusobilost.OsZpusTxt;
                    gOsZpusPrOmez = (GString)osobaIseo.Zpusobilost.OsZpusPrOmez;
                    gOsZpusPrZbav = (GString)osobaIseo.Zpusobilost.OsZpusPrZbav;
                }
                if (osobaIseo.Opatrovnik != null) {
                    gZZNazev = (GString)osobaIseo.Opatrovnik.ZZNazev;
                    gZZRC = (GString)osobaIseo.Opatrovnik.ZZRC;
                    gZZAdresa1 = (GString)osobaIseo.Opatrovnik.ZZAdresa1;
                    gZZAdresa2 = (GString)osobaIseo.Opatrovnik.ZZAdresa2;
                    gZZAdresa3 = (GString)osobaIseo.Opatrovnik.ZZAdresa3;
                }
                if (osobaIseo.Datumy != null) {
                    gManzDNPMNepl = (GString)osobaIseo.Datumy.ManzDNPMNepl;
                    gManzDNPMNeex = (GString)osobaIseo.Datumy.ManzDNPMNeex;
                    gManzDNPMRozv = (GString)osobaIseo.Datumy.ManzDNPMRozv;
                    gManzZanikUmr = (GString)osobaIseo.Datumy.ManzZanikUmr;
                    gPartDNPMNepl = (GString)osobaIseo.Datumy.PartDNPMNepl;
                    gPartDNPMNeex = (GString)osobaIseo.Datumy.PartDNPMNeex;
                    gPartdDNPMZrus = (GString)osobaIseo.Datumy.PartdDNPMZrus;
                    gPartZanikUmr = (GString)osobaIseo.Datumy.PartZanikUmr;
                    gUmrDatNPM = (GString)osobaIseo.Datumy.UmrDatNPM;
                    gDatumUZP = (GString)osobaIseo.Datumy.DatumUZP;
                }

                // One Szrsieo row per person: the person's own fields, the sub-group values
                // gathered above, the request settings from m_iszrConfig and the response ids and
                // time from odpovedInfo. The arguments are positional, so they must follow the
                // dataset's column order, named in the trailing comments.
                szrAiseoDataSet.Szrsieo.AddSzrsieoRow(
                    gAifo //aifo
                    , gNahrAifo //nahradni_aifo
                    , (GString)osobaIseo.RodneCislo //rc
                    , (GString)osobaIseo.Jmeno //jmeno
                    , (GString)osobaIseo.Prijmeni //prijmeni
                    , (GDateTime)gDatumNar //datum_narozeni
                    , (GDateTime)gDatumUmr //datum_umrti
                    , (GString)osobaIseo.Pohlavi //pohlavi
                    , (GString)osobaIseo.RodnePrijmeni //rodne_prijm
                    , (GString)osobaIseo.RodStavKod //rod_stav_kod
                    , (GString)osobaIseo.RodStavTxt //rod_stav_txt
                    , (GString)osobaIseo.RodStavPl //rod_stav_pl
                    , (GString)osobaIseo.StavDatKod //stav_dat_kod
                    , (GString)osobaIseo.StavDatTxt //stav_dat_txt
                    , (GString)osobaIseo.StObcanTxt //st_obcan_txt
                    , (GString)osobaIseo.TypPobytuKod //typ_pobyt_kod
                    , (GString)osobaIseo.TypPobytuTxt //typ_pobyt_txt
                    , (GString)osobaIseo.StObcanKodCSU //st_obcan_csu
                    , (GString)osobaIseo.ProhlUmr //prohl_umr
                    , (GString)osobaIseo.UmrInterval //umr_interval
                    , (GDateTime)gStavOsobyDo //stav_osoby_do
                    , (GString)osobaIseo.UmrPlatnost //umr_platnost
                    , (GString)osobaIseo.UmrDatNPM //umr_dat_npm
                    , (GString)osobaIseo.UmrCJ //umr_cj
                    , gTPCROd //tpcrod
                    , gTPCRDo //tpcrdo
                    , gOsZpusKod //os_zpus_kod
                    , gOsZpusTxt //os_zpus_txt
                    , gOsZpusPrOmez //os_zpus_promez
                    , gOsZpusPrZbav //os_zpus_przbav
                    , gZZNazev //zz_nazev
                    , gZZRC //zz_rc
                    , gZZAdresa1 //zz_adresa1
                    , gZZAdresa2 //zz_adresa2
                    , gZZAdresa3 //zz_adresa3
                    , gManzDNPMNepl //manzdnpmnepl
                    , gManzDNPMNeex //manzdnpmneex
                    , gManzDNPMRozv //manzdnpmrozv
                    , gManzZanikUmr //manzzanikumr
                    , gPartDNPMNepl //partdnpmnepl
                    , gPartDNPMNeex //partdnpmneex
                    , gPartdDNPMZrus //partdnpmzrus
                    , gPartZanikUmr //partzanikumr
                    , gUmrDatNPM //umrdatnpm
                    , gDatumUZP //datum_uzp
                    , (GString)osobaIseo.OsvojeniPR //osvojeni_pr
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole //agendova_role
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel //uzivatel
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel //duvod_ucel
                    , (GString)odpovedInfo.AgendaZadostId //agenda_zadost_id
                    , (GString)odpovedInfo.IszrZadostId //iszr_zadost_id
                    , (GString)odpovedInfo.RegOdpovedId //reg_zadost_id
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );

                // Parents are handled only when the Rodice group exists. The stored relation list
                // for this aifo is loaded first, so that NaplnDataRodice can reuse an aifo already
                // linked to the person when the map has no entry for a parent.
                if (osobaIseo.Rodice != null) {
                    vazbyAiseoDataSet = aiseoBase.AiseoVazbyAifo(gAifo, false);
                    NaplnDataRodice(gAifo, mapaAifo, osobaIseo.Rodice, odpovedInfo, ref szrAiseoDataSet, ref vazbyAiseoDataSet);
                }
                // The current address is stored as type 10 under the person's aifo.
                if (osobaIseo.AdresaPob != null)
                    NaplnDataAdresaPob(gAifo, osobaIseo.AdresaPob, odpovedInfo, ref szrAiseoDataSet);
                // Original addresses are skipped both for null and for an empty array.
                if (osobaIseo.AdresaPuv != null && osobaIseo.AdresaPuv.Length > 0)
                    NaplnDataAdresaPuv(gAifo, osobaIseo.AdresaPuv, odpovedInfo, ref szrAiseoDataSet);
                // Birth and death places become address rows of type 20 and 30, each with
                // por_cislo 0.
                if (osobaIseo.MistoNarozeni != null)
                    NaplnDataMistoNar(gAifo, osobaIseo.MistoNarozeni, odpovedInfo, ref szrAiseoDataSet);
                if (osobaIseo.MistoUmrti != null)
                    NaplnDataMistoUmr(gAifo, osobaIseo.MistoUmrti, odpovedInfo, ref szrAiseoDataSet);

                // The dataset now holds the person row, then the parents' rows and links, then the
                // addresses; saving is left to the caller.
                return szrAiseoDataSet;
            }
            catch (Exception vEx)
            {
                throw new GException(25600096 /*<errCode>25600096</errCode>*/, 25600043 /*<unit>25600043</unit>*/, vEx);
            }
        }
        /// <summary>
        /// Adds rows for the mother and then for the father: a link pair, a reduced person row and
        /// that parent's address. The two blocks differ only in the source object and the link
        /// type, 10 for Matka and 20 for Otec, so a change to one block needs the same change in
        /// the other. szrAiseoSeznamDataSet is only read, as the fallback source of a parent's
        /// aifo.
        /// </summary>
        protected void NaplnDataRodice(GString aifo, MapaAifoType mapaAifo, RodiceEOType rodice, OdpovedInfoType odpovedInfo
            , ref GSzrAiseoDataSet szrAiseoDataSet, ref GSzrAiseoSezDataSet szrAiseoSeznamDataSet)
        {
            // gTypVaifo is set per parent before use. gNahVaifoZpet, 30, is the type of every link
            // pointing from a parent back to the person.
            GInt16 gTypVaifo = (GInt16)0;
            GInt16 gNahVaifoZpet = (GInt16)30;
            if (rodice.Matka != null) {
                gTypVaifo = (GInt16)10;
                // Parent aifo and its flag are local to this block, so the father's block starts
                // fresh.
                GString gAifoVaifo = new GString(24);
                GInt16 gNahrAifo = new GInt16(0);
                GDate gtDatumNarozeni = GDate.Null;
                // The map is searched only if the parent has a local aifo; as for the person, the
                // first match wins.
                if (mapaAifo != null && rodice.Matka.Aifo != null) {
                    for (int itemPos = 0; itemPos < mapaAifo.Items.Length; itemPos++) {
                        if (rodice.Matka.Aifo.Value == mapaAifo.Items[itemPos].LokalniAifo.Value) {
                            gAifoVaifo = Convert.ToBase64String(mapaAifo.Items[itemPos].GlobalniAifo);
                            break;
                        }
                    }
                }
                // Without a map match, the stored relation list is scanned for rows with this
                // parent's link type. The loop has no break, so when several rows match, the last
                // one's aifo and nahradni_aifo flag are taken. Only if that also yields nothing is
                // a new Guid aifo made, flagged 1. Example: no map, and a list holding one type 10
                // row and one type 20 row: the mother takes the type 10 row's aifo and flag.
                if (gAifoVaifo.IsNullOrEmpty) {
                    if (szrAiseoSeznamDataSet.Szrvieo.Rows.Count > 0) {
                        foreach (GSzrAiseoSezDataSet.SzrvieoRow szrvieoRow in szrAiseoSeznamDataSet.Szrvieo.Rows) {
                            if (szrvieoRow.typ_vaifo == gTypVaifo) {
                                gAifoVaifo = szrvieoRow.aifo;
                                gNahrAifo = szrvieoRow.nahradni_aifo;
                            }
                        }
                    }
                    if (gAifoVaifo.IsNullOrEmpty) {
                        gAifoVaifo = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                        gNahrAifo = (GInt16)1;
                    }
                }

                // Only the parent's birth date is read; the parent row's death date is always
                // Null.
                if (rodice.Matka.DatumNarozeniSpecified)
                    gtDatumNarozeni = new GDate(rodice.Matka.DatumNarozeni);

                // Link from the person to the mother, carrying the mother's type, 10.
                szrAiseoDataSet.Szrvieo.AddSzrvieoRow(
                    aifo //aifo
                    , gAifoVaifo //aifo_vzb
                    , gTypVaifo //typ_vaifo
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );
                // Reverse link from the mother to the person, always type 30, so each relation is
                // stored in both directions.
                szrAiseoDataSet.Szrvieo.AddSzrvieoRow(
                    gAifoVaifo //aifo
                    , aifo //aifo_vzb
                    , gNahVaifoZpet //typ_vaifo
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );

                // Reduced person row for the mother: only rc, names, rodne_prijm and birth date
                // come from the response. Every other personal column is Null, and the save step
                // skips null or empty columns, so these add nothing to the statement. The request
                // and response metadata match the person's row.
                szrAiseoDataSet.Szrsieo.AddSzrsieoRow(
                    gAifoVaifo //aifo
                    , gNahrAifo //nahradni_aifo
                    , (GString)rodice.Matka.RodneCislo //rc
                    , (GString)rodice.Matka.Jmeno //jmeno
                    , (GString)rodice.Matka.Prijmeni //prijmeni
                    , (GDateTime)gtDatumNarozeni //datum_narozeni
                    , (GDateTime)GDate.Null //datum_umrti
                    , GString.Null //pohlavi
                    , (GString)rodice.Matka.RodnePrijmeni //rodne_prijm
                    , GString.Null //rod_stav_kod
                    , GString.Null //rod_stav_txt
                    , GString.Null //rod_stav_pl
                    , GString.Null //stav_dat_kod
                    , GString.Null //stav_dat_txt
                    , GString.Null //st_obcan_txt
                    , GString.Null //typ_pobyt_kod
                    , GString.Null //typ_pobyt_txt
                    , GString.Null //st_obcan_csu
                    , GString.Null //prohl_umr
                    , GString.Null //umr_interval
                    , (GDateTime)GDate.Null //stav_osoby_do
                    , GString.Null //umr_platnost
                    , GString.Null //umr_dat_npm
                    , GString.Null //umr_cj
                    , GString.Null //tpcrod
                    , GString.Null //tpcrdo
                    , GString.Null //os_zpus_kod
                    , GString.Null //os_zpus_txt
                    , GString.Null //os_zpus_promez
                    , GString.Null //os_zpus_przbav
                    , GString.Null //zz_nazev
                    , GString.Null //zz_rc
                    , GString.Null //zz_adresa1
                    , GString.Null //zz_adresa2
                    , GString.Null //zz_adresa3
                    , GString.Null //manzdnpmnepl
                    , GString.Null //manzdnpmneex
                    , GString.Null //manzdnpmrozv
                    , GString.Null //manzzanikumr
                    , GString.Null //partdnpmnepl
                    , GString.Null //partdnpmneex
                    , GString.Null //partdnpmzrus
                    , GString.Null //partzanikumr
                    , GString.Null //umrdatnpm
                    , GString.Null //datum_uzp
                    , GString.Null //osvojeni_pr
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole //agendova_role
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel //uzivatel
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel //duvod_ucel
                    , (GString)odpovedInfo.AgendaZadostId //agenda_zadost_id
                    , (GString)odpovedInfo.IszrZadostId //iszr_zadost_id
                    , (GString)odpovedInfo.RegOdpovedId //reg_zadost_id
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );

                // The mother's address becomes a type 10 row keyed by her own aifo, not by the
                // person's.
                if (rodice.Matka.Adresa != null)
                    NaplnDataAdresaPob(gAifoVaifo, rodice.Matka.Adresa, odpovedInfo, ref szrAiseoDataSet);
            }
            // Same steps as for the mother, with link type 20; when only one parent is present,
            // only that parent's rows are added.
            if (rodice.Otec != null) {
                gTypVaifo = (GInt16)20;
                GString gAifoVaifo = new GString(24);
                GInt16 gNahrAifo = new GInt16(0);
                GDate gtDatumNarozeni = GDate.Null;
                if (mapaAifo != null && rodice.Otec.Aifo != null) {
                    for (int itemPos = 0; itemPos < mapaAifo.Items.Length; itemPos++) {
                        if (rodice.Otec.Aifo.Value == mapaAifo.Items[itemPos].LokalniAifo.Value) {
                            gAifoVaifo = Convert.ToBase64String(mapaAifo.Items[itemPos].GlobalniAifo);
                            break;
                        }
                    }
                }
                // Fallback order as for the mother: map first, then the last type 20 row in the
                // stored list, then a new Guid.
                if (gAifoVaifo.IsNullOrEmpty) {
                    if (szrAiseoSeznamDataSet.Szrvieo.Rows.Count > 0) {
                        foreach (GSzrAiseoSezDataSet.SzrvieoRow szrvieoRow in szrAiseoSeznamDataSet.Szrvieo.Rows) {
                            if (szrvieoRow.typ_vaifo == gTypVaifo) {
                                gAifoVaifo = szrvieoRow.aifo;
                                gNahrAifo = szrvieoRow.nahradni_aifo;
                            }
                        }
                    }
                    if (gAifoVaifo.IsNullOrEmpty) {
                        gAifoVaifo = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                        gNahrAifo = (GInt16)1;
                    }
                }

                // As for the mother, only the birth date is taken.
                if (rodice.Otec.DatumNarozeniSpecified)
                    gtDatumNarozeni = new GDate(rodice.Otec.DatumNarozeni);

                // Link from the person to the father with type 20.
                szrAiseoDataSet.Szrvieo.AddSzrvieoRow(
                    aifo //aifo
                    , gAifoVaifo //aifo_vzb
                    , gTypVaifo //typ_vaifo
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );
                // Reverse link from the father to the person, type 30.
                szrAiseoDataSet.Szrvieo.AddSzrvieoRow(
                    gAifoVaifo //aifo
                    , aifo //aifo_vzb
                    , gNahVaifoZpet //typ_vaifo
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );

                // Reduced row for the father, filled exactly as the mother's.
                szrAiseoDataSet.Szrsieo.AddSzrsieoRow(
                    gAifoVaifo //aifo
                    , gNahrAifo //nahradni_aifo
                    , (GString)rodice.Otec.RodneCislo //rc
                    , (GString)rodice.Otec.Jmeno //jmeno
                    , (GString)rodice.Otec.Prijmeni //prijmeni
                    , (GDateTime)gtDatumNarozeni //datum_narozeni
                    , (GDateTime)GDate.Null //datum_umrti
                    , GString.Null //pohlavi
                    , (GString)rodice.Otec.RodnePrijmeni //rodne_prijm
                    , GString.Null //rod_stav_kod
                    , GString.Null //rod_stav_txt
                    , GString.Null //rod_stav_pl
                    , GString.Null //stav_dat_kod
                    , GString.Null //stav_dat_txt
                    , GString.Null //st_obcan_txt
                    , GString.Null //typ_pobyt_kod
                    , GString.Null //typ_pobyt_txt
                    , GString.Null //st_obcan_csu
                    , GString.Null //prohl_umr
                    , GString.Null //umr_interval
                    , (GDateTime)GDate.Null //stav_osoby_do
                    , GString.Null //umr_platnost
                    , GString.Null //umr_dat_npm
                    , GString.Null //umr_cj
                    , GString.Null //tpcrod
                    , GString.Null //tpcrdo
                    , GString.Null //os_zpus_kod
                    , GString.Null //os_zpus_txt
                    , GString.Null //os_zpus_promez
                    , GString.Null //os_zpus_przbav
                    , GString.Null //zz_nazev
                    , GString.Null //zz_rc
                    , GString.Null //zz_adresa1
                    , GString.Null //zz_adresa2
                    , GString.Null //zz_adresa3
                    , GString.Null //manzdnpmnepl
                    , GString.Null //manzdnpmneex
                    , GString.Null //manzdnpmrozv
                    , GString.Null //manzzanikumr
                    , GString.Null //partdnpmnepl
                    , GString.Null //partdnpmneex
                    , GString.Null //partdnpmzrus
                    , GString.Null //partzanikumr
                    , GString.Null //umrdatnpm
                    , GString.Null //datum_uzp
                    , GString.Null //osvojeni_pr
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                    , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole //agendova_role
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel //uzivatel
                    , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel //duvod_ucel
                    , (GString)odpovedInfo.AgendaZadostId //agenda_zadost_id
                    , (GString)odpovedInfo.IszrZadostId //iszr_zadost_id
                    , (GString)odpovedInfo.RegOdpovedId //reg_zadost_id
                    , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                );

                // The father's address is stored as type 10 under the father's aifo.
                if (rodice.Otec.Adresa != null)
                    NaplnDataAdresaPob(gAifoVaifo, rodice.Otec.Adresa, odpovedInfo, ref szrAiseoDataSet);
            }
        }
        /// <summary>
        /// Adds one Szrsade row of type 10 for the given aifo, copying every address field; the
        /// three state columns stay Null for this type. It is called for the person and for each
        /// parent's address, each time with that person's own aifo.
        /// </summary>
        protected void NaplnDataAdresaPob(GString aifo, AdresaEOType adresa, OdpovedInfoType odpovedInfo, ref GSzrAiseoDataSet szrAiseoDataSet)
        {
            // The type also picks the label through VratTypAdeTxt, which keeps typ_ade and
            // typ_ade_txt consistent.
            GInt16 gTypAde = new GInt16(10);
            szrAiseoDataSet.Szrsade.AddSzrsadeRow(
                aifo //aifo
                , gTypAde //typ_ade
                , VratTypAdeTxt(gTypAde) //typ_ade_txt
                , new GInt16(0) // Opakuje se v jednom na osobu
                , (GString)adresa.CisDomu //cislo_domu
                , (GString)adresa.CisDomuDruh //cislo_domu_dr
                , (GString)adresa.CisO //cislo_o
                , (GString)adresa.CisOZnak //cislo_oznak
                , (GString)adresa.PSC //psc
                , (GString)adresa.AdrStatutKod //adr_statut_kod
                , (GString)adresa.AdrStatutTxt //adr_statut_txt
                , (GString)adresa.UliceKod //ulice_kod
                , (GString)adresa.UliceTxt //ulice_txt
                , (GString)adresa.CObecKod //c_obec_kod
                , (GString)adresa.CObecTxt //c_obec_txt
                , (GString)adresa.MCObecKod //mc_obec_kod
                , (GString)adresa.MCObecTxt //mc_obec_txt
                , (GString)adresa.ObecKod //obec_kod
                , (GString)adresa.ObecTxt //obec_txt
                , (GString)adresa.OkresKod //okres_kod
                , (GString)adresa.OkresTxt //okres_txt
                , (GString)adresa.SpObecKod //sp_obec_kod
                , (GString)adresa.SpObecTxt //sp_obec_txt
                , (GString)adresa.TypPobytuKod //typ_pobytu_kod
                , (GString)adresa.TypPobytuTxt //typ_pobytu_txt
                , (GString)adresa.TypPobytuOd //typ_pobytu_od
                , (GString)adresa.CObecKodCSU //c_obec_csu
                , (GString)adresa.MCObecKodCSU //mc_obec_csu
                , (GString)adresa.ObecKodCSU //obec_csu
                , (GString)adresa.OkresKodCSU //okres_csu
                , (GString)adresa.SpObecKodCSU //sp_obec_csu
                , GString.Null //stat_kod
                , GString.Null //stat_txt
                , GString.Null //stat_csu
                , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
            );
        }
        /// <summary>
        /// Adds the original addresses with type 40, numbered 0, 1, … in por_cislo in the order of
        /// the response. The save step keys on aifo, type and por_cislo, so each original address
        /// keeps its own stored row.
        /// </summary>
        protected void NaplnDataAdresaPuv(GString aifo, AdresaEOType[] puvodniAdresy, OdpovedInfoType odpovedInfo, ref GSzrAiseoDataSet szrAiseoDataSet)
        {
            // Post-increment: the first address gets 0, the second 1 and so on. Being a short, it
            // would wrap past 32767 in the default unchecked context.
            short porCislo = 0;
            // NaplnDataSetAiseo already checks this; the guard also lets a direct caller pass null
            // or an empty array and get no rows.
            if (puvodniAdresy != null && puvodniAdresy.Length > 0)
                foreach (AdresaEOType adresa in puvodniAdresy) {
                    GInt16 gTypAde = new GInt16(40);
                    szrAiseoDataSet.Szrsade.AddSzrsadeRow(
                        aifo //aifo
                        , gTypAde //typ_ade
                        , VratTypAdeTxt(gTypAde) //typ_ade_txt
                        , new GInt16(porCislo++) //por_cislo
                        , (GString)adresa.CisDomu //cislo_domu
                        , (GString)adresa.CisDomuDruh //cislo_domu_dr
                        , (GString)adresa.CisO //cislo_o
                        , (GString)adresa.CisOZnak //cislo_oznak
                        , (GString)adresa.PSC //psc
                        , (GString)adresa.AdrStatutKod //adr_statut_kod
                        , (GString)adresa.AdrStatutTxt //adr_statut_txt
                        , (GString)adresa.UliceKod //ulice_kod
                        , (GString)adresa.UliceTxt //ulice_txt
                        , (GString)adresa.CObecKod //c_obec_kod
                        , (GString)adresa.CObecTxt //c_obec_txt
                        , (GString)adresa.MCObecKod //mc_obec_kod
                        , (GString)adresa.MCObecTxt //mc_obec_txt
                        , (GString)adresa.ObecKod //obec_kod
                        , (GString)adresa.ObecTxt //obec_txt
                        , (GString)adresa.OkresKod //okres_kod
                        , (GString)adresa.OkresTxt //okres_txt
                        , (GString)adresa.SpObecKod //sp_obec_kod
                        , (GString)adresa.SpObecTxt //sp_obec_txt
                        , (GString)adresa.TypPobytuKod //typ_pobytu_kod
                        , (GString)adresa.TypPobytuTxt //typ_pobytu_txt
                        , (GString)adresa.TypPobytuOd //typ_pobytu_od
                        , (GString)adresa.CObecKodCSU //c_obec_csu
                        , (GString)adresa.MCObecKodCSU //mc_obec_csu
                        , (GString)adresa.ObecKodCSU //obec_csu
                        , (GString)adresa.OkresKodCSU //okres_csu
                        , (GString)adresa.SpObecKodCSU //sp_obec_csu
                        , GString.Null //stat_kod
                        , GString.Null //stat_txt
                        , GString.Null //stat_csu
                        , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                        , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                        , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                        , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
                    );
                }
        }
        /// <summary>
        /// Adds the birthplace as a type 20 Szrsade row. Only municipality, district and state come
        /// from the MN fields, with their CSU codes; street, house number, postcode and residence
        /// columns stay Null.
        /// </summary>
        protected void NaplnDataMistoNar(GString aifo, MistoNarEOType adresa, OdpovedInfoType odpovedInfo, ref GSzrAiseoDataSet szrAiseoDataSet)
        {
            GInt16 gTypAde = new GInt16(20);
            // This row carries the stat_ columns, which a type 10 address never fills.
            szrAiseoDataSet.Szrsade.AddSzrsadeRow(
                aifo //aifo
                , gTypAde //typ_ade
                , VratTypAdeTxt(gTypAde) //typ_ade_txt
                , new GInt16(0) // Opakuje se v jednom na osobu
                , GString.Null //cislo_domu
                , GString.Null //cislo_domu_dr
                , GString.Null //cislo_o
                , GString.Null //cislo_oznak
                , GString.Null //psc
                , GString.Null //adr_statut_kod
                , GString.Null //adr_statut_txt
                , GString.Null //ulice_kod
                , GString.Null //ulice_txt
                , GString.Null //c_obec_kod
                , GString.Null //c_obec_txt
                , GString.Null //mc_obec_kod
                , GString.Null //mc_obec_txt
                , (GString)adresa.MNObecKod //obec_kod
                , (GString)adresa.MNObecTxt //obec_txt
                , (GString)adresa.MNOkresKod //okres_kod
                , (GString)adresa.MNOkresTxt //okres_txt
                , GString.Null //sp_obec_kod
                , GString.Null //sp_obec_txt
                , GString.Null //typ_pobytu_kod
                , GString.Null //typ_pobytu_txt
                , GString.Null //typ_pobytu_od
                , GString.Null //c_obec_csu
                , GString.Null //mc_obec_csu
                , (GString)adresa.MNObecKodCSU //obec_csu
                , (GString)adresa.MNOkresKodCSU //okres_csu
                , GString.Null //sp_obec_csu
                , (GString)adresa.MNStatKod //stat_kod
                , (GString)adresa.MNStatTxt //stat_txt
                , (GString)adresa.MNStatKodCSU //stat_csu
                , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
             );
        }
        /// <summary>
        /// Adds the place of death as a type 30 Szrsade row, filled like the birthplace but from
        /// the MU fields.
        /// </summary>
        protected void NaplnDataMistoUmr(GString aifo, MistoUmrEOType adresa, OdpovedInfoType odpovedInfo, ref GSzrAiseoDataSet szrAiseoDataSet)
        {
            GInt16 gTypAde = new GInt16(30);
            szrAiseoDataSet.Szrsade.AddSzrsadeRow(
                aifo //aifo
                , gTypAde //typ_ade
                , VratTypAdeTxt(gTypAde) //typ_ade_txt
                , new GInt16(0) // Opakuje se v jednom na osobu
                , GString.Null //cislo_domu
                , GString.Null //cislo_domu_dr
                , GString.Null //cislo_o
                , GString.Null //cislo_oznak
                , GString.Null //psc
                , GString.Null //adr_statut_kod
                , GString.Null //adr_statut_txt
                , GString.Null //ulice_kod
                , GString.Null //ulice_txt
                , GString.Null //c_obec_kod
                , GString.Null //c_obec_txt
                , GString.Null //mc_obec_kod
                , GString.Null //mc_obec_txt
                , (GString)adresa.MUObecKod //obec_kod
                , (GString)adresa.MUObecTxt //obec_txt
                , (GString)adresa.MUOkresKod //okres_kod
                , (GString)adresa.MUOkresTxt //okres_txt
                , GString.Null //sp_obec_kod
                , GString.Null //sp_obec_txt
                , GString.Null //typ_pobytu_kod
                , GString.Null //typ_pobytu_txt
                , GString.Null //typ_pobytu_od
                , GString.Null //c_obec_csu
                , GString.Null //mc_obec_csu
                , (GString)adresa.MUObecKodCSU //obec_csu
                , (GString)adresa.MUOkresKodCSU //okres_csu
                , GString.Null //sp_obec_csu
                , (GString)adresa.MUStatKod //stat_kod
                , (GString)adresa.MUStatTxt //stat_txt
                , (GString)adresa.MUStatKodCSU //stat_csu
                , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Ovm //ovm
                , (GInt32)m_iszrConfig.ISZR_ZadostInfoIszr.Ais //ais
                , (GString)m_iszrConfig.ISZR_ZadostInfoIszr.Agenda //agenda
                , (GDateTime)odpovedInfo.CasOdpovedi //cas_odpovedi
             );
        }

        /// <summary>
        /// Saves a whole dataset: person rows first, and for table szrsieo then the links and the
        /// addresses. The inner calls pass no newTransaction, so they share the transaction that
        /// the public AiseoUlozOsobuVse opens or that its caller holds; when the outer call owns
        /// it, a failure in any step rolls back all of them. For any other table name only the
        /// person rows are handled.
        /// </summary>
        [GTransactionException(25600102, 25600044, typeof(GException))]
        protected void Trans_Commit_AiseoUlozOsobuVse(GSzrAiseoDataSet szrAiseoDataSet, GString table)
        {
            AiseoUlozOsobu(szrAiseoDataSet, table);
            // The comparison is exact and case-sensitive; for szrlieo, links and addresses are not
            // saved.
            if (table.ToString() == "szrsieo") {
                AiseoUlozOsobuVazbaOso(szrAiseoDataSet);
                AiseoUlozAdresy(szrAiseoDataSet);
            }
        }
        /// <summary>
        /// Writes each Szrsieo row into the named table. Personal columns are added only when
        /// non-empty, so a parent's reduced row or an absent group adds no column for them.
        /// nahradni_aifo, cas_odpovedi, agenda, ovm and ais are always written.
        /// </summary>
        [GTransactionException(25600097, 25600044, typeof(GException))]
        protected void Trans_Commit_AiseoUlozOsobu(GSzrAiseoDataSet szrAiseoDataSet, GString table)
        {
            foreach (GSzrAiseoDataSet.SzrsieoRow szrsieoRow in szrAiseoDataSet.Szrsieo.Rows)
            {
                // A new builder per row, so columns set for one row never carry into the next.
                GInsertUpdateBuilder insertUpBuilder = new GInsertUpdateBuilder();
                insertUpBuilder.Add("nahradni_aifo", szrsieoRow.nahradni_aifo);
                // A null or empty string is left out of the statement rather than written.
                if (!szrsieoRow.rc.IsNullOrEmpty)
                    insertUpBuilder.Add("rc", szrsieoRow.rc);
                if (!szrsieoRow.jmeno.IsNullOrEmpty)
                    insertUpBuilder.Add("jmeno", szrsieoRow.jmeno);
                if (!szrsieoRow.prijmeni.IsNullOrEmpty)
                    insertUpBuilder.Add("prijmeni", szrsieoRow.prijmeni);
                // Date columns are tested with IsNull only.
                if (!szrsieoRow.datum_narozeni.IsNull)
                    insertUpBuilder.Add("datum_narozeni", szrsieoRow.datum_narozeni);
                if (!szrsieoRow.datum_umrti.IsNull)
                    insertUpBuilder.Add("datum_umrti", szrsieoRow.datum_umrti);
                if (!szrsieoRow.pohlavi.IsNullOrEmpty)
                    insertUpBuilder.Add("pohlavi", szrsieoRow.pohlavi);
                if (!szrsieoRow.rodne_prijm.IsNullOrEmpty)
                    insertUpBuilder.Add("rodne_prijm", szrsieoRow.rodne_prijm);
                if (!szrsieoRow.rod_stav_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("rod_stav_kod", szrsieoRow.rod_stav_kod);
                if (!szrsieoRow.rod_stav_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("rod_stav_txt", szrsieoRow.rod_stav_txt);
                if (!szrsieoRow.rod_stav_pl.IsNullOrEmpty)
                    insertUpBuilder.Add("rod_stav_pl", szrsieoRow.rod_stav_pl);
                if (!szrsieoRow.stav_dat_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("stav_dat_kod", szrsieoRow.stav_dat_kod);
                if (!szrsieoRow.stav_dat_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("stav_dat_txt", szrsieoRow.stav_dat_txt);
                if (!szrsieoRow.st_obcan_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("st_obcan_txt", szrsieoRow.st_obcan_txt);
                if (!szrsieoRow.typ_pobyt_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("typ_pobyt_kod", szrsieoRow.typ_pobyt_kod);
                if (!szrsieoRow.typ_pobyt_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("typ_pobyt_txt", szrsieoRow.typ_pobyt_txt);
                if (!szrsieoRow.st_obcan_csu.IsNullOrEmpty)
                    insertUpBuilder.Add("st_obcan_csu", szrsieoRow.st_obcan_csu);
                if (!szrsieoRow.prohl_umr.IsNullOrEmpty)
                    insertUpBuilder.Add("prohl_umr", szrsieoRow.prohl_umr);
                if (!szrsieoRow.umr_interval.IsNullOrEmpty)
                    insertUpBuilder.Add("umr_interval", szrsieoRow.umr_interval);
                if (!szrsieoRow.stav_osoby_do.IsNull)
                    insertUpBuilder.Add("stav_osoby_do", szrsieoRow.stav_osoby_do);
                if (!szrsieoRow.umr_platnost.IsNullOrEmpty)
                    insertUpBuilder.Add("umr_platnost", szrsieoRow.umr_platnost);
                if (!szrsieoRow.umr_dat_npm.IsNullOrEmpty)
                    insertUpBuilder.Add("umr_dat_npm", szrsieoRow.umr_dat_npm);
                if (!szrsieoRow.umr_cj.IsNullOrEmpty)
                    insertUpBuilder.Add("umr_cj", szrsieoRow.umr_cj);
                if (!szrsieoRow.tpcrod.IsNullOrEmpty)
                    insertUpBuilder.Add("tpcrod", szrsieoRow.tpcrod);
                if (!szrsieoRow.tpcrdo.IsNullOrEmpty)
                    insertUpBuilder.Add("tpcrdo", szrsieoRow.tpcrdo);
                if (!szrsieoRow.os_zpus_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("os_zpus_kod", szrsieoRow.os_zpus_kod);
                if (!szrsieoRow.os_zpus_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("os_zpus_txt", szrsieoRow.os_zpus_txt);
                if (!szrsieoRow.os_zpus_promez.IsNullOrEmpty)
                    insertUpBuilder.Add("os_zpus_promez", szrsieoRow.os_zpus_promez);
                if (!szrsieoRow.os_zpus_przbav.IsNullOrEmpty)
                    insertUpBuilder.Add("os_zpus_przbav", szrsieoRow.os_zpus_przbav);
                if (!szrsieoRow.zz_nazev.IsNullOrEmpty)
                    insertUpBuilder.Add("zz_nazev", szrsieoRow.zz_nazev);
                if (!szrsieoRow.zz_rc.IsNullOrEmpty)
                    insertUpBuilder.Add("zz_rc", szrsieoRow.zz_rc);
                if (!szrsieoRow.zz_adresa1.IsNullOrEmpty)
                    insertUpBuilder.Add("zz_adresa1", szrsieoRow.zz_adresa1);
                if (!szrsieoRow.zz_adresa2.IsNullOrEmpty)
                    insertUpBuilder.Add("zz_adresa2", szrsieoRow.zz_adresa2);
                if (!szrsieoRow.zz_adresa3.IsNullOrEmpty)
                    insertUpBuilder.Add("zz_adresa3", szrsieoRow.zz_adresa3);
                if (!szrsieoRow.manzdnpmnepl.IsNullOrEmpty)
                    insertUpBuilder.Add("manzdnpmnepl", szrsieoRow.manzdnpmnepl);
                if (!szrsieoRow.manzdnpmneex.IsNullOrEmpty)
                    insertUpBuilder.Add("manzdnpmneex", szrsieoRow.manzdnpmneex);
                if (!szrsieoRow.manzdnpmrozv.IsNullOrEmpty)
                    insertUpBuilder.Add("manzdnpmrozv", szrsieoRow.manzdnpmrozv);
                if (!szrsieoRow.manzzanikumr.IsNullOrEmpty)
                    insertUpBuilder.Add("manzzanikumr", szrsieoRow.manzzanikumr);
                if (!szrsieoRow.partdnpmnepl.IsNullOrEmpty)
                    insertUpBuilder.Add("partdnpmnepl", szrsieoRow.partdnpmnepl);
                if (!szrsieoRow.partdnpmneex.IsNullOrEmpty)
                    insertUpBuilder.Add("partdnpmneex", szrsieoRow.partdnpmneex);
                if (!szrsieoRow.partdnpmzrus.IsNullOrEmpty)
                    insertUpBuilder.Add("partdnpmzrus", szrsieoRow.partdnpmzrus);
                if (!szrsieoRow.partzanikumr.IsNullOrEmpty)
                    insertUpBuilder.Add("partzanikumr", szrsieoRow.partzanikumr);
                if (!szrsieoRow.umrdatnpm.IsNullOrEmpty)
                    insertUpBuilder.Add("umrdatnpm", szrsieoRow.umrdatnpm);
                if (!szrsieoRow.datum_uzp.IsNullOrEmpty)
                    insertUpBuilder.Add("datum_uzp", szrsieoRow.datum_uzp);
                if (!szrsieoRow.osvojeni_pr.IsNullOrEmpty)
                    insertUpBuilder.Add("osvojeni_pr", szrsieoRow.osvojeni_pr);
                // Written for every row regardless of value. AddDZ is called here without an
                // argument, unlike the link and address saves, which pass 100.
                insertUpBuilder.Add("cas_odpovedi", szrsieoRow.cas_odpovedi);
                insertUpBuilder.AddDZ();
                insertUpBuilder.Add("agenda", szrsieoRow.agenda);
                insertUpBuilder.Add("ovm", szrsieoRow.ovm);
                insertUpBuilder.Add("ais", szrsieoRow.ais);
                // For szrsieo the row is keyed on aifo and inserted or updated with aktivita 100,
                // so a second save of the same aifo targets the same row.
                if (table.ToString() == "szrsieo") {
                    insertUpBuilder.AddKey("aifo", szrsieoRow.aifo);
                    insertUpBuilder.Add("aktivita", new GInt16(100));
                    insertUpBuilder.RunInsertOrUpdate(Database, table.ToString(), true);
                } else if (table.ToString() == "szrlieo") {
                    insertUpBuilder.Add("agendova_role", szrsieoRow.agendova_role);
                    insertUpBuilder.Add("uzivatel", szrsieoRow.uzivatel);
                    insertUpBuilder.Add("duvod_ucel", szrsieoRow.duvod_ucel);
                    insertUpBuilder.Add("agenda_zadost_id", szrsieoRow.agenda_zadost_id);
                    insertUpBuilder.Add("iszr_zadost_id", szrsieoRow.iszr_zadost_id);
                    insertUpBuilder.Add("reg_zadost_id", szrsieoRow.reg_zadost_id);
                    insertUpBuilder.Add("aifo", szrsieoRow.aifo);
                    insertUpBuilder.RunInsert(Database, table.ToString(), true);
                }
            }
        }
        /// <summary>
        /// Saves each Szrvieo row into szrvaeo, keyed on aifo, aifo_vzb and typ_vaifo. For a parent
        /// link of type 10 or 20, AiseoOdstranAifoVzb first marks every stored link of that aifo
        /// and type with DZ 900; then the current link is inserted or updated with 100. As a result
        /// only the latest mother or father link keeps 100. Reversing the two steps would mark the
        /// new link 900 as well.
        /// </summary>
        [GTransactionException(25600103, 25600044, typeof(GException))]
        protected void Trans_Commit_AiseoUlozOsobuVazbaOso(GSzrAiseoDataSet szrAiseoDataSet)
        {
            foreach (GSzrAiseoDataSet.SzrvieoRow szrvieoRow in szrAiseoDataSet.Szrvieo.Rows)
            {
                // Example: A has mother M1 stored and a new response names M2. Row (A, M2, 10)
                // first marks (A, M1, 10) with 900, then writes (A, M2, 10) with 100. If the
                // mother is unchanged, her link goes to 900 and back to 100 in the same pass. Type
                // 30 links skip the marking, so a parent keeps the back links of all children.
                if (szrvieoRow.typ_vaifo == (GInt16)10 || szrvieoRow.typ_vaifo == (GInt16)20) {
                    AiseoOdstranAifoVzb(szrvieoRow.aifo, szrvieoRow.typ_vaifo);
                }
                GInsertUpdateBuilder insertUpBuilder = new GInsertUpdateBuilder();
                insertUpBuilder.AddKey("aifo", szrvieoRow.aifo);
                insertUpBuilder.AddKey("aifo_vzb", szrvieoRow.aifo_vzb);
                insertUpBuilder.AddKey("typ_vaifo", szrvieoRow.typ_vaifo);
                insertUpBuilder.Add("cas_odpovedi", szrvieoRow.cas_odpovedi);
                // Every link written here is stored with 100, whatever it had before.
                insertUpBuilder.AddDZ(new GInt16(100));
                insertUpBuilder.Add("agenda", szrvieoRow.agenda);
                insertUpBuilder.Add("ovm", szrvieoRow.ovm);
                insertUpBuilder.Add("ais", szrvieoRow.ais);
                // The same three key values lead to an update, not a second row.
                insertUpBuilder.RunInsertOrUpdate(Database, "szrvaeo", true);
            }
        }
        /// <summary>
        /// Marks every szrvaeo row for this aifo and typVaifo with DZ 900, through an update rather
        /// than a delete. It touches all linked aifo values for that pair, not a single row.
        /// </summary>
        [GTransactionException(25600116, 25600050, typeof(GException))]
        protected void Trans_Commit_AiseoOdstranAifoVzb(GString aifo, GInt16 typVaifo)
        {
            GInsertUpdateBuilder insertUpBuilder = new GInsertUpdateBuilder();
            insertUpBuilder.AddKey("aifo", aifo);
            insertUpBuilder.AddKey("typ_vaifo", typVaifo);
            insertUpBuilder.AddDZ(new GInt16(900));
            insertUpBuilder.RunUpdate(Database, "szrvaeo", true, false);
        }
        /// <summary>
        /// Writes each Szrsade row into szrsade, keyed on aifo, typ_ade and por_cislo, adding only
        /// non-empty address columns and always cas_odpovedi, DZ 100, agenda, ovm and ais.
        /// Addresses are not marked as superseded the way links are, so a stored original address
        /// at a por_cislo beyond the current count is left as it was.
        /// </summary>
        [GTransactionException(25600104, 25600044, typeof(GException))]
        protected void Trans_Commit_AiseoUlozAdresy(GSzrAiseoDataSet szrAiseoDataSet)
        {
            foreach (GSzrAiseoDataSet.SzrsadeRow szrsadeRow in szrAiseoDataSet.Szrsade.Rows)
            {
                GInsertUpdateBuilder insertUpBuilder = new GInsertUpdateBuilder();
                insertUpBuilder.AddKey("aifo", szrsadeRow.aifo);
                insertUpBuilder.AddKey("typ_ade", szrsadeRow.typ_ade);
                // Because por_cislo is part of the key, the numbered original addresses each map
                // to their own stored row.
                insertUpBuilder.AddKey("por_cislo", szrsadeRow.por_cislo);
                if (!szrsadeRow.cislo_domu.IsNullOrEmpty)
                    insertUpBuilder.Add("cislo_domu", szrsadeRow.cislo_domu);
                if (!szrsadeRow.cislo_domu_dr.IsNullOrEmpty)
                    insertUpBuilder.Add("cislo_domu_dr", szrsadeRow.cislo_domu_dr);
                if (!szrsadeRow.cislo_o.IsNullOrEmpty)
                    insertUpBuilder.Add("cislo_o", szrsadeRow.cislo_o);
                if (!szrsadeRow.cislo_oznak.IsNullOrEmpty)
                    insertUpBuilder.Add("cislo_oznak", szrsadeRow.cislo_oznak);
                if (!szrsadeRow.psc.IsNullOrEmpty)
                    insertUpBuilder.Add("psc", szrsadeRow.psc);
                if (!szrsadeRow.adr_statut_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("adr_statut_kod", szrsadeRow.adr_statut_kod);
                if (!szrsadeRow.adr_statut_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("adr_statut_txt", szrsadeRow.adr_statut_txt);
                if (!szrsadeRow.ulice_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("ulice_kod", szrsadeRow.ulice_kod);
                if (!szrsadeRow.ulice_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("ulice_txt", szrsadeRow.ulice_txt);
                if (!szrsadeRow.c_obec_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("c_obec_kod", szrsadeRow.c_obec_kod);
                if (!szrsadeRow.c_obec_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("c_obec_txt", szrsadeRow.c_obec_txt);
                if (!szrsadeRow.mc_obec_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("mc_obec_kod", szrsadeRow.mc_obec_kod);
                if (!szrsadeRow.mc_obec_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("mc_obec_txt", szrsadeRow.mc_obec_txt);
                if (!szrsadeRow.obec_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("obec_kod", szrsadeRow.obec_kod);
                if (!szrsadeRow.obec_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("obec_txt", szrsadeRow.obec_txt);
                if (!szrsadeRow.okres_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("okres_kod", szrsadeRow.okres_kod);
                if (!szrsadeRow.okres_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("okres_txt", szrsadeRow.okres_txt);
                if (!szrsadeRow.sp_obec_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("sp_obec_kod", szrsadeRow.sp_obec_kod);
                if (!szrsadeRow.sp_obec_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("sp_obec_txt", szrsadeRow.sp_obec_txt);
                if (!szrsadeRow.typ_pobytu_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("typ_pobytu_kod", szrsadeRow.typ_pobytu_kod);
                if (!szrsadeRow.typ_pobytu_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("typ_pobytu_txt", szrsadeRow.typ_pobytu_txt);
                if (!szrsadeRow.typ_pobytu_od.IsNullOrEmpty)
                    insertUpBuilder.Add("typ_pobytu_od", szrsadeRow.typ_pobytu_od);
                if (!szrsadeRow.c_obec_csu.IsNullOrEmpty)
                    insertUpBuilder.Add("c_obec_csu", szrsadeRow.c_obec_csu);
                if (!szrsadeRow.mc_obec_csu.IsNullOrEmpty)
                    insertUpBuilder.Add("mc_obec_csu", szrsadeRow.mc_obec_csu);
                if (!szrsadeRow.obec_csu.IsNullOrEmpty)
                    insertUpBuilder.Add("obec_csu", szrsadeRow.obec_csu);
                if (!szrsadeRow.okres_csu.IsNullOrEmpty)
                    insertUpBuilder.Add("okres_csu", szrsadeRow.okres_csu);
                if (!szrsadeRow.sp_obec_csu.IsNullOrEmpty)
                    insertUpBuilder.Add("sp_obec_csu", szrsadeRow.sp_obec_csu);
                if (!szrsadeRow.stat_kod.IsNullOrEmpty)
                    insertUpBuilder.Add("stat_kod", szrsadeRow.stat_kod);
                if (!szrsadeRow.stat_txt.IsNullOrEmpty)
                    insertUpBuilder.Add("stat_txt", szrsadeRow.stat_txt);
                // stat_csu is added only when ServerContext.TestMinDbVersion reports that the
                // database meets the version given; otherwise the column is left out even when
                // filled.
                if (ServerContext.TestMinDbVersion(374, 4, 23)) {
                    if (!szrsadeRow.stat_csu.IsNullOrEmpty)
                        insertUpBuilder.Add("stat_csu", szrsadeRow.stat_csu);
                }
                insertUpBuilder.Add("cas_odpovedi", szrsadeRow.cas_odpovedi);
                insertUpBuilder.AddDZ(new GInt16(100));
                insertUpBuilder.Add("agenda", szrsadeRow.agenda);
                insertUpBuilder.Add("ovm", szrsadeRow.ovm);
                insertUpBuilder.Add("ais", szrsadeRow.ais);
                // Insert or update on the three key columns.
                insertUpBuilder.RunInsertOrUpdate(Database, "szrsade", true);
            }
        }

        /// <summary>
        /// Maps an address type code to the label stored in typ_ade_txt. The builders here use 10,
        /// 20, 30 and 40. Code 0 and any code not listed get the same label through the default
        /// branch, so an unknown code still yields a label.
        /// </summary>
        protected GString VratTypAdeTxt(GInt16 typAde)
        {
            GString gTypAdeTxt = GString.Null;
            switch (typAde.BaseValue) {
                case 0:
                    gTypAdeTxt = new GString("Neurčeno");
                    break;
                case 10:
                    gTypAdeTxt = new GString("Aktuální adresa pobytu");
                    break;
                case 20:
                    gTypAdeTxt = new GString("Místo narození");
                    break;
                case 30:
                    gTypAdeTxt = new GString("Místo úmrtí");
                    break;
                case 40:
                    gTypAdeTxt = new GString("Původní adresa pobytu");
                    break;
                case 50:
                    gTypAdeTxt = new GString("Doručovací adresa");
                    break;
                case 60:
                    gTypAdeTxt = new GString("Původní doručovací adresa");
                    break;
                default:
                    gTypAdeTxt = new GString("Neurčeno");
                    break;
            }

            return gTypAdeTxt;
        }

		#region Generated

        /// <summary>
        /// Public entry for saving a whole dataset. With newTransaction true it reinitialises the
        /// server context, commits after success, rolls back on any exception and calls
        /// CondDbDisconnect in finally. With false it runs the work in the caller's context and
        /// leaves commit and rollback to the caller. A GException passes through unchanged; any
        /// other exception is wrapped in a GException with the codes named in the attribute.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("GALServerGenerator482", "488.3.0.0"), GTransactionException(25600102, 25600044, typeof(GException))]
		public void AiseoUlozOsobuVse(GSzrAiseoDataSet szrAiseoDataSet, GString table, bool newTransaction = false)
		{
			try
			{
				// Reinitialising only for a transaction this call owns leaves an outer caller's
				// context untouched.
				if (newTransaction)
					ReinitServerContext();
	
				Trans_Commit_AiseoUlozOsobuVse(szrAiseoDataSet, table);
	
				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				// Rollback only when this call began the transaction; otherwise the caller
				// decides.
				if (newTransaction)
					Rollback();
					
				// throw; keeps the original exception, its codes and stack.
				throw;
			}
			catch (Exception vEx)
			{
				if (newTransaction)
					Rollback();
	
				// Anything that is not yet a GException gets this method's codes, with the
				// original as inner exception.
				throw new GException(25600102, 25600044, vEx);
			}
			finally
			{
				// Runs on success and failure alike, but only for a transaction this call opened.
				if (newTransaction)
					CondDbDisconnect();			
			}
		}

        /// <summary>
        /// Same transaction handling, for the person rows alone. AiseoUlozOsobuVse calls it with
        /// newTransaction false, so it joins that transaction.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("GALServerGenerator482", "488.3.0.0"), GTransactionException(25600097, 25600044, typeof(GException))]
		public void AiseoUlozOsobu(GSzrAiseoDataSet szrAiseoDataSet, GString table, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
					ReinitServerContext();
	
				Trans_Commit_AiseoUlozOsobu(szrAiseoDataSet, table);
	
				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				if (newTransaction)
					Rollback();
					
				throw;
			}
			catch (Exception vEx)
			{
				if (newTransaction)
					Rollback();
	
				// Codes differ from AiseoUlozOsobuVse, so a failure shows which step raised it
				// when this is called directly.
				throw new GException(25600097, 25600044, vEx);
			}
			finally
			{
				if (newTransaction)
					CondDbDisconnect();			
			}
		}

        /// <summary>
        /// Same pattern for the link rows; the full save calls it only for table szrsieo.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("GALServerGenerator482", "488.3.0.0"), GTransactionException(25600103, 25600044, typeof(GException))]
		public void AiseoUlozOsobuVazbaOso(GSzrAiseoDataSet szrAiseoDataSet, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
					ReinitServerContext();
	
				Trans_Commit_AiseoUlozOsobuVazbaOso(szrAiseoDataSet);
	
				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				if (newTransaction)
					Rollback();
					
				throw;
			}
			catch (Exception vEx)
			{
				if (newTransaction)
					Rollback();
	
				throw new GException(25600103, 25600044, vEx);
			}
			finally
			{
				if (newTransaction)
					CondDbDisconnect();			
			}
		}

        /// <summary>
        /// Same pattern for marking links. Trans_Commit_AiseoUlozOsobuVazbaOso calls it per parent
        /// link without a new transaction, so the marking and the following upsert commit or roll
        /// back together.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("GALServerGenerator482", "488.3.0.0"), GTransactionException(25600116, 25600050, typeof(GException))]
		public void AiseoOdstranAifoVzb(GString aifo, GInt16 typVaifo, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
					ReinitServerContext();
	
				Trans_Commit_AiseoOdstranAifoVzb(aifo, typVaifo);
	
				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				if (newTransaction)
					Rollback();
					
				throw;
			}
			catch (Exception vEx)
			{
				if (newTransaction)
					Rollback();
	
				// Wrapped with its own pair of codes, distinct from the save methods.
				throw new GException(25600116, 25600050, vEx);
			}
			finally
			{
				if (newTransaction)
					CondDbDisconnect();			
			}
		}

        /// <summary>
        /// Same pattern for the address rows, the last step of the full save for table szrsieo.
        /// </summary>
        [DebuggerNonUserCode, GeneratedCode("GALServerGenerator482", "488.3.0.0"), GTransactionException(25600104, 25600044, typeof(GException))]
		public void AiseoUlozAdresy(GSzrAiseoDataSet szrAiseoDataSet, bool newTransaction = false)
		{
			try
			{
				if (newTransaction)
					ReinitServerContext();
	
				Trans_Commit_AiseoUlozAdresy(szrAiseoDataSet);
	
				if (newTransaction)
					Commit();
			}
			catch (GException)
			{
				if (newTransaction)
					Rollback();
					
				throw;
			}
			catch (Exception vEx)
			{
				if (newTransaction)
					Rollback();
	
				throw new GException(25600104, 25600044, vEx);
			}
			finally
			{
				if (newTransaction)
					CondDbDisconnect();			
			}
		}

        #endregion
    }
}
