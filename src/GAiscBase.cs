/*
 * Loads everything stored for one person, keyed by aifo, from four tables in the vas schema: the
 * main person row, addresses, citizenship records and representatives. Each public method is a
 * wrapper around a private Trans_ method that runs the SQL. The wrapper can reinitialise the
 * server context first and call CondDbDisconnect afterwards. It also turns any failure that is not
 * a GException into one with fixed codes. Trans_AiscData fills the person table itself and pulls
 * the other tables through the public loaders with newTransaction left false, so every query runs
 * in the caller's context.
 */
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using System;
using static Telvovio.SzrRob.Interface.GSzrAiscDataSet;

namespace Telvovio.SzrRob.Server
{
    /// <summary>
    /// Třída pro načítání dat z AISC, i bez ISIR pro tuzemsko.
    /// </summary>
    public class GAiscBase : GAppLogic, IGAiscBase, Telvovio.General.GeneratedBy.GALServerGenerator482
    {
        #region Constructors and destructors
        /// <summary>
        /// Sets no state of its own; queries go through the inherited FillDataTable and
        /// ServerContext.
        /// </summary>
        public GAiscBase()
        {
        }
        #endregion Constructors and destructors

        #region Service declarations.

        #region AiscData
        /// <summary>
        /// Načtení dat z AISC podle aifo.
        /// </summary>
        /// <param name="aifo">Jedinečný identifikátor AIFO pro fyzickou osobu.</param>
        /// <returns>DataSet</returns>
        [GTransactionException(25600078, 25600036, typeof(GException))]
        private GSzrAiscDataSet Trans_AiscData(GString aifo)
        {
            // A new dataset is built on every call, so nothing is cached between lookups of the
            // same aifo.
            GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();

            // The statement ends in WHERE with no condition; the conditions come from
            // whereBuilder, which FillDataTable receives together with this text.
            string sqlComm = "SELECT szrsisc.aifo, szrsisc.stav_aifo, szrsisc.jmeno, szrsisc.stav_jmeno, szrsisc.prijmeni, szrsisc.stav_prijmeni, szrsisc.datum_narozeni, szrsisc.stav_datum_naroz, szrsisc.datum_umrti, szrsisc.stav_datum_umrti, szrsisc.dat_prav_moc_umrti, szrsisc.stav_dat_pra_umr, szrsisc.rc, szrsisc.ostatni_jmena, szrsisc.pohlavi, szrsisc.rodne_prijmeni, szrsisc.rod_stav_kod, szrsisc.rod_stav_nazev, szrsisc.rod_stav_dat_od, szrsisc.skut_pobyt_dat_od, szrsisc.skut_pobyt_dat_do, szrsisc.konec_pobytu_kod, szrsisc.konec_pobytu_nazev, szrsisc.povol_pobyt_cislo, szrsisc.povol_pobyt_dat_od, szrsisc.povol_pobyt_dat_do, szrsisc.prav_zp_kod, szrsisc.prav_zp_nazev, szrsisc.prav_zp_popis, szrsisc.typ_pobytu_kod, szrsisc.typ_pobytu_nazev, szrsisc.zarazen_do_sip, szrsisc.zivy, szrsisc.minule_pohl_dat, szrsisc.cas_odpovedi, szrsisc.nahradni_aifo FROM vas.szrsisc szrsisc WHERE ";
            GWhereBuilder whereBuilder = new GWhereBuilder();
            // The aifo is passed to the builder as a value rather than pasted into the SQL text,
            // while the second clause is raw text restricting rows to aktivita 100.
            whereBuilder.Add("szrsisc.aifo", GData.Equal, aifo);
            whereBuilder.Add("szrsisc.aktivita = 100");

            // Only Szrlisc is filled here; the next steps merge in the tables returned by the
            // sibling loaders, each run as its own query on the same aifo.
            FillDataTable(szrAiscDataSet.Szrlisc, sqlComm, whereBuilder);

            //Adresy
            szrAiscDataSet.Szrladc.Merge(AiscAdresyData(aifo));
            //Obcanství
            szrAiscDataSet.Szrlocz.Merge(AiscObcanstviData(aifo));
            // When this database version check fails, AiscZastupciData is never called and Szrszak
            // stays empty in the returned dataset.
            if (ServerContext.TestMinDbVersion(390, 4, 12))
            {
                //Zastupci
                szrAiscDataSet.Szrszak.Merge(AiscZastupciData(aifo));
            }
            // An aifo with no active rows gives a dataset with empty tables, not an exception.
            return szrAiscDataSet;
        }
        #endregion AiscData

        #region AiscAdresyData
        /// <summary>
        /// !Načtení adres pro položku aifo z tabulky szrsadc.
        /// </summary>
        /// <param name="aifo">Jedinečný identifikátor AIFO pro fyzickou osobu.</param>
        /// <returns>SzrladcDataTable</returns>
        [GTransactionException(25600079, 25600036, typeof(GException))]
        private SzrladcDataTable Trans_AiscAdresyData(GString aifo)
        {
            // The dataset exists only to supply a typed Szrladc table; the caller gets that table,
            // which still belongs to this dataset.
            GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();

            // typ_adc_txt comes from a correlated subquery on szrcadc by typ_adc; an address whose
            // type has no row there gets a null text.
            string sqlComm = "SELECT szrsadc.aifo, szrsadc.stav_adc, szrsadc.por_cislo, szrsadc.typ_adc, (select szrcadc.typ_adc_txt from vas.szrcadc szrcadc where szrcadc.typ_adc = szrsadc.typ_adc) as typ_adc_txt, szrsadc.typ_dor_adr, szrsadc.idam, szrsadc.pcd, szrsadc.psc, szrsadc.ulice, szrsadc.cast_obce, szrsadc.mestska_cast, szrsadc.prazsky_obvod, szrsadc.kod_obce, szrsadc.obec, szrsadc.kod_okresu, szrsadc.okres, szrsadc.cislo_domovni, szrsadc.druh_cisla_domov, szrsadc.cislo_orientacni, szrsadc.znak_cisla_orien, szrsadc.datum_od, szrsadc.datum_do, szrsadc.adresa, szrsadc.kod_statu, szrsadc.kod_statu_csu, szrsadc.stat, szrsadc.misto FROM vas.szrsadc szrsadc WHERE ";
            GWhereBuilder whereBuilder = new GWhereBuilder();
            whereBuilder.Add("szrsadc.aifo", GData.Equal, aifo);
            whereBuilder.Add("szrsadc.aktivita = 100");

            // Filters the same way as the person query: matching aifo and aktivita 100.
            FillDataTable(szrAiscDataSet.Szrladc, sqlComm, whereBuilder);
            return szrAiscDataSet.Szrladc;
        }
        #endregion AiscAdresyData

        #region AiscObcanstviData

        /// <summary>
        /// !Nactení údajů b občanství pro položku aifo z tabulky szrsocz.
        /// </summary>
        /// <param name="aifo">Jedinečný identifikátor AIFO pro fyzickou osobu.</param>
        [GTransactionException(25600080, 25600036, typeof(GException))]
        private SzrloczDataTable Trans_AiscObcanstviData(GString aifo)
        {
            // Same pattern as the address loader, here returning the typed Szrlocz table.
            GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();

            // Unlike the address and representative queries, this one adds no lookup text; only
            // the stored code and name columns are read.
            string sqlComm = "SELECT szrsocz.aifo, szrsocz.stav_ocz, szrsocz.por_cislo, szrsocz.typ_ocz, szrsocz.kod, szrsocz.nazev, szrsocz.kod_csu FROM vas.szrsocz szrsocz WHERE ";
            GWhereBuilder whereBuilder = new GWhereBuilder();
            whereBuilder.Add("szrsocz.aifo", GData.Equal, aifo);
            whereBuilder.Add("szrsocz.aktivita = 100");

            FillDataTable(szrAiscDataSet.Szrlocz, sqlComm, whereBuilder);
            return szrAiscDataSet.Szrlocz;
        }
        #endregion AiscObcanstviData

        #region AiscNahZastData

        /// <summary>
        /// !Načtení dat o zastupcích pro položku aifo z tabulky szrszak.
        /// </summary>
        /// <param name="aifo">Jedinečný identifikátor AIFO pro fyzickou osobu.</param>
        [GTransactionException(34200042, 34200042, typeof(GException))]
        private SzrszakDataTable Trans_AiscZastupciData(GString aifo)
        {
            // Same pattern again, returning the typed Szrszak table.
            GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();

            //změna ZENDESK #1059 dle RFC#138 (SZR12 #6898)
            string sqlComm = "SELECT szrszak.aifo, szrszak.por_cislo, szrszak.typ_vzta, szrszak.nahradni_aifo, szrszak.aifo_zas, szrszak.nazev, szrszak.rc, szrszak.dat_nar, szrszak.prijmeni, szrszak.prijmeni_mat, szrszak.jmeno, szrszak.jmeno_mat, szrszak.rod_prij, szrszak.obc_kod, szrszak.obc_nazev, szrszak.obc_kod_csu, (SELECT szrcvzt.typ_vzta_txt FROM vas.szrcvzt szrcvzt WHERE szrszak.typ_vzta = szrcvzt.typ_vzta) AS typ_vzta_txt FROM vas.szrszak szrszak WHERE ";
            GWhereBuilder whereBuilder = new GWhereBuilder();
            whereBuilder.Add("szrszak.aifo", GData.Equal, aifo);
            whereBuilder.Add("szrszak.aktivita = 100");

            FillDataTable(szrAiscDataSet.Szrszak, sqlComm, whereBuilder);
            return szrAiscDataSet.Szrszak;
        }
        #endregion AiscNahZastData
        #endregion Service declarations.

        #region GALServerGenerator482, ISzrRobBase.Telvovio.SzrRob.Interface.IGAiscBase.AiscData
        /// <summary>
        /// Explicit interface implementation, reachable only through IGAiscBase.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "488.3.0.0")]
        [GTransactionException(25600078, 25600036, typeof(GException))]
        SzrRob.Interface.GSzrAiscDataSet Telvovio.SzrRob.Interface.IGAiscBase.AiscData(GString aifo)
        {
            // Callers arriving through the interface always pass true, so they get a fresh server
            // context and a conditional disconnect around the whole load.
            return AiscData(aifo, true);
        }
        #endregion

        #region GALServerGenerator482, IROOT.Telvovio.SzrRob.Interface.GSzrAiscDataSet.AiscData
        /// <summary>
        /// Public entry also used internally; the default false keeps the current context and
        /// connection untouched.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "488.3.0.0")]
        [GTransactionException(25600078, 25600036, typeof(GException))]
        public SzrRob.Interface.GSzrAiscDataSet AiscData(GString aifo, bool newTransaction = false)
        {
            try
            {
                // The reinit must come before the Trans_ call so that every query in the load runs
                // in the new context.
                if (newTransaction) this.ReinitServerContext();
                // Trans_AiscData calls the three other public loaders with newTransaction false,
                // so they neither reinitialise nor disconnect inside this outer call.
                return this.Trans_AiscData(aifo);
            }
            catch (GException) { throw; }
            catch (Exception ex) { throw new GException(25600078, 25600036, ex); }
            finally { if (newTransaction) this.CondDbDisconnect(); }
        }
        #endregion

        #region GALServerGenerator482, IROOT.Telvovio.SzrRob.GSzrAiscDataSet.SzrladcDataTable.AiscAdresyData
        /// <summary>
        /// Address loader wrapper; on failure it wraps with 25600079, matching its attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "488.3.0.0")]
        [GTransactionException(25600079, 25600036, typeof(GException))]
        public SzrRob.Interface.GSzrAiscDataSet.SzrladcDataTable AiscAdresyData(GString aifo, bool newTransaction = false)
        {
            // A GException is rethrown unchanged to keep its codes; any other exception is wrapped
            // with the same code pair as the attribute.
            try
            {
                // Only a caller passing true triggers the reinit and, in the finally block, the
                // CondDbDisconnect.
                if (newTransaction) this.ReinitServerContext();
                return this.Trans_AiscAdresyData(aifo);
            }
            catch (GException) { throw; }
            catch (Exception ex) { throw new GException(25600079, 25600036, ex); }
            finally { if (newTransaction) this.CondDbDisconnect(); }
        }
        #endregion

        #region GALServerGenerator482, IROOT.Telvovio.SzrRob.GSzrAiscDataSet.SzrloczDataTable.AiscObcanstviData
        /// <summary>
        /// Citizenship loader wrapper; on failure it wraps with 25600080, matching its attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "488.3.0.0")]
        [GTransactionException(25600080, 25600036, typeof(GException))]
        public SzrRob.Interface.GSzrAiscDataSet.SzrloczDataTable AiscObcanstviData(GString aifo, bool newTransaction = false)
        {
            try
            {
                // With the default false, the query runs inside whatever context the caller
                // already holds, as when Trans_AiscData merges this table.
                if (newTransaction) this.ReinitServerContext();
                return this.Trans_AiscObcanstviData(aifo);
            }
            catch (GException) { throw; }
            catch (Exception ex) { throw new GException(25600080, 25600036, ex); }
            finally { if (newTransaction) this.CondDbDisconnect(); }
        }
        #endregion

        #region GALServerGenerator482, IROOT.Telvovio.SzrRob.GSzrAiscDataSet.SzrszakDataTable.AiscZastupciData
        /// <summary>
        /// Representative loader wrapper; unlike the other three, it uses 34200042 for both codes
        /// in its attribute and its catch.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("GALServerGenerator482", "488.3.0.0")]
        [GTransactionException(34200042, 34200042, typeof(GException))]
        public SzrRob.Interface.GSzrAiscDataSet.SzrszakDataTable AiscZastupciData(GString aifo, bool newTransaction = false)
        {
            try
            {
                // Called from Trans_AiscData only after the version check passes, and then without
                // a new transaction.
                if (newTransaction) this.ReinitServerContext();
                return this.Trans_AiscZastupciData(aifo);
            }
            catch (GException) { throw; }
            catch (Exception ex) { throw new GException(34200042, 34200042, ex); }
            finally { if (newTransaction) this.CondDbDisconnect(); }
        }
        #endregion
    }
}
