/*
 * Reads and updates ROB-related tables in the vas schema for the IGRobBase interface. Each
 * operation has three layers. An explicit interface member forwards with newTransaction true. A
 * public overload reinitialises the context, commits or rolls back, wraps exceptions and calls
 * CondDbDisconnect, each of these only when newTransaction is true. A Trans_ method does the work.
 * Reads come mostly by aifo from szrsdok, szrsobo, szrsrob, the journal szrlrob and the request
 * table szrsasc, and some columns are added only on newer databases. Writes change stav_async in
 * szrsasc, mark robsoso rows and store availability times in szrsakt.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using Database;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;

namespace Telvovio.SzrRob.Server
{
    /// <summary>
    /// Pomocné funkce, které pracují s databázovým serverem RobWls, který komunikuje s ISZR = Informační systém základních registrů.<br/>
    /// Naleznete zde funkce pro čtení dat, tj. parametrů vyhledání osoby, ale také informace o již odeslaných žádostech, zpracovaných a doplněných informacích.
    /// </summary>
    /// <remarks>
    /// Tato aplikace byla generována kódovacím robotem<br/>
    /// poslední aktualizace 13.10.2014 08:48:29
    /// </remarks>
    public class GRobBase : GAppLogic, Telvovio.General.GeneratedBy.GALServerGenerator482, IGRobBase
    {
        /// <summary>
        /// Interface entry point: passing true makes the public overload set up its own server
        /// context and disconnect afterwards. Code inside this class calls the public overload
        /// directly with the default false and so runs inside the caller's context.
        /// </summary>
        [GTransactionException(25600008, 25600001, typeof(GException))]
        GSzrsdokDataSet IGRobBase.RobDokladyData(GString aifo)
        {
            // The attribute codes here match the codes the public overload uses when it wraps a
            // non-GException failure.
            return RobDokladyData(aifo, true);
        }

        /// <summary>
        /// Vrací informace z registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSDOK
        /// </remarks>
        [GTransactionException(25600008, 25600001, typeof(GException))]
        public GSzrsdokDataSet RobDokladyData(GString aifo, bool newTransaction = false)
        {
            // The two catch clauses give every read wrapper the same shape. A GException is
            // rethrown unchanged with its own codes, and any other exception is wrapped in a new
            // GException carrying the codes named in the method's attribute.
            try
            {
                if (newTransaction)
                {
                    // The context is reinitialised only when this call owns the transaction. A
                    // caller passing false must already have a usable context.
                    ReinitServerContext();
                }
                return Trans_RobDokladyData(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600008, 25600001, ex);
            }
            finally
            {
                // The disconnect sits in finally so it runs on success and on failure. It is tied
                // to the same flag as the reinitialisation, so a call that did not open the
                // context never closes it.
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací informace z registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSDOK
        /// </remarks>
        [GTransactionException(25600008, 25600001, typeof(GException))]
        private GSzrsdokDataSet Trans_RobDokladyData(GString aifo)
        {
            // A fresh dataset is created per call, so results from different calls never share
            // rows.
            GSzrsdokDataSet dsResult = new GSzrsdokDataSet();
            // The text ends with WHERE because FillDataTable receives the conditions separately
            // from the builder. The select must therefore never end in anything else.
            string selectToFill = "SELECT szrsdok.aifo, szrsdok.doklad_druh, szrsdok.doklad_cislo, szrsdok.zmena_cas_doklady, szrsdok.stav_doklady, szrsdok.cas_odpovedi, szrsdok.aktivita, szrsdok.dat_zmena, szrsdok.zmenu_prov FROM vas.szrsdok szrsdok WHERE ";
            // Two conditions: equality on the given aifo, and the literal aktivita = 100, so rows
            // with any other aktivita value are not returned.
            GWhereBuilder where = new GWhereBuilder();
            where.Add("szrsdok.aifo", OperatorEnum.Equal, aifo);
            where.Add("szrsdok.aktivita = 100");
            // Rows land in the Szrsdok table of the new dataset, the only table this method fills.
            FillDataTable(dsResult.Szrsdok, selectToFill, where);
            return dsResult;
        }

        /// <summary>
        /// Same three-layer pattern as the documents read, with its own error codes, applied to the
        /// citizenship table szrsobo.
        /// </summary>
        [GTransactionException(25600016, 25600001, typeof(GException))]
        GSzrsoboDataSet IGRobBase.RobObcanstviData(GString aifo)
        {
            return RobObcanstviData(aifo, true);
        }

        /// <summary>
        /// Vrací informace z registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSOBO
        /// </remarks>
        [GTransactionException(25600016, 25600001, typeof(GException))]
        public GSzrsoboDataSet RobObcanstviData(GString aifo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_RobObcanstviData(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // The wrapped exception carries the codes from the attribute, matching the
                // interface member above.
                throw new GException(25600016, 25600001, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací informace z registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSOBO
        /// </remarks>
        [GTransactionException(25600016, 25600001, typeof(GException))]
        private GSzrsoboDataSet Trans_RobObcanstviData(GString aifo)
        {
            // Unlike szrsdok, this select reads kod_stat, the state code that AifoJeCizinec also
            // tests.
            GSzrsoboDataSet dsResult = new GSzrsoboDataSet();
            string selectToFill = "SELECT szrsobo.aifo, szrsobo.kod_stat, szrsobo.zmena_cas_obcanst, szrsobo.stav_obcanstvi, szrsobo.cas_odpovedi, szrsobo.aktivita, szrsobo.dat_zmena, szrsobo.zmenu_prov FROM vas.szrsobo szrsobo WHERE ";
            // The aifo equality and the aktivita = 100 filter mirror the documents read exactly.
            GWhereBuilder where = new GWhereBuilder();
            where.Add("szrsobo.aifo", OperatorEnum.Equal, aifo);
            where.Add("szrsobo.aktivita = 100");
            FillDataTable(dsResult.Szrsobo, selectToFill, where);
            return dsResult;
        }

        /// <summary>
        /// Reads the person's stored register state from szrsrob. Its error codes differ from the
        /// other reads.
        /// </summary>
        [GTransactionException(25600045, 25600016, typeof(GException))]
        GSzrsrobDataSet IGRobBase.RobCtiAifoDataDb(GString aifo)
        {
            return RobCtiAifoDataDb(aifo, true);
        }

        /// <summary>
        /// Vrací informace z registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSROB
        /// </remarks>
        [GTransactionException(25600045, 25600016, typeof(GException))]
        public GSzrsrobDataSet RobCtiAifoDataDb(GString aifo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_RobCtiAifoDataDb(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Wrapping uses the same codes as the attribute.
                throw new GException(25600045, 25600016, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací informace z registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSROB
        /// </remarks>
        [GTransactionException(25600045, 25600016, typeof(GException))]
        public GSzrsrobDataSet Trans_RobCtiAifoDataDb(GString aifo)
        {
            // Unlike the two reads above, this method is public and is built step by step because
            // its column list depends on the database version.
            GSzrsrobDataSet dsResult = new GSzrsrobDataSet();

            // stat_kod_naroz is renamed in the result to stat_kod_narozeni. The list ends in a
            // space so the optional fragments below can start with a comma.
            string selectToFill = "SELECT szrsrob.aifo, szrsrob.adresni_misto_kod, szrsrob.stav_adr_pobytu, szrsrob.datum_narozeni, szrsrob.datum_umrti, szrsrob.dat_prav_moc_umrti, szrsrob.jmeno, szrsrob.prijmeni, szrsrob.stav_doruc_adr, szrsrob.doruc_adr_cr, szrsrob.doruc_adr_ostatni, szrsrob.stav_misto_naroz, szrsrob.misto_naroz_cr, szrsrob.misto_naroz_svet, szrsrob.stav_misto_umrti, szrsrob.misto_umrti_cr, szrsrob.misto_umrti_svet, szrsrob.cas_odpovedi, szrsrob.ovm, szrsrob.ais, szrsrob.agenda, szrsrob.stat_kod_naroz as stat_kod_narozeni, szrsrob.stat_kod_umrti, szrsrob.id_ds, szrsrob.misto_nar_obec, szrsrob.misto_umr_obec, szrsrob.stav_id_ds, szrsrob.stav_datum_naroz, szrsrob.stav_datum_umrti, szrsrob.stav_dat_pra_umr, szrsrob.stav_jmeno, szrsrob.stav_prijmeni, szrsrob.stav_aifo ";
            // The zmn_ columns are appended only when TestMinDbVersion accepts the current
            // database for the given minimum versions. On an older database the query simply omits
            // them rather than failing on unknown columns.
            if (ServerContext.TestMinDbVersion(372, 5, 16, 374, 2, 11))
            {
                selectToFill += ", szrsrob.zmn_aifo, szrsrob.zmn_adr_pobytu, szrsrob.zmn_doruc_adr, szrsrob.zmn_misto_naroz, szrsrob.zmn_misto_umrti, szrsrob.zmn_id_ds, szrsrob.zmn_datum_naroz, szrsrob.zmn_datum_umrti, szrsrob.zmn_dat_pra_umr, szrsrob.zmn_jmeno, szrsrob.zmn_prijmeni ";
            }
            if (ServerContext.TestMinDbVersion(378, 5, 11, 378, 6, 2))
            {
                // The office address column is read under the alias adresa_urad. The journal
                // select keeps the name adresa_uradu.
                selectToFill += ", szrsrob.adresa_uradu adresa_urad ";
            }
            // FROM is appended only after every optional column fragment, so any new gated column
            // must be added above this line.
            selectToFill += "FROM vas.szrsrob szrsrob WHERE ";
            
            // Only the aifo condition applies here, with no aktivita filter, so rows for that aifo
            // come back whatever their aktivita.
            GWhereBuilder where = new GWhereBuilder();
            where.Add("szrsrob.aifo", OperatorEnum.Equal, aifo);
            FillDataTable(dsResult.Szrsrob, selectToFill, where);

            return dsResult;
        }

        /// <summary>
        /// No GTransactionException attribute here. Unexpected failures are converted by
        /// GetUnexpectedException instead of a coded GException.
        /// </summary>
        GString IGRobBase.VratSeznamUdajuDleRole(GString agenda, GString role)
        {
            return VratSeznamUdajuDleRole(agenda, role, true);
        }
        
        /// <summary>
        /// Vrací seznam roli z tabulky Role pro danou agendu a vybranou rozbalovaci roli
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Metoda nevyužívá žádné tabulky<br/>
        /// </remarks>
        public GString VratSeznamUdajuDleRole(GString agenda, GString role, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_VratSeznamUdajuDleRole(agenda, role);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Unlike the coded wrappers, non-GException failures go through
                // GetUnexpectedException before leaving the method.
                throw GetUnexpectedException(ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací seznam roli z tabulky Role pro danou agendu a vybranou rozbalovaci roli
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Metoda nevyužívá žádné tabulky<br/>
        /// </remarks>
        public GString Trans_VratSeznamUdajuDleRole(GString agenda, GString role)
        {
            // No query runs in this class. A new GSzrCommon instance performs the lookup, and its
            // string result is returned unchanged.
            GSzrCommon common = new GSzrCommon();
            GString vysledekMetody = common.VratSeznamUdajuDleRole(agenda, role, false);
            return vysledekMetody;
        }

        [GTransactionException(25600011, 25600001, typeof(GException))]
        GSzrlrobDataSet IGRobBase.ZurnalDotazuRobAifo(GString aifo, bool jenAkt)
        {
            // jenAkt is passed through unchanged, so the interface caller decides whether it gets
            // the whole journal or only the newest entry.
            return ZurnalDotazuRobAifo(aifo, jenAkt, true);
        }

        /// <summary>
        /// Vrací seznam dotazů do registru ROB o cílové funkci ISZR = Informační systém základních registrů (při jenAkt pouze poslední záznam)
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRLROB
        /// </remarks>
        [GTransactionException(25600011, 25600001, typeof(GException))]
        public GSzrlrobDataSet ZurnalDotazuRobAifo(GString aifo, bool jenAkt = false, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_ZurnalDotazuRobAifo(aifo, jenAkt);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600011, 25600001, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací seznam dotazů (vypravených nebo prichozich) do registru ROB o cílové funkci ISZR = Informační systém základních registrů (při jenAkt pouze poslední záznam)
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRLROB
        /// </remarks>
        [GTransactionException(25600011, 25600001, typeof(GException))]
        private GSzrlrobDataSet Trans_ZurnalDotazuRobAifo(GString aifo, bool jenAkt = false)
        {
            GSzrlrobDataSet dsResult = new GSzrlrobDataSet();
            // top is used only on the jenAkt path below; otherwise it has no effect.
            int top = 1;
            // The shared journal select is built per call, so its version checks are evaluated
            // each time.
            string selectToFill = SelectZurnalDotazuIszr();

            GWhereBuilder where = new GWhereBuilder();
            where.Add("szrlrob.aifo", OperatorEnum.Equal, aifo);

            // Newest response first. For journal rows answered at 10:00, 12:00 and 11:00 the order
            // is 12:00, 11:00, 10:00, and with jenAkt and top = 1 only the 12:00 row is returned.
            string vloznyOrderBy = " ORDER BY szrlrob.cas_odpovedi DESC";
            if (jenAkt)
            {
                // This overload limits the fill to top rows, so jenAkt yields at most one journal
                // entry.
                FillDataTable(dsResult.Szrlrob, top, selectToFill, where, vloznyOrderBy);
            }
            else
            {
                // Without jenAkt every journal row for the aifo is returned, still newest first.
                FillDataTable(dsResult.Szrlrob, selectToFill, where, vloznyOrderBy);
            }

            return dsResult;
        }

        /// <summary>
        /// Vrací SELECT pro čtení žurnálu dotazů (vypravených nebo příchozích) do registru ROB o cílové funkci ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRLROB
        /// </remarks>
        private string SelectZurnalDotazuIszr()
        {
            // Shared by both journal reads, so a column added here appears in both results.
            // Besides the register fields, it reads journal-only data such as the agenda role,
            // user, purpose, the three request or response identifiers and the prihlaseni_zmen
            // flag.
            string selectToFill = "SELECT szrlrob.aifo, szrlrob.adresni_misto_kod, szrlrob.stav_adr_pobytu, szrlrob.datum_narozeni, szrlrob.datum_umrti, szrlrob.dat_prav_moc_umrti, szrlrob.jmeno, szrlrob.prijmeni, szrlrob.prihlaseni_zmen, szrlrob.stav_doruc_adr, szrlrob.doruc_adr_cr, szrlrob.doruc_adr_ostatni, szrlrob.stav_misto_naroz, szrlrob.misto_naroz_cr, szrlrob.misto_naroz_svet, szrlrob.stav_misto_umrti, szrlrob.misto_umrti_cr, szrlrob.misto_umrti_svet, szrlrob.cas_odpovedi, szrlrob.agenda, szrlrob.agendova_role, szrlrob.uzivatel, szrlrob.duvod_ucel, szrlrob.agenda_zadost_id, szrlrob.iszr_zadost_id, szrlrob.reg_odpoved_id, szrlrob.dat_zmena, szrlrob.zmenu_prov, szrlrob.ovm, szrlrob.ais, szrlrob.stat_kod_naroz, szrlrob.stat_kod_umrti, szrlrob.id_ds, szrlrob.misto_nar_obec ,szrlrob.misto_umr_obec, szrlrob.stav_id_ds, szrlrob.stav_datum_naroz, szrlrob.stav_datum_umrti, szrlrob.stav_dat_pra_umr, szrlrob.stav_jmeno, szrlrob.stav_prijmeni, szrlrob.stav_aifo ";
            // Uses the same version gate as the szrsrob read, so on a given database both queries
            // expose the same zmn_ columns.
            if (ServerContext.TestMinDbVersion(372, 5, 16, 374, 2, 11))
            {
                selectToFill += ", szrlrob.zmn_aifo, szrlrob.zmn_adr_pobytu, szrlrob.zmn_doruc_adr, szrlrob.zmn_misto_naroz, szrlrob.zmn_misto_umrti, szrlrob.zmn_id_ds, szrlrob.zmn_datum_naroz, szrlrob.zmn_datum_umrti, szrlrob.zmn_dat_pra_umr, szrlrob.zmn_jmeno, szrlrob.zmn_prijmeni ";
            }
            if (ServerContext.TestMinDbVersion(378, 5, 11, 378, 6, 2))
            {
                // Here the column keeps its own name, adresa_uradu, without an alias.
                selectToFill += ", szrlrob.adresa_uradu ";
            }
            // The leading space keeps FROM apart from the last column even when neither optional
            // fragment was added.
            selectToFill += " FROM vas.szrlrob szrlrob WHERE ";

            return selectToFill;
        }

        /// <summary>
        /// Looks up journal rows by the ISZR request identifier instead of the person.
        /// </summary>
        [GTransactionException(25600042, 25600013, typeof(GException))]
        GSzrlrobDataSet IGRobBase.ZurnalDotazuRobIszrZadostId(GString iszrZadostId)
        {
            return ZurnalDotazuRobIszrZadostId(iszrZadostId, true);
        }

        /// <summary>
        /// Vrací seznam dotazů do registru ROB pro zadané ID žádosti ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRLROB
        /// </remarks>
        [GTransactionException(25600042, 25600013, typeof(GException))]
        public GSzrlrobDataSet ZurnalDotazuRobIszrZadostId(GString iszrZadostId, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_ZurnalDotazuRobIszrZadostId(iszrZadostId);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600042, 25600013, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací seznam dotazů do registru ROB pro zadané ID žádosti ISZR = Informační systém základních registrů
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRLROB
        /// </remarks>
        [GTransactionException(25600042, 25600013, typeof(GException))]
        private GSzrlrobDataSet Trans_ZurnalDotazuRobIszrZadostId(GString iszrZadostId)
        {
            // Every journal row carrying this request identifier is returned, with no top limit
            // and no aktivita filter.
            GSzrlrobDataSet dsResult = new GSzrlrobDataSet();

            GWhereBuilder where = new GWhereBuilder();
            where.Add("szrlrob.iszr_zadost_id", OperatorEnum.Equal, iszrZadostId);

            // Ordering matches the aifo journal read, newest response first.
            string vloznyOrderBy = " ORDER BY szrlrob.cas_odpovedi DESC";
            FillDataTable(dsResult.Szrlrob, SelectZurnalDotazuIszr(), where, vloznyOrderBy);

            return dsResult;
        }

        [GTransactionException(25600009, 25600001, typeof(GException))]
        GDateTime IGRobBase.VratRobCasZmeny(GString aifo)
        {
            return VratRobCasZmeny(aifo, true);
        }

        /// <summary>
        /// Vrací datum a čas poslední odpovedi z registru ROB.
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSROB
        /// </remarks>
        [GTransactionException(25600009, 25600001, typeof(GException))]
        public GDateTime VratRobCasZmeny(GString aifo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_VratRobCasZmeny(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600009, 25600001, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací datum a čas poslední odpovedi z registru ROB.
        /// </summary>
        /// <remarks>
        /// ========================================================<br/>
        /// Načte data z tabulek:<br/>
        /// --------------------------------------------------------<br/>
        /// SZRSROB
        /// </remarks>
        [GTransactionException(25600009, 25600001, typeof(GException))]
        private GDateTime Trans_VratRobCasZmeny(GString aifo)
        {
            // The GDateTime is passed as the output holder for SelectImmediate and returned as is
            // after the call.
            GDateTime casOdpovedi = new GDateTime();
            // The single ? is bound from the input array in order. No aktivita condition is
            // applied to szrsrob here.
            Database.SQL.SelectImmediate("SELECT cas_odpovedi FROM vas.szrsrob WHERE aifo = ?", new IGDbType[] { aifo }, new IGDbType[] { casOdpovedi });
            return casOdpovedi;
        }

        /// <summary>
        /// Returns szrsasc requests matching any combination of filters. The filter array is turned
        /// into conditions by PripravAsyncPozadavkuFiltry.
        /// </summary>
        [GTransactionException(25600015, 25600001, typeof(GException))]
        GSzrsascDataSet IGRobBase.SeznamAsyncPozadavku(GFilter<FiltrAsyncPozadavku>[] filters)
        {
            return SeznamAsyncPozadavku(filters, true);
        }

        /// <summary>
        /// Vrací hodnoty všech úkolů podle zadaného filtru.
        /// </summary>
        [GTransactionException(25600015, 25600001, typeof(GException))]
        public GSzrsascDataSet SeznamAsyncPozadavku(GFilter<FiltrAsyncPozadavku>[] filters, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_SeznamAsyncPozadavku(filters);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // A null filters array makes the foreach in PripravAsyncPozadavkuFiltry throw a
                // NullReferenceException, which this clause turns into a GException with these
                // codes.
                throw new GException(25600015, 25600001, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        [GTransactionException(25600015, 25600001, typeof(GException))]
        private GSzrsascDataSet Trans_SeznamAsyncPozadavku(params GFilter<FiltrAsyncPozadavku>[] filters)
        {
            GSzrsascDataSet dsResult = new GSzrsascDataSet();

            // Four columns are scalar subqueries into code tables, adding readable texts for
            // typ_registr, zmenu_prov, typ_sluzby and stav_async. When a code table has no
            // matching row, that text is null in the result.
            string selectToFill = "SELECT szrsasc.iszr_zadost_id, szrsasc.agenda_zadost_id, szrsasc.typ_registr, szrsasc.stav_async, szrsasc.pocet_dotazu, szrsasc.ixs_esu, szrsasc.ixs, szrsasc.ixp, szrsasc.nazev, szrsasc.ico, szrsasc.icp, szrsasc.agenda, szrsasc.ais, szrsasc.ovm, szrsasc.ixs_fun, szrsasc.dat_odpoved, szrsasc.cas_cekani, szrsasc.aktivita, szrsasc.ixs_lpc, szrsasc.dat_zmena, szrsasc.zmenu_prov, (SELECT typ_registr_txt FROM vas.szrctrg WHERE szrctrg.typ_registr=szrsasc.typ_registr) AS typ_registr_txt, (SELECT nazev_rf FROM vas.ginszmp ginszmp WHERE ginszmp.ixs_zmp=szrsasc.zmenu_prov) AS zmenu_prov_txt, szrsasc.agendova_role, szrsasc.duvod_ucel, (SELECT typ_sluzby_txt FROM vas.szrcslu WHERE szrcslu.typ_sluzby=szrsasc.typ_sluzby) AS typ_sluzby_txt, szrsasc.dat_dotaz, (SELECT stav_async_txt FROM vas.szrcasy WHERE szrcasy.stav_async=szrsasc.stav_async) AS stav_async_txt, szrsasc.typ_sluzby FROM vas.szrsasc szrsasc WHERE ";

            // The fixed condition ( 1 = 1 ) guarantees the text after WHERE is never empty. With
            // no filters the statement reads WHERE ( 1 = 1 ) and returns every row of szrsasc.
            GWhereBuilder where = PripravAsyncPozadavkuFiltry(filters);
            where.Add("( 1 = 1 )");

            // The builder's WhereQM text is appended to the select, and WhereValues is passed
            // beside it. There is no ORDER BY, so rows come back in whatever order the database
            // returns them.
            FillDataTable(dsResult.Szrsasc, selectToFill + where.WhereQM, where.WhereValues);

            return dsResult;
        }

        /// <summary>
        /// Reports whether the person's szrsrob row has prihlaseni_zmen set.
        /// </summary>
        [GTransactionException(25600018, 25600003, typeof(GException))]
        GBoolean IGRobBase.StavRobPrihlaseniZmen(GString aifo)
        {
            return StavRobPrihlaseniZmen(aifo, true);
        }

        /// <summary>
        /// Vrací informaci zda má byt osoba označena pro zasílání změn
        /// </summary>
        [GTransactionException(25600018, 25600003, typeof(GException))]
        public GBoolean StavRobPrihlaseniZmen(GString aifo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_StavRobPrihlaseniZmen(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600018, 25600003, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací informaci zda má byt osoba označena pro zasílání změn
        /// </summary>
        [GTransactionException(25600018, 25600003, typeof(GException))]
        private GBoolean Trans_StavRobPrihlaseniZmen(GString aifo)
        {
            GBoolean prihlasenoDoZmen = new GBoolean();
            // Starts at 0 so the outcome is false unless the query supplies exactly 1.
            GInt16 aktualizovat = new GInt16(0);
            Database.SQL.SelectImmediate("SELECT prihlaseni_zmen FROM vas.szrsrob WHERE aifo = ?", new IGDbType[] { aifo }, new IGDbType[] { aktualizovat });
            // Only a stored 1 counts as registered: 0, 2 or any other value makes the method
            // return false.
            if (aktualizovat == new GInt16(1))
            {
                prihlasenoDoZmen = true;
            }
            else
            {
                prihlasenoDoZmen = false;
            }
            return prihlasenoDoZmen;
        }

        /// <summary>
        /// Returns the stored office address state as a raw number, without interpreting its codes.
        /// </summary>
        [GTransactionException(25600123, 25600003, typeof(GException))]
        GInt16 IGRobBase.StavAdresaUradu(GString aifo)
        {
            return StavAdresaUradu(aifo, true);
        }
        
        /// <summary>
        /// Vrací stav adresy úřadu osoby
        /// </summary>
        [GTransactionException(25600123, 25600003, typeof(GException))]
        public GInt16 StavAdresaUradu(GString aifo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_StavAdresaUradu(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600123, 25600003, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací stav adresy úřadu osoby
        /// </summary>
        [GTransactionException(25600123, 25600003, typeof(GException))]
        private GInt16 Trans_StavAdresaUradu(GString aifo)
        {
            GInt16 stavAdresaUradu = new GInt16();

            // The adresa_uradu column is only read from databases at these minimum versions (as in
            // the other reads of it); on older ones the method returns an unset GInt16 without querying.
            if (ServerContext.TestMinDbVersion(378, 5, 11, 378, 6, 2))
            {
                // The single ? takes aifo. The read column fills stavAdresaUradu in place.
                Database.SQL.SelectImmediate("SELECT adresa_uradu FROM vas.szrsrob WHERE aifo = ?", new IGDbType[] { aifo }, new IGDbType[] { stavAdresaUradu });
            }

            return stavAdresaUradu;
        }

        /// <summary>
        /// The Obsolete text points callers to ZmenStavAsyncZadostId, which does the same update
        /// with a caller-chosen state.
        /// </summary>
        [Obsolete("Použij ZmenStavAsyncZadostId")]
        [GTransactionException(25600019, 34200077, typeof(GException))]
        void IGRobBase.SmazUzivatelemZadostId(GString iszrZadostId)
        {
            SmazUzivatelemZadostId(iszrZadostId, true);
        }
        
        /// <summary>
        /// Nastaví příznak dotazu na uživatele pro udaný ID
        /// </summary>
        [Obsolete("Použij ZmenStavAsyncZadostId")]
        [GTransactionException(25600019, 34200077, typeof(GException))]
        public void SmazUzivatelemZadostId(GString iszrZadostId, bool newTransaction = false)
        {
            // The write wrappers commit only after the update succeeds and only when they own the
            // transaction. Both catch clauses roll back first, so a failed update is not kept.
            // With newTransaction false, neither commit nor rollback happens here and the caller
            // decides.
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                Trans_Commit_SmazUzivatelemZadostId(iszrZadostId);
                if (newTransaction)
                {
                    Commit();
                }
            }
            catch (GException)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                throw;
            }
            catch (Exception ex)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                throw new GException(25600019, 34200077, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Nastaví příznak dotazu na uživatele pro udaný ID
        /// </summary>
        [Obsolete("Použij ZmenStavAsyncZadostId")]
        [GTransactionException(25600019, 34200077, typeof(GException))]
        private void Trans_Commit_SmazUzivatelemZadostId(GString iszrZadostId)
        {
            // The update is keyed on iszr_zadost_id, so every szrsasc row with that identifier
            // changes.
            GInsertUpdateBuilder iu = new GInsertUpdateBuilder();
            iu.AddKey("iszr_zadost_id", iszrZadostId);
            // dat_zmena is taken from DBConst.Sysdate and zmenu_prov from SessionInfo.IxsZmp,
            // stamping the change on each updated row.
            iu.AddDirect("dat_zmena", DBConst.Sysdate);
            iu.Add("zmenu_prov", SessionInfo.IxsZmp);
            // The fixed state 30 makes this method equal to ZmenStavAsyncZadostId with stavAsync
            // set to 30.
            iu.Add("stav_async", new GInt16(30));
            iu.RunUpdate(Database, "szrsasc", true, false);
        }

        /// <summary>
        /// Sets stav_async of a request to any value the caller passes.
        /// </summary>
        [GTransactionException(25600039, 25600004, typeof(GException))]
        void IGRobBase.ZmenStavAsyncZadostId(GString iszrZadostId, GInt16 stavAsync)
        {
            ZmenStavAsyncZadostId(iszrZadostId, stavAsync, true);
        }

        /// <summary>
        /// Nastaví příznak stav_async pro pro zadané ID
        /// </summary>
        [GTransactionException(25600039, 25600004, typeof(GException))]
        public void ZmenStavAsyncZadostId(GString iszrZadostId, GInt16 stavAsync, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                Trans_Commit_ZmenStavAsyncZadostId(iszrZadostId, stavAsync);
                if (newTransaction)
                {
                    Commit();
                }
            }
            catch (GException)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                throw;
            }
            catch (Exception ex)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                throw new GException(25600039, 25600004, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Nastaví příznak stav_async pro zadané ID
        /// </summary>
        [GTransactionException(25600039, 25600004, typeof(GException))]
        private void Trans_Commit_ZmenStavAsyncZadostId(GString iszrZadostId, GInt16 stavAsync)
        {
            // Same keyed update as the obsolete method, except that stav_async comes from the
            // argument. The value is written as given, with no range check.
            GInsertUpdateBuilder iu = new GInsertUpdateBuilder();
            iu.AddKey("iszr_zadost_id", iszrZadostId);
            iu.AddDirect("dat_zmena", DBConst.Sysdate);
            iu.Add("zmenu_prov", SessionInfo.IxsZmp);
            iu.Add("stav_async", stavAsync);
            iu.RunUpdate(Database, "szrsasc", true, false);
        }

        /// <summary>
        /// Decides from szrsobo whether the person has a citizenship other than state code 203.
        /// </summary>
        [GTransactionException(25600084, 25600037, typeof(GException))]
        GBoolean IGRobBase.AifoJeCizinec(GString aifo)
        {
            return AifoJeCizinec(aifo, true);
        }

        /// <summary>
        /// Vrací informaci, je-li daná osoba cizinec.
        /// </summary>
        [GTransactionException(25600084, 25600037, typeof(GException))]
        public GBoolean AifoJeCizinec(GString aifo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_AifoJeCizinec(aifo);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600084, 25600037, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací informaci, je-li daná osoba cizinec.
        /// </summary>
        [GTransactionException(25600084, 25600037, typeof(GException))]
        protected GBoolean Trans_AifoJeCizinec(GString aifo)
        {
            GBoolean ciziZemePobytu = new GBoolean();
            GInt16 cizinec = new GInt16(0);
            // The exists subquery is not tied to ginscas, so the count is either 0 or the number
            // of rows in ginscas. Rows whose kod_stat is null fail the <> test and do not count.
            // No aktivita filter is applied to szrsobo.
            Database.SQL.SelectImmediate("SELECT count(*)  FROM vas.ginscas ginscas  WHERE  exists (select szrsobo.aifo from vas.szrsobo szrsobo where szrsobo.aifo = ? and szrsobo.kod_stat <> 203)", new IGDbType[] { aifo }, new IGDbType[] { cizinec });
            // Any non-zero count gives true. A person whose only szrsobo rows have kod_stat 203,
            // or who has no rows at all, gives false. The result is also false whenever ginscas
            // has no rows.
            if (cizinec == new GInt16(0))
            {
                ciziZemePobytu = false;
            }
            else
            {
                ciziZemePobytu = true;
            }
            return ciziZemePobytu;
        }

        /// <summary>
        /// Lists persons registered for change notifications for one office, information system and
        /// agenda, answered on or after a given time.
        /// </summary>
        [GTransactionException(25600085, 25600038, typeof(GException))]
        GSzrsrobDataSet IGRobBase.SeznamRobPrihlaseni(GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni)
        {
            return SeznamRobPrihlaseni(ovm, ais, agenda, datumOvereni, true);
        }

        /// <summary>
        /// Vrací seznam osob přihlášených k zasílání změn, pro které byly od daného data přijaty informace ze ISZR
        /// </summary>
        [GTransactionException(25600085, 25600038, typeof(GException))]
        public GSzrsrobDataSet SeznamRobPrihlaseni(GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_SeznamRobPrihlaseni(ovm, ais, agenda, datumOvereni);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600085, 25600038, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací seznam osob přihlášených k zasílání změn, pro které byly od daného data přijaty informace ze ISZR
        /// </summary>
        [GTransactionException(25600085, 25600038, typeof(GException))]
        private GSzrsrobDataSet Trans_SeznamRobPrihlaseni(GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni)
        {
            // The parameter names come by reflection from the current method, where indices 0, 1
            // and 2 are ovm, ais and agenda. Reordering the parameters would change the reported
            // names. datumOvereni is not checked.
            if (ovm == null || ovm.IsNullOrEmpty)
            {
                throw new GArgumentNullException(25600086, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }
            // ais is checked only for null, since GInt32 has no emptiness test used here.
            if (ais == null)
            {
                throw new GArgumentNullException(25600087, MethodBase.GetCurrentMethod().GetParameters()[1].Name);
            }
            if (agenda == null || agenda.IsNullOrEmpty)
            {
                throw new GArgumentNullException(25600088, MethodBase.GetCurrentMethod().GetParameters()[2].Name);
            }
            GSzrsrobDataSet dsResult = new GSzrsrobDataSet();

            string selectToFill = "SELECT " +
                " szrsrob.aifo," +
                " szrsrob.stav_adr_pobytu," +
                " szrsrob.datum_narozeni," +
                " szrsrob.jmeno," +
                " szrsrob.prijmeni," +
                " szrsrob.stav_doruc_adr," +
                " szrsrob.stav_misto_naroz," +
                " szrsrob.stav_misto_umrti," +
                " szrsrob.cas_odpovedi," +
                " szrsrob.ovm," +
                " szrsrob.ais," +
                " szrsrob.agenda" +
                " FROM vas.szrsrob szrsrob WHERE " ;
            
            // All six conditions must hold together. The agenda is compared in upper case on both
            // sides, so a stored agenda abc matches an argument ABC. The time bound is inclusive,
            // so a response exactly at datumOvereni is included.
            GWhereBuilder where = new GWhereBuilder();
            where.Add("szrsrob.prihlaseni_zmen ", OperatorEnum.Equal, new GInt16(1));
            where.Add(" szrsrob.ovm ", OperatorEnum.Equal, ovm);
            where.Add(" szrsrob.ais ", OperatorEnum.Equal, ais);
            where.Add(" UPPER(szrsrob.agenda) ", OperatorEnum.Equal, new GString(agenda.Value.ToUpper()));
            where.Add(" szrsrob.aktivita ", OperatorEnum.Equal, new GInt16(100));
            where.Add(" szrsrob.cas_odpovedi ", OperatorEnum.GreaterEqual, datumOvereni);

            // Ascending order, oldest response first, the reverse of the journal reads.
            string vloznyOrderBy = " ORDER BY szrsrob.cas_odpovedi";
            FillDataTable(dsResult.Szrsrob, selectToFill, where, vloznyOrderBy);

            return dsResult;
        }

        /// <summary>
        /// Returns a plain DataTable rather than a typed dataset.
        /// </summary>
        [GTransactionException(25600010, 25600001, typeof(GException))]
        DataTable IGRobBase.SeznamTestovaciDat()
        {
            return SeznamTestovaciDat(true);
        }
        
        /// <summary>
        /// Vrací seznam jmen, příjmení a identifikačních údajů v ROB pro vytvoření testovacích dat
        /// </summary>
        [GTransactionException(25600010, 25600001, typeof(GException))]
        public DataTable SeznamTestovaciDat(bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_SeznamTestovaciDat();
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600010, 25600001, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Vrací seznam jmen, príjmení a identifikačních údajů v ROB pro vytvoření testovacích dat
        /// </summary>
        [GTransactionException(25600010, 25600001, typeof(GException))]
        private DataTable Trans_SeznamTestovaciDat()
        {
            // The table name is set here because no typed dataset supplies one.
            DataTable dt = new DataTable("SeznamTestovaciDat");
            // No WHERE clause, so every row of tttsrob is read, with only surname, first name and
            // address place code.
            Database.SQL.FillDataTable(dt, "SELECT prijmeni, jmeno, adresni_misto_kod " +
                                  " FROM vas.tttsrob");
            return dt;
        }

        /// <summary>
        /// Marks the person's robsoso record after new data arrived from ISZR, provided an active
        /// REG licence exists.
        /// </summary>
        [GTransactionException(25600089, 25600039, typeof(GException))]
        void IGRobBase.AktualizujRobDleAifo(GString aifo, OdpovedInfoType odpovedInfo)
        {
            AktualizujRobDleAifo(aifo, odpovedInfo, true);
        }

        /// <summary>
        /// Stores last info from ISZR to ROB.
        /// </summary>
        [GTransactionException(25600089, 25600039, typeof(GException))]
        public void AktualizujRobDleAifo(GString aifo, OdpovedInfoType odpovedInfo, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                Trans_AktualizujRobDleAifo(aifo, odpovedInfo);
                if (newTransaction)
                {
                    Commit();
                }
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GException(25600089, 25600039, ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }
        
        /// <summary>
        /// Stores last info from ISZR to ROB.
        /// </summary>
        [GTransactionException(25600089, 25600039, typeof(GException))]
        private void Trans_AktualizujRobDleAifo(GString aifo, OdpovedInfoType odpovedInfo)
        {
            // Chceme-li do ROBu skutečně něco zapsat, podíváme se, zda máme v modulu platnou licenci podle modelu REG,
            // pokud nemáme, nezapisujeme nic.

            if (aifo == null || aifo.IsNullOrEmpty)
            {
                // An empty or null aifo is rejected before any database access. Index 0 reports
                // the name aifo.
                throw new GArgumentNullException(25730541, MethodBase.GetCurrentMethod().GetParameters()[0].Name);
            }

            string selectPocetLicenci = "SELECT COUNT(gincsmo.submodel) FROM vas.gincsmo gincsmo " +
                "WHERE (gincsmo.submodel = 'REG' AND gincsmo.aktivita = 100)";

            // Only active REG rows count. Any count above zero, even several rows, allows the
            // update.
            int pocetLicenci = Database.SQL.SelectCount(selectPocetLicenci);

            if (pocetLicenci == 0)
            {
                // Returns without error, so the caller cannot tell a skipped update from a
                // performed one. The wrapper still reaches Commit with nothing written.
                return;
            }
            
            #region Zapsání nového stavu
            // The UPDATE text is assembled by hand. The builder supplies the SET part and its
            // parameters, and the where builder supplies the condition text.
            StringBuilder sb = new StringBuilder();
            sb.Append("UPDATE vas.robsoso SET ");
            GInsertUpdateBuilder iu = new GInsertUpdateBuilder();
            // ref_udaje is set to 2, and dat_zmena is set from DBConst.Sysdate.
            iu.AddDirect("ref_udaje", "2");
            iu.AddDirect("dat_zmena", DBConst.Sysdate);
            sb.Append(iu.UpdateSet);
            sb.Append(" WHERE ");
            // All three conditions must hold, so only active robsoso rows of this aifo whose
            // stav_oso is 10 change. For a person with one such row and another row in a different
            // stav_oso, only the first is updated.
            GWhereBuilder where = new GWhereBuilder();
            where.Add("aifo", OperatorEnum.Equal, aifo);
            where.Add("aktivita = 100");
            where.Add("stav_oso = 10");
            // Only iu.InParams is passed to Execute, so every value the statement needs must come
            // from the UpdateSet part or appear in this condition text.
            sb.Append(where.Where);
            // AktualizujRobDleAifo commits the update when it owns the transaction; otherwise
            // the surrounding context decides whether it is kept.
            Database.SQL.Execute(sb.ToString(), iu.InParams);
            #endregion
        }

        /// <summary>
        /// No GTransactionException attribute here, like VratSeznamUdajuDleRole. Unexpected
        /// failures go through GetUnexpectedException.
        /// </summary>
        GDateTime IGRobBase.VratSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda)
        {
            return VratSzrsakt(typRegistr, ovm, ais, agenda, true);
        }

        /// <summary>
        /// Vrací datum a čas dostupnosti ISZR pro předané registry.
        /// </summary>
        public GDateTime VratSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                return Trans_VratSzrsakt(typRegistr, ovm, ais, agenda);
            }
            catch (GException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // GException failures pass unchanged; everything else is converted here.
                throw GetUnexpectedException(ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Reads the availability time stored for one registry, office, information system and
        /// agenda combination.
        /// </summary>
        private GDateTime Trans_VratSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda)
        {
            // Starts at midnight on 1 January of year 1, the same instant as DateTime.MinValue.
            // The text names that date whichever of day or month is read first. The result stays
            // at this value whenever SelectImmediate writes nothing into it.
            GDateTime datAkt = new GDateTime((DateTime)GDateTime.Parse("1.1.0001 00:00:00"));
            // The four ? are bound in order: typRegistr, ovm, ais, agenda. The trailing space
            // before each closing quote keeps the concatenated clauses apart.
            Database.SQL.SelectImmediate("SELECT dat_akt FROM vas.szrsakt WHERE typ_registr = ? " +
                "AND ovm = ? AND ais = ? AND agenda = ? AND aktivita = 100", new IGDbType[] { typRegistr, ovm, ais, agenda }, new IGDbType[] { datAkt });
            return datAkt;
        }

        /// <summary>
        /// Stores the availability time. Like the other write wrappers, it commits or rolls back
        /// only when it owns the transaction.
        /// </summary>
        void IGRobBase.NastavSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni)
        {
            NastavSzrsakt(typRegistr, ovm, ais, agenda, datumOvereni, true);
        }

        /// <summary>
        /// Zapíše datum a čas dostupnosti ISZR pro předané registry.
        /// </summary>
        public void NastavSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni, bool newTransaction = false)
        {
            try
            {
                if (newTransaction)
                {
                    ReinitServerContext();
                }
                Trans_Commit_NastavSzrsakt(typRegistr, ovm, ais, agenda, datumOvereni);
                if (newTransaction)
                {
                    Commit();
                }
            }
            catch (GException)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                throw;
            }
            catch (Exception ex)
            {
                if (newTransaction)
                {
                    Rollback();
                }
                // After the rollback, non-GException failures are converted by
                // GetUnexpectedException.
                throw GetUnexpectedException(ex);
            }
            finally
            {
                if (newTransaction)
                {
                    CondDbDisconnect();
                }
            }
        }

        /// <summary>
        /// Zapíše datum a čas dostupnosti ISZR pro předané registry.
        /// </summary>
        private void Trans_Commit_NastavSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni)
        {
            // The four AddKey columns are the same four values VratSzrsakt filters on, so they
            // identify the availability row to insert or update.
            GInsertUpdateBuilder iu = new GInsertUpdateBuilder();
            iu.AddKey("typ_registr", typRegistr);
            iu.AddKey("ovm", ovm);
            iu.AddKey("ais", ais);
            iu.AddKey("agenda", agenda);
            // dat_akt takes the caller's time unchanged, and zmena_id is always written as zero.
            iu.Add("dat_akt", datumOvereni);
            iu.Add("zmena_id", new GDecimal(decimal.Zero));
            iu.AddDZ(new GInt16(100));
            // The table is named with its vas schema here.
            iu.RunInsertOrUpdate(Database, "vas.szrsakt", true);
        }

        #region Pomocné metody pro práci s filtry

        /// <summary>
        /// Převede filtry na where podmínku
        /// </summary>
        private GWhereBuilder PripravAsyncPozadavkuFiltry(params GFilter<FiltrAsyncPozadavku>[] filters)
        {
            // The filters may be empty, giving a builder with no conditions; the caller then adds
            // ( 1 = 1 ).
            GWhereBuilder wb = new GWhereBuilder();
            // Each filter becomes one condition on the szrsasc column named after the enum member,
            // written in the column's form (IszrZadostId -> iszr_zadost_id).
            foreach (GFilter<FiltrAsyncPozadavku> filtr in filters)
            {
                // The GWhere is created from the filter, and only its Column is set here.
                GWhere where = new GWhere(filtr);
                // The Aifo member is used exactly as its enum name, giving szrsasc.Aifo. The
                // general path below would lower-case it to szrsasc.aifo.
                if (filtr.FilterId == FiltrAsyncPozadavku.Aifo)
                {
                    where.Column = "szrsasc." + filtr.FilterId.ToString();
                }
                else
                {
                    where.Column = "szrsasc." + System.Text.RegularExpressions.Regex.Replace(filtr.FilterId.ToString(), "(?<=[a-z])(?=[A-Z])", "_").ToLower();
                }
                // Each filter adds one condition, in array order.
                wb.Add(where);
            }
            return wb;
        }
        #endregion
    }
}
