using System;
using Telvovio.General;
using Database;
using Telvovio.Iszr.Interface;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;

namespace Telvovio.SzrRob.Server {
	/// <summary>
	/// Třída obsahuje kód tzv. sdíleného serveru SZR+. Jsou zde deklarovány / definovány
	/// metody implementující komunikace s SZR+IS aneb využité metody webových služeb.
	/// </summary>
	public class GSzrCommon : GAppLogic, IGSzrCommon, IGISZRConfigurable {

		/// <summary>
		/// Uložená konfigurace aplikačního serveru pro IsZR.
		/// </summary>
		protected ISZRConfiguration m_iszrConfig { get; set; }

		/// <summary>
		/// Logging settings for the register API calls; set and read through SetCallLogConfig and
		/// GetCallLogConfig.
		/// </summary>
		protected ISZRCallLogInformation m_iszrCallLogConfig { get; set; }

		/// <summary>
		/// Starts empty so ErrInfoTxt never returns null.
		/// </summary>
		protected string m_sErrInfoTxt = "";

		public string ErrInfoTxt {
			get { return m_sErrInfoTxt; }
		}

		/// <summary>
		/// Nastavení konfigurace aplikačního serveru pro IsZR.
		/// </summary>
		/// <param name="iszrConfig">Konfigurace.</param>
		public void SetConfig(ISZRConfiguration iszrConfig) {
			m_iszrConfig = iszrConfig;
		}

		/// <summary>
		/// Navrácení konfigurace aplikačního serveru pro IsZR.
		/// </summary>
		/// <returns></returns>
		public ISZRConfiguration GetConfig() {
			return m_iszrConfig;
		}

		public void SetCallLogConfig(ISZRCallLogInformation callLogInformation) {
			m_iszrCallLogConfig = callLogInformation;
		}

		/// <summary>
		/// Navrácení konfigurace logování API SZR+.
		/// </summary>
		/// <returns></returns>
		public ISZRCallLogInformation GetCallLogConfig() {
			return m_iszrCallLogConfig;
		}

		/// <summary>
		/// Transakční funkce ověřující, zda je povoleno nahrávání fotek a dokladu IZR.
		/// </summary>
		/// <returns></returns>
		public GBoolean Trans_JePovolenoNacitaniFotekADokladu() {
			// Reads the permission only for the current session's function and the default agenda,
			// and only from rows with aktivita 100.
			GInt16 aktivita = SQL.SelectGInt16(
				"Select s_prist_aiseop FROM vas.szrvaro Where ixs_fun = ? AND agenda = ? AND aktivita = 100 ",
				SharedLogic.SessionInfo.IxsFun,
				SharedLogic.GetIszrDefaultAgenda()
			);

			// Any non-zero value allows loading; the result is true or false only.
			return aktivita != 0;
		}

		/// <summary>
		/// Pomocná metoda přemapování typu StavType na reálný hodnotu pro úložiště.
		/// </summary>
		/// <param name="stav"></param>
		/// <returns></returns>
		protected GInt16 VratStavTypeIszr(StavType stav) {
			GInt16 stavDb = new GInt16(0);

			// Matches on the enum name as text, so renaming a StavType member silently maps it to
			// 0.
			switch (stav.ToString()) {
				// Stored codes: nedefinovany 0, spravny 10, nespravny 20, nespravnyTvar 30;
				// unknown values fall back to 0.
				case "nedefinovany":
					stavDb = new GInt16(0);
					break;
				case "spravny":
					stavDb = new GInt16(10);
					break;
				case "nespravny":
					stavDb = new GInt16(20);
					break;
				case "nespravnyTvar":
					stavDb = new GInt16(30);
					break;
				default:
					stavDb = new GInt16(0);
					break;
			}

			return stavDb;
		}

		/// <summary>
		/// Transakční funkce vracející počet dotazů asynchronní žádosti.
		/// </summary>
		/// <param name="iszrZadostId"></param>
		/// <returns></returns>
		private GInt16 Trans_VratPocetDotazuAsync(GString iszrZadostId) {
			// Starts at 0; the query writes into this same object, so it remains 0 when no row
			// exists for the request id.
			GInt16 pocetDotazu = new GInt16(0);

			SQL.SelectImmediate(
				"SELECT szrsasc.pocet_dotazu " +
				" FROM vas.szrsasc szrsasc " +
				" WHERE " +
				" szrsasc.iszr_zadost_id = ? ", new IGDbType[] { iszrZadostId }, new IGDbType[] { pocetDotazu });

			return pocetDotazu;
		}
		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <returns></returns>
		private GString Trans_VratSeznamUdajuISEO(GString agenda, GString role) {

			// Capacity of 254 characters for the value read from the database.
			GString seznamUdaju = new GString((ushort)254);

			// Povoleno konkrétně dotaz v dané agendě a roli
			if (role != GString.Null && !role.IsNullOrEmpty) {
				// The agenda-and-role row is queried only when a role is supplied.
				SQL.SelectImmediate(
					"SELECT szrsagr.seznam_udaju_iseo " +
					" FROM vas.szrsagr szrsagr " +
					" WHERE " +
					" szrsagr.agenda = ? AND " +
					" szrsagr.agendova_role = ? ", new IGDbType[] { agenda, role }, new IGDbType[] { seznamUdaju });
			}
			// Povoleno dotaz v dané agendě
			if (seznamUdaju.Trim().IsNullOrEmpty) {
				// Falls back to the agenda-wide list whenever the role row is missing or blank,
				// including when no role was given.
				SQL.SelectImmediate(
					"SELECT szrsage.seznam_udaju_iseo " +
					" FROM vas.szrsage szrsage " +
					" WHERE " +
					" szrsage.agenda = ?", new IGDbType[] { agenda }, new IGDbType[] { seznamUdaju });
			};

			return seznamUdaju;
		}

		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <returns></returns>
		private GString Trans_VratSeznamUdajuAisEop(GString agenda, GString role) {

			// Complete list of identity-card items, used whenever the database has no
			// role-specific list.
			GString seznamUdajuDefault = "EopJmeno EopJmenoOP EopPrijmeni EopPrijmeniOP EopRodneCislo EopDatumNarozeni EopDatumUmrti EopPohlavi EopObcanstvi EopRodinnyStav EopMistoNarozeni EopOSvepr EopAdresaPobytu EopTPDatumOd EopTPDatumZrus EopTPDatumUk EopOPTitul EopOPCislo EopOPSerie EopOPZadostCislo EopOPDatumVydani EopOPDatumPrevzeti EopOPDatumUkonPlatnost EopOPDatumSkartace EopOPVydal EopOPCipCislo EopOPStavDokladu EopOPBok EopOPBokZmena EopOPZablokovaniBOK EopOPOdblokovaniBOK EopOPBlokaceSZR EopOPZtracene EopOPOdcizene EopOPZnicene EopOPNeplatne EopOPPotvrzeni EopOPZadost EopOPEIdentifikace EopDatovaSchranka EopOPAktivaceCip EopOPDeaktivaceCip EopOPKomunikace";
			GString seznamUdaju = new GString((ushort)254);
			// The per-role column is read only when the database is at least version 390.4.35;
			// older schemas always get the full default list.
			if (ServerContext.TestMinDbVersion(390, 4, 35)) {

				// Povoleno konkrétně dotaz v dané agendě a roli
				SQL.SelectImmediate(
					"SELECT szrsagr.sezn_udaju_aiseop " +
					" FROM vas.szrsagr szrsagr " +
					" WHERE " +
					" szrsagr.agenda = ? AND " +
					" szrsagr.agendova_role = ? ", new IGDbType[] { agenda, role }, new IGDbType[] { seznamUdaju });

				// A missing or blank role row also falls back to the full default list.
				if (seznamUdaju.Trim().IsNullOrEmpty) {
					seznamUdaju = seznamUdajuDefault;
				}
			} else {
				seznamUdaju = seznamUdajuDefault;
			}

			return seznamUdaju;
		}

		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <returns></returns>
		public GString Trans_VratSeznamUdajuDleRole(GString agenda, GString role) {

			// No fallback here: a missing row for the agenda and role returns an empty value.
			GString seznamUdaju = new GString((ushort)254);
			SQL.SelectImmediate(
				"SELECT szrsagr.seznam_udaju " +
				" FROM vas.szrsagr szrsagr " +
				" WHERE " +
				" szrsagr.agenda = ? AND " +
				" szrsagr.agendova_role = ? ", new IGDbType[] { agenda, role }, new IGDbType[] { seznamUdaju });
			return seznamUdaju;
		}
		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <returns></returns>
		public GString Trans_VratSeznamUdajuAISC(GString agenda, GString role) {

			// Complete list of population-register items, used whenever the database has no
			// role-specific list.
			GString seznamUdajuDefault = "RodneCisloAISC JmenoAISC " +
				"PrijmeniAISC " +
				"RodnePrijmeniAISC " +
				"OstatniJmenaAISC " +
				"StatniPrislusnostAISC " +
				"DatumNarozeniAISC " +
				"MistoNarozeniAISC " +
				"DatumUmrtiAISC " +
				"MistoUmrtiAISC " +
				"PohlaviAISC " +
				"AdresaPobytuAISC " +
				"TypPobytuAISC " +
				"PovoleniPobytuAISC " +
				"SkutecnyPobytAISC " +
				"PravniZpusobilostAISC " +
				"VyhosteniAISC " +
				"RodinnyStavAISC " +
				"MistoManzelstviPartnerstviAISC " +
				"PartnerAISC " +
				"MatkaAISC " +
				"OtecAISC " +
				"DorucovaciAdresaAISC " +
				"OsvojeniAISC " +
				"UkonceniManzelstviPartnerstviAISC " +
				"ObcanstviPartneraAISC " +
				"DetiAISC " +
				"DetiMistoNarozeniAISC " +
				"DetiObcanstviAISC " +
				"RodiceObcanstviAISC " +
				"ZakonnyZastupceAISC " +
				"OsobyDlePismeneUAISC " +
				"DrivejsiJmenaPrijmeniAISC " +
				"DrivejsiRodnaCislaAISC " +
				"DrivejsiRodnaPrijmeniAISC " +
				"ZmenaPohlaviAISC " +
				"PredchoziMistaPobytuAISC " +
				"PredchoziManzelstviPartnerstviAISC " +
				"StatniIntegracniProgramAISC " +
				"VolbyAISC " +
				"ZamestnaniAISC " +
				"RodiceOsvojenceAISC " +
				"NezvestnostAISC " +
				"ZakazPobytuAISC " +
				"AdresaUraduAISC " +
				"Osvojenec.TypOsvojeniAISC " +
				"Osvojenec.PuvodniRodneCisloAISC " +
				"Osvojenec.PuvodniJmenoAISC " +
				"Osvojenec.PuvodniPrijmeniAISC " +
				"Osvojenec.OsvojitelkaDatumDoAISC " +
				"Osvojenec.OsvojitelkaDatumOdAISC " +
				"Osvojenec.OsvojitelDatumOdAISC " +
				"Osvojenec.OsvojitelDatumDoAISC " +
				"Osvojenec.OtecRodneCisloAISC " +
				"Osvojenec.OtecDatumNarozeniAISC " +
				"Osvojenec.OtecJmenoAISC " +
				"Osvojenec.OtecPrijmeniAISC " +
				"Osvojenec.OtecRodnePrijmeniAISC " +
				"Osvojenec.OtecLokálníAifoAISC " +
				"Osvojenec.MatkaRodneCisloAISC " +
				"Osvojenec.MatkaDatumNarozeniAISC " +
				"Osvojenec.MatkaJmenoAISC " +
				"Osvojenec.MatkaPrijmeniAISC " +
				"Osvojenec.MatkaRodnePrijmeniAISC " +
				"Osvojenec.MatkaLokálníAifoAISC " +
				"AdresaPobytu " +
				"DatovaSchrankaROB " +
				"DatumNarozeni " +
				"DatumUmrti " +
				"DatumPravniMociUmrti " +
				"Doklad " +
				"DorucovaciAdresa " +
				"Jmeno " +
				"MistoNarozeni " +
				"MistoUmrti " +
				"Obcanstvi " +
				"Prijmeni " +
				"OsvojeneDetiAISC " +
				"ZivyMrtvyAISC";

			GString seznamUdaju = new GString((ushort)254);
			// The version test takes two triples, 388.4.15 and 390.0.2, which may cover separate
			// release lines; only when it passes is the seznam_udaju_isc column read.
			if (ServerContext.TestMinDbVersion(388, 4, 15, 390, 0, 2)) {

				// Povoleno konkrétně dotaz v dané agendě a roli
				SQL.SelectImmediate(
					"SELECT szrsagr.seznam_udaju_isc " +
					" FROM vas.szrsagr szrsagr " +
					" WHERE " +
					" szrsagr.agenda = ? AND " +
					" szrsagr.agendova_role = ? ", new IGDbType[] { agenda, role }, new IGDbType[] { seznamUdaju });

				if (seznamUdaju.Trim().IsNullOrEmpty) {
					seznamUdaju = seznamUdajuDefault;
				}
			} else {
				seznamUdaju = seznamUdajuDefault;
			}
			return seznamUdaju;
		}

		/// <summary>
		/// Transakční funkce vracející aktivitu dané agendy.
		/// </summary>
		/// <param name="agenda"></param>
		/// <returns></returns>
		private GInt16 Trans_VratAktivituAgendy(GString agenda) {

			// 900 is the value used when the agenda has no row or the stored value is null, so
			// callers always receive a number.
			GInt16 aktivita = new GInt16(900);

			// Povoleno dotaz v dané agendě
			SQL.SelectImmediate(
				"SELECT szrsage.aktivita " +
				" FROM vas.szrsage szrsage " +
				" WHERE " +
				" szrsage.agenda = ? ", new IGDbType[] { agenda }, new IGDbType[] { aktivita });

			if (aktivita == null || aktivita.IsNull) {
				aktivita = new GInt16(900);
			}

			return aktivita;
		}

		/// <summary>
		/// Through the interface the check always runs in its own transaction and connection.
		/// </summary>
		GBoolean IGSzrCommon.JePovolenoNacitaniFotekADokladu() {
			return JePovolenoNacitaniFotekADokladu(true);
		}

		/// <summary>
		/// Metody pro ověření povolení nahrávání fotek IZR.
		/// </summary>
		/// <returns></returns>
		public GBoolean JePovolenoNacitaniFotekADokladu(bool newTransaction = false) {
			// With newTransaction the server context is reinitialised before the query and the
			// connection released in finally, even on error; without it the caller's open
			// transaction is used.
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_JePovolenoNacitaniFotekADokladu();
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}
		/// <summary>
		/// Same transaction pattern as above; returns 0 when no record exists for the request id.
		/// </summary>
		public GInt16 VratPocetDotazuAsync(GString iszrZadostId, bool newTransaction = false) {
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_VratPocetDotazuAsync(iszrZadostId);
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}


		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <param name="newTransaction"></param>
		/// <returns></returns>
		public GString VratSeznamUdajuISEO(GString agenda, GString role, bool newTransaction = false) {
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_VratSeznamUdajuISEO(agenda, role);
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}

		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <param name="newTransaction"></param>
		/// <returns></returns>
		public GString VratSeznamUdajuAisEop(GString agenda, GString role, bool newTransaction = false) {
			// Never returns an empty list: it falls back to the full default item list.
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_VratSeznamUdajuAisEop(agenda, role);
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}

		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <param name="newTransaction"></param>
		/// <returns></returns>
		public GString VratSeznamUdajuDleRole(GString agenda, GString role, bool newTransaction = false) {
			// Unlike the ISEO and AisEop variants, returns empty when no row exists for the agenda
			// and role.
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_VratSeznamUdajuDleRole(agenda, role);
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}

		/// <summary>
		/// Transakční funkce zjišťující, zda je požadavek provedený v dané agendě a její roli povolený, které systémové údaje budou zadali do webové služby.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="role"></param>
		/// <param name="newTransaction"></param>
		/// <returns></returns>
		public GString VratSeznamUdajuAISC(GString agenda, GString role, bool newTransaction = false) {
			// Never returns an empty list: it falls back to the full default item list.
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_VratSeznamUdajuAISC(agenda, role);
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}

		/// <summary>
		/// Vrací aktivitu dané agendy.
		/// </summary>
		/// <param name="agenda"></param>
		/// <param name="newTransaction"></param>
		/// <returns></returns>
		public GInt16 VratAktivituAgendy(GString agenda, bool newTransaction = false) {
			// Returns 900 for an unknown agenda or a null stored value.
			try {
				if (newTransaction)
					ReinitServerContext();

				return Trans_VratAktivituAgendy(agenda);
			} catch (GException) {
				throw;
			} catch (Exception ex) {
				throw GetUnexpectedException(ex);
			} finally {
				if (newTransaction)
					CondDbDisconnect();
			}
		}
	}
}
