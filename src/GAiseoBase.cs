using System;
using System.Linq;
using Telvovio.General.GeneratedBy;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Diagnostics;
using Telvovio.Gin.ApplicationInterface;


namespace Telvovio.SzrRob.Server
{
	public class GAiseoBase : GAppLogic, IGAiseoBase, GeneratedBy.GALServerGenerator482
	{
		/// <summary>
		/// Metoda získá data o AIFO.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600106, 25600046, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		GSzrAiseoDataSet IGAiseoBase.AiseoData(GString aifo) {
			return AiseoData(aifo, true);
		}
		/// <summary>
		/// Metoda získá data o AIFO.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600106, 25600046, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		public GSzrAiseoDataSet AiseoData(GString aifo, bool newTransaction=false) {
			try {
				if (newTransaction) {ReinitServerContext();}
				return Trans_AiseoData(aifo);
			}
			catch(GException) { throw; }
			catch (Exception ex) { throw new GException(25600106, 25600046, ex); }
			finally {
				if (newTransaction) { CondDbDisconnect();}
			}
		}

		[GTransactionException(25600106, 25600046, typeof(GException))]
		private GSzrAiseoDataSet Trans_AiseoData(GString aifo) 
		{
			// kontrola not null parametru
			if (aifo == null || aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(25600109, MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
			}

			GSzrAiseoDataSet resultDataSet = new GSzrAiseoDataSet();
			string sql_col = "SELECT szrsieo.aifo, szrsieo.nahradni_aifo, szrsieo.rc, szrsieo.jmeno, szrsieo.prijmeni, szrsieo.datum_narozeni, szrsieo.datum_umrti, szrsieo.pohlavi, szrsieo.rodne_prijm, szrsieo.rod_stav_kod, szrsieo.rod_stav_txt, szrsieo.rod_stav_pl, szrsieo.stav_dat_kod, szrsieo.stav_dat_txt, szrsieo.st_obcan_txt, szrsieo.typ_pobyt_kod, szrsieo.typ_pobyt_txt, szrsieo.st_obcan_csu, szrsieo.prohl_umr, szrsieo.umr_interval, szrsieo.stav_osoby_do, szrsieo.umr_platnost, szrsieo.umr_dat_npm, szrsieo.umr_cj, szrsieo.tpcrod, szrsieo.tpcrdo, szrsieo.os_zpus_kod, szrsieo.os_zpus_txt, szrsieo.os_zpus_promez, szrsieo.os_zpus_przbav, szrsieo.zz_nazev, szrsieo.zz_rc, szrsieo.zz_adresa1, szrsieo.zz_adresa2, szrsieo.zz_adresa3, szrsieo.manzdnpmnepl, szrsieo.manzdnpmneex, szrsieo.manzdnpmrozv, szrsieo.manzzanikumr, szrsieo.partdnpmnepl, szrsieo.partdnpmneex, szrsieo.partdnpmzrus, szrsieo.partzanikumr, szrsieo.umrdatnpm, szrsieo.datum_uzp, szrsieo.osvojeni_pr, szrsieo.ovm, szrsieo.ais, szrsieo.agenda, szrsieo.cas_odpovedi FROM vas.szrsieo szrsieo WHERE ";
			GWhereBuilder where_col = new GWhereBuilder();

			where_col.Add("szrsieo.aifo", GSqlContainer.OperatorSequal, aifo);
			where_col.Add("szrsieo.aktivita = 100");

			FillDataTable(resultDataSet.Szrsieo, sql_col, where_col);

			resultDataSet.Szrsade.Merge(AiseoAdresyData(aifo));

			return resultDataSet;
		}

		/// <summary>
		/// Metoda získá adresy k dané AIFO.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600107, 25600047, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		public GSzrAiseoDataSet.SzrsadeDataTable AiseoAdresyData(GString aifo, bool newTransaction=false) {
			try {
				if (newTransaction) {ReinitServerContext();}
				return Trans_AiseoAdresyData(aifo);
			}
			catch(GException) { throw; }
			catch (Exception ex) { throw new GException(25600107, 25600047, ex); }
			finally {
				if (newTransaction) { CondDbDisconnect();}
			}
		}

		[GTransactionException(25600107, 25600047, typeof(GException))]
		private GSzrAiseoDataSet.SzrsadeDataTable Trans_AiseoAdresyData(GString aifo) 
		{
			// kontrola not null parametru
			if (aifo == null || aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(25600110, MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
			}

			GSzrAiseoDataSet resultDataSet = new GSzrAiseoDataSet();

			string sql_col = "SELECT szrsade.aifo, szrsade.typ_ade, " +
				"(select szrcade.typ_ade_txt from vas.szrcade szrcade where szrcade.typ_ade = szrsade.typ_ade) as typ_ade_txt, " +
				"szrsade.por_cislo, szrsade.cislo_domu, szrsade.cislo_domu_dr, szrsade.cislo_o, szrsade.cislo_oznak, szrsade.psc, szrsade.adr_statut_kod, szrsade.adr_statut_txt, szrsade.ulice_kod, szrsade.ulice_txt, szrsade.c_obec_kod, szrsade.c_obec_txt, szrsade.mc_obec_kod, szrsade.mc_obec_txt, szrsade.obec_kod, szrsade.obec_txt, szrsade.okres_kod, szrsade.okres_txt, szrsade.sp_obec_kod, szrsade.sp_obec_txt, szrsade.typ_pobytu_kod, szrsade.typ_pobytu_txt, szrsade.typ_pobytu_od, szrsade.c_obec_csu, szrsade.mc_obec_csu, szrsade.obec_csu, szrsade.okres_csu, szrsade.sp_obec_csu, szrsade.stat_kod, szrsade.stat_txt, ";
			if (ServerContext.TestMinDbVersion(374, 4, 23))
			{
				sql_col +=" szrsade.stat_csu, ";
			}
	sql_col +="szrsade.ovm, szrsade.ais, szrsade.agenda, szrsade.cas_odpovedi " +
				"FROM vas.szrsade szrsade " +
				"WHERE ";
			GWhereBuilder where_col = new GWhereBuilder();

			where_col.Add("szrsade.aifo", GSqlContainer.OperatorSequal, aifo);
			where_col.Add("szrsade.aktivita = 100");

			FillDataTable(resultDataSet.Szrsade, sql_col, where_col);

			return resultDataSet.Szrsade;
		}

		/// <summary>
		/// Metoda získá data (pouze pro zobrazení) o AIFO.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600108, 25600048, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		GSzrAiseoSezDataSet IGAiseoBase.AiseoVazbyAifo(GString aifo) {
			return AiseoVazbyAifo(aifo, true);
		}
		/// <summary>
		/// Metoda získá data (pouze pro zobrazení) o AIFO.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600108, 25600048, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		public GSzrAiseoSezDataSet AiseoVazbyAifo(GString aifo, bool newTransaction=false) {
			try {
				if (newTransaction) {ReinitServerContext();}
				return Trans_AiseoVazbyAifo(aifo);
			}
			catch(GException) { throw; }
			catch (Exception ex) { throw new GException(25600108, 25600048, ex); }
			finally {
				if (newTransaction) { CondDbDisconnect();}
			}
		}

		[GTransactionException(25600108, 25600048, typeof(GException))]
		private GSzrAiseoSezDataSet Trans_AiseoVazbyAifo(GString aifo) 
		{
			// kontrola not null parametru
			if (aifo == null || aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(25600111, MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
			}

			GSzrAiseoSezDataSet resultDataSet = new GSzrAiseoSezDataSet();
			string sql_col = "SELECT szrsieo.aifo, szrsieo.nahradni_aifo, szrvaeo.typ_vaifo, " +
					"(select szrcveo.typ_vaifo_txt from vas.szrcveo szrcveo where szrcveo.typ_vaifo = szrvaeo.typ_vaifo) as typ_vaifo_txt, " +
					"szrsieo.rc, szrsieo.jmeno, szrsieo.prijmeni, szrsieo.datum_narozeni, szrsieo.datum_umrti, szrsieo.pohlavi, szrsieo.rodne_prijm, szrsieo.rod_stav_kod, szrsieo.rod_stav_txt, szrsieo.rod_stav_pl, szrsieo.stav_dat_kod, szrsieo.stav_dat_txt, szrsieo.st_obcan_txt, szrsieo.typ_pobyt_kod, szrsieo.typ_pobyt_txt, szrsieo.st_obcan_csu, szrsieo.prohl_umr, szrsieo.umr_interval, szrsieo.stav_osoby_do, szrsieo.umr_platnost, szrsieo.umr_dat_npm, szrsieo.umr_cj, szrsieo.tpcrod, szrsieo.tpcrdo, szrsieo.os_zpus_kod, szrsieo.os_zpus_txt, szrsieo.os_zpus_promez, szrsieo.os_zpus_przbav, szrsieo.zz_nazev, szrsieo.zz_rc, szrsieo.zz_adresa1, szrsieo.zz_adresa2, szrsieo.zz_adresa3, szrsieo.manzdnpmnepl, szrsieo.manzdnpmneex, szrsieo.manzdnpmrozv, szrsieo.manzzanikumr, szrsieo.partdnpmnepl, szrsieo.partdnpmneex, szrsieo.partdnpmzrus, szrsieo.partzanikumr, szrsieo.umrdatnpm, szrsieo.datum_uzp, szrsieo.osvojeni_pr, szrsieo.ovm, szrsieo.ais, szrsieo.agenda, szrsieo.cas_odpovedi " +
							"FROM vas.szrsieo szrsieo, vas.szrvaeo szrvaeo WHERE ";
			GWhereBuilder where_col = new GWhereBuilder();

			where_col.Add("szrvaeo.aifo", GSqlContainer.OperatorSequal, aifo);
			where_col.Add("szrsieo.aifo = szrvaeo.aifo_vzb");
			where_col.Add("szrsieo.aktivita = 100");
			where_col.Add("szrvaeo.aktivita = 100");

			FillDataTable(resultDataSet.Szrvieo, sql_col, where_col);

			return resultDataSet;
		}

		/// <summary>
		/// Metoda získá adresy k dané AIFO včetně kompletních informací o místě bydliště a pobytu.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="typAde"></param>
		/// <param name="porCislo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600112, 25600049, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		GSzrAiseoDetAdeDataSet IGAiseoBase.AiseoDetailAdresyData(GString aifo, GInt16 typAde, GInt16 porCislo) {
			return AiseoDetailAdresyData(aifo, typAde, porCislo, true);
		}
		/// <summary>
		/// Metoda získá adresy k dané AIFO včetně kompletních informací o místě bydliště a pobytu.
		/// 
		/// </summary>
		/// <param name="aifo"></param>
		/// <param name="typAde"></param>
		/// <param name="porCislo"></param>
		/// <param name="newTransaction">Příznak zahájení nové transakce.</param>
		/// <returns></returns>
		[DebuggerNonUserCode()]
		[GTransactionException(25600112, 25600049, typeof(GException))]
		[GeneratedCode("GALServerGenerator482", "488.3.0.0")]
		public GSzrAiseoDetAdeDataSet AiseoDetailAdresyData(GString aifo, GInt16 typAde, GInt16 porCislo, bool newTransaction=false) {
			try {
				if (newTransaction) {ReinitServerContext();}
				return Trans_AiseoDetailAdresyData(aifo, typAde, porCislo);
			}
			catch(GException) { throw; }
			catch (Exception ex) { throw new GException(25600112, 25600049, ex); }
			finally {
				if (newTransaction) { CondDbDisconnect();}
			}
		}

		[GTransactionException(25600112, 25600049, typeof(GException))]
		private GSzrAiseoDetAdeDataSet Trans_AiseoDetailAdresyData(GString aifo, GInt16 typAde, GInt16 porCislo) 
		{
			// kontrola not null parametru
			if (aifo == null || aifo.IsNullOrEmpty)
			{
				throw new GArgumentNullException(25600113, MethodInfo.GetCurrentMethod().GetParameters()[0].Name);
			}
			// kontrola not null parametru
			if (typAde == null || typAde.IsNull)
			{
				throw new GArgumentNullException(25600114, MethodInfo.GetCurrentMethod().GetParameters()[1].Name);
			}
			// kontrola not null parametru
			if (porCislo == null || porCislo.IsNull)
			{
				throw new GArgumentNullException(25600115, MethodInfo.GetCurrentMethod().GetParameters()[2].Name);
			}

			GSzrAiseoDetAdeDataSet resultDataSet = new GSzrAiseoDetAdeDataSet();
			string sql_col = "SELECT szrsade.aifo, szrsade.typ_ade, " +
								"(select szrcade.typ_ade_txt from vas.szrcade szrcade where szrcade.typ_ade = szrsade.typ_ade) as typ_ade_txt, " +
								"szrsade.por_cislo, szrsade.cislo_domu, szrsade.cislo_domu_dr, szrsade.cislo_o, szrsade.cislo_oznak, szrsade.psc, szrsade.adr_statut_kod, szrsade.adr_statut_txt, szrsade.ulice_kod, szrsade.ulice_txt, szrsade.c_obec_kod, szrsade.c_obec_txt, szrsade.mc_obec_kod, szrsade.mc_obec_txt, szrsade.obec_kod, szrsade.obec_txt, szrsade.okres_kod, szrsade.okres_txt, szrsade.sp_obec_kod, szrsade.sp_obec_txt, szrsade.typ_pobytu_kod, szrsade.typ_pobytu_txt, szrsade.typ_pobytu_od, szrsade.c_obec_csu, szrsade.mc_obec_csu, szrsade.obec_csu, szrsade.okres_csu, szrsade.sp_obec_csu, szrsade.stat_kod, szrsade.stat_txt, ";
			if (ServerContext.TestMinDbVersion(374, 4, 23)) 
			{
				sql_col += " szrsade.stat_csu, ";
			}
			sql_col += "szrsade.ovm, szrsade.ais, szrsade.agenda, szrsade.cas_odpovedi " +
								"FROM vas.szrsade szrsade WHERE ";
			GWhereBuilder where_col = new GWhereBuilder();

			where_col.Add("szrsade.aifo", GSqlContainer.OperatorSequal, aifo);
			where_col.Add("szrsade.typ_ade", GSqlContainer.OperatorSequal, typAde);
			where_col.Add("szrsade.por_cislo", GSqlContainer.OperatorSequal, porCislo);

			FillDataTable(resultDataSet.Szrsade, sql_col, where_col);

			return resultDataSet;
		}

	}
}
