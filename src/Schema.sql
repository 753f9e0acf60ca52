-- Schema vas in its plainest form (SQLite; dates as ISO 8601 text); attached as vas at run time.

-- Version of the schema, read by TestMinDbVersion
CREATE TABLE dbverze (verze_major INTEGER, verze_minor INTEGER, verze_build INTEGER);
INSERT INTO dbverze VALUES (526, 0, 0);

-- ROB: persons, their documents, citizenships and certificates, with their journals
CREATE TABLE szrsrob (
	aifo TEXT,
	adresni_misto_kod INTEGER,
	stav_adr_pobytu INTEGER,
	datum_narozeni TEXT,
	datum_umrti TEXT,
	dat_prav_moc_umrti TEXT,
	jmeno TEXT,
	prijmeni TEXT,
	stav_doruc_adr INTEGER,
	doruc_adr_cr INTEGER,
	doruc_adr_ostatni TEXT,
	stav_misto_naroz INTEGER,
	misto_naroz_cr INTEGER,
	misto_naroz_svet TEXT,
	stav_misto_umrti INTEGER,
	misto_umrti_cr INTEGER,
	misto_umrti_svet TEXT,
	cas_odpovedi TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	stat_kod_naroz INTEGER,
	stat_kod_umrti INTEGER,
	id_ds TEXT,
	misto_nar_obec INTEGER,
	misto_umr_obec INTEGER,
	stav_id_ds INTEGER,
	stav_datum_naroz INTEGER,
	stav_datum_umrti INTEGER,
	stav_dat_pra_umr INTEGER,
	stav_jmeno INTEGER,
	stav_prijmeni INTEGER,
	stav_aifo INTEGER,
	zmn_aifo TEXT,
	zmn_adr_pobytu TEXT,
	zmn_doruc_adr TEXT,
	zmn_misto_naroz TEXT,
	zmn_misto_umrti TEXT,
	zmn_id_ds TEXT,
	zmn_datum_naroz TEXT,
	zmn_datum_umrti TEXT,
	zmn_dat_pra_umr TEXT,
	zmn_jmeno TEXT,
	zmn_prijmeni TEXT,
	adresa_uradu INTEGER,
	email TEXT,
	stav_email INTEGER,
	zmn_email TEXT,
	omezeni_svp INTEGER,
	stav_omezeni_svp INTEGER,
	zmn_omezeni_svp TEXT,
	pohlavi INTEGER,
	stav_pohlavi INTEGER,
	zmn_pohlavi TEXT,
	rod_par_stav INTEGER,
	stav_rod_par_stav INTEGER,
	zmn_rod_par_stav TEXT,
	rod_prijmeni TEXT,
	stav_rod_prijmeni INTEGER,
	zmn_rod_prijmeni TEXT,
	telefon TEXT,
	stav_telefon INTEGER,
	zmn_telefon TEXT,
	prihlaseni_zmen INTEGER,
	aisv_zmena INTEGER,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo)
);

CREATE TABLE szrlrob (
	aifo TEXT,
	adresni_misto_kod INTEGER,
	stav_adr_pobytu INTEGER,
	datum_narozeni TEXT,
	datum_umrti TEXT,
	dat_prav_moc_umrti TEXT,
	jmeno TEXT,
	prijmeni TEXT,
	prihlaseni_zmen INTEGER,
	stav_doruc_adr INTEGER,
	doruc_adr_cr INTEGER,
	doruc_adr_ostatni TEXT,
	stav_misto_naroz INTEGER,
	misto_naroz_cr INTEGER,
	misto_naroz_svet TEXT,
	stav_misto_umrti INTEGER,
	misto_umrti_cr INTEGER,
	misto_umrti_svet TEXT,
	cas_odpovedi TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_odpoved_id TEXT,
	stat_kod_naroz INTEGER,
	stat_kod_umrti INTEGER,
	id_ds TEXT,
	misto_nar_obec INTEGER,
	misto_umr_obec INTEGER,
	stav_id_ds INTEGER,
	stav_datum_naroz INTEGER,
	stav_datum_umrti INTEGER,
	stav_dat_pra_umr INTEGER,
	stav_jmeno INTEGER,
	stav_prijmeni INTEGER,
	stav_aifo INTEGER,
	zmn_aifo TEXT,
	zmn_adr_pobytu TEXT,
	zmn_doruc_adr TEXT,
	zmn_misto_naroz TEXT,
	zmn_misto_umrti TEXT,
	zmn_id_ds TEXT,
	zmn_datum_naroz TEXT,
	zmn_datum_umrti TEXT,
	zmn_dat_pra_umr TEXT,
	zmn_jmeno TEXT,
	zmn_prijmeni TEXT,
	adresa_uradu INTEGER,
	email TEXT,
	stav_email INTEGER,
	zmn_email TEXT,
	omezeni_svp INTEGER,
	stav_omezeni_svp INTEGER,
	zmn_omezeni_svp TEXT,
	pohlavi INTEGER,
	stav_pohlavi INTEGER,
	zmn_pohlavi TEXT,
	rod_par_stav INTEGER,
	stav_rod_par_stav INTEGER,
	zmn_rod_par_stav TEXT,
	rod_prijmeni TEXT,
	stav_rod_prijmeni INTEGER,
	zmn_rod_prijmeni TEXT,
	telefon TEXT,
	stav_telefon INTEGER,
	zmn_telefon TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrsdok (
	aifo TEXT,
	doklad_druh TEXT,
	doklad_cislo TEXT,
	zmena_cas_doklady TEXT,
	stav_doklady INTEGER,
	cas_odpovedi TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, doklad_druh, doklad_cislo)
);

CREATE TABLE szrldok (
	aifo TEXT,
	doklad_druh TEXT,
	doklad_cislo TEXT,
	zmena_cas_doklady TEXT,
	stav_doklady INTEGER,
	cas_odpovedi TEXT,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_odpoved_id TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrsobo (
	aifo TEXT,
	kod_stat INTEGER,
	zmena_cas_obcanst TEXT,
	stav_obcanstvi INTEGER,
	cas_odpovedi TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, kod_stat)
);

CREATE TABLE szrlobo (
	aifo TEXT,
	kod_stat INTEGER,
	zmena_cas_obcanst TEXT,
	stav_obcanstvi INTEGER,
	cas_odpovedi TEXT,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_odpoved_id TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrscrt (
	aifo TEXT,
	seriove_cislo INTEGER,
	vydavatel TEXT,
	platnost_do TEXT,
	odvolano_od TEXT,
	stav_certifikatu INTEGER,
	zmena_cas_cert TEXT,
	cas_odpovedi TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, seriove_cislo)
);

-- Asynchronous requests (one column per ParametryAsyncUlozeni member; Agenda is agenda) and register availability
CREATE TABLE szrsasc (
	iszr_zadost_id TEXT,
	agenda_zadost_id TEXT,
	aifo TEXT,
	typ_registr INTEGER,
	typ_sluzby INTEGER,
	stav_async INTEGER,
	pocet_dotazu INTEGER,
	ixs_esu INTEGER,
	ixs INTEGER,
	ixp INTEGER,
	nazev TEXT,
	ico TEXT,
	icp TEXT,
	agenda TEXT,
	ais INTEGER,
	ovm TEXT,
	agendova_role TEXT,
	duvod_ucel TEXT,
	ixs_fun INTEGER,
	dat_dotaz TEXT,
	dat_odpoved TEXT,
	cas_cekani INTEGER,
	ixs_lpc INTEGER,
	CALL_TYPE TEXT,
	Ic TEXT,
	KgIdUdalosti TEXT,
	KodStavuReklamace TEXT,
	Location TEXT,
	MAINGID TEXT,
	NazevTransakce TEXT,
	Pageid TEXT,
	ReceiveValue TEXT,
	SKDdefErrInfoTxt TEXT,
	UdalostOstatni TEXT,
	_KodAppData_ TEXT,
	eEventSource TEXT,
	pauAppEvnId TEXT,
	pauTypDavky TEXT,
	stav INTEGER,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (iszr_zadost_id)
);

CREATE TABLE szrsakt (
	typ_registr INTEGER,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	dat_akt TEXT,
	s_trans INTEGER,
	ixs_lpc INTEGER,
	zmena_id NUMERIC,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (typ_registr, ovm, ais, agenda)
);

-- Code tables
CREATE TABLE szrctrg (typ_registr INTEGER, typ_registr_txt TEXT, UNIQUE (typ_registr));
INSERT INTO szrctrg VALUES (10, 'Registr obyvatel (ROB)');
INSERT INTO szrctrg VALUES (60, 'Notifikace změn (AISV)');

CREATE TABLE szrcasy (stav_async INTEGER, stav_async_txt TEXT, UNIQUE (stav_async));
INSERT INTO szrcasy VALUES (10, 'Čeká na odpověď');
INSERT INTO szrcasy VALUES (20, 'Odpověď zpracována');
INSERT INTO szrcasy VALUES (30, 'Zrušeno uživatelem');
INSERT INTO szrcasy VALUES (90, 'Chyba');

CREATE TABLE szrcslu (typ_sluzby INTEGER, typ_sluzby_txt TEXT, UNIQUE (typ_sluzby));

CREATE TABLE ginszmp (ixs_zmp INTEGER, nazev_rf TEXT, UNIQUE (ixs_zmp));

CREATE TABLE gincevn (ktg_evn INTEGER);

CREATE TABLE gincsmo (submodel TEXT, aktivita INTEGER);

-- Settings by agenda, role and function
CREATE TABLE szrvaro (ixs_fun INTEGER, agenda TEXT, s_prist_aiseop INTEGER, aktivita INTEGER);

CREATE TABLE szrsagr (
	agenda TEXT,
	agendova_role TEXT,
	seznam_udaju TEXT,
	seznam_udaju_iseo TEXT,
	sezn_udaju_aiseop TEXT,
	seznam_udaju_isc TEXT
);

CREATE TABLE szrsage (agenda TEXT, seznam_udaju_iseo TEXT, aktivita INTEGER);

-- Other tables: the person state of the register module, a one-row table, test data
CREATE TABLE robsoso (aifo TEXT, stav_oso INTEGER, ref_udaje INTEGER, aktivita INTEGER, dat_zmena TEXT);

CREATE TABLE ginscas (id INTEGER);
INSERT INTO ginscas VALUES (1);

CREATE TABLE tttsrob (prijmeni TEXT, jmeno TEXT, adresni_misto_kod INTEGER);

-- Protocol of events (written by the transaction protocol)
CREATE TABLE ginlprt (proj TEXT, popis TEXT, ktg_evn INTEGER, vaznost INTEGER, kanal INTEGER, ucl_evn TEXT, polozky TEXT, dat_zmena TEXT, zmenu_prov INTEGER);

-- History of changes made on behalf of a subject
CREATE TABLE ginlhes (ic TEXT, provozovatel INTEGER, dat_zmena TEXT, zmenu_prov INTEGER);

-- ROB usage report (request and its entries) and complaint (header, proposed values, citizenships and documents)
CREATE TABLE szrlrvq (
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	cas_zadosti TEXT,
	aifo TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	cas_od TEXT,
	cas_do TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (agenda_zadost_id)
);

CREATE TABLE szrlrvs (
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	cas_odpovedi TEXT,
	aifo TEXT,
	typ_vyuziti TEXT,
	agenda TEXT,
	subjekt TEXT,
	uzivatel TEXT,
	ovm TEXT,
	cas_vyuziti TEXT,
	duvod_ucel TEXT,
	seznam_udaju TEXT,
	agenda_zadost_idv TEXT,
	iszr_zadost_idv TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrsrkl (
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	cas_zadosti TEXT,
	aifo TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	popis_reklamace TEXT,
	zduvodneni TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrvrkb (
	agenda_zadost_id TEXT,
	aifo TEXT,
	adresni_misto_kod INTEGER,
	id_ds TEXT,
	datum_narozeni TEXT,
	datum_umrti TEXT,
	dat_prav_moc_umrti TEXT,
	jmeno TEXT,
	prijmeni TEXT,
	doruc_adr_cr INTEGER,
	doruc_adr_ostatni TEXT,
	misto_naroz_cr INTEGER,
	misto_naroz_svet TEXT,
	stat_kod_naroz INTEGER,
	misto_umrti_cr INTEGER,
	misto_umrti_svet TEXT,
	stat_kod_umrti INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrlrkb (
	agenda_zadost_id TEXT,
	por_cislo INTEGER,
	kod_stat_novy INTEGER,
	kod_stat_puv INTEGER,
	doklad_druh_novy TEXT,
	doklad_cislo_novy TEXT,
	doklad_druh_puv TEXT,
	doklad_cislo_puv TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);
