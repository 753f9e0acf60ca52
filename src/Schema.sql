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

-- AISEO: persons of the ISEO register with their journal, addresses and links to parents
CREATE TABLE szrsieo (
	aifo TEXT,
	nahradni_aifo INTEGER,
	rc TEXT,
	jmeno TEXT,
	prijmeni TEXT,
	datum_narozeni TEXT,
	datum_umrti TEXT,
	pohlavi TEXT,
	rodne_prijm TEXT,
	rod_stav_kod TEXT,
	rod_stav_txt TEXT,
	rod_stav_pl TEXT,
	stav_dat_kod TEXT,
	stav_dat_txt TEXT,
	st_obcan_txt TEXT,
	typ_pobyt_kod TEXT,
	typ_pobyt_txt TEXT,
	st_obcan_csu TEXT,
	prohl_umr TEXT,
	umr_interval TEXT,
	stav_osoby_do TEXT,
	umr_platnost TEXT,
	umr_dat_npm TEXT,
	umr_cj TEXT,
	tpcrod TEXT,
	tpcrdo TEXT,
	os_zpus_kod TEXT,
	os_zpus_txt TEXT,
	os_zpus_promez TEXT,
	os_zpus_przbav TEXT,
	zz_nazev TEXT,
	zz_rc TEXT,
	zz_adresa1 TEXT,
	zz_adresa2 TEXT,
	zz_adresa3 TEXT,
	manzdnpmnepl TEXT,
	manzdnpmneex TEXT,
	manzdnpmrozv TEXT,
	manzzanikumr TEXT,
	partdnpmnepl TEXT,
	partdnpmneex TEXT,
	partdnpmzrus TEXT,
	partzanikumr TEXT,
	umrdatnpm TEXT,
	datum_uzp TEXT,
	osvojeni_pr TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	cas_odpovedi TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo)
);

CREATE TABLE szrlieo (
	aifo TEXT,
	nahradni_aifo INTEGER,
	rc TEXT,
	jmeno TEXT,
	prijmeni TEXT,
	datum_narozeni TEXT,
	datum_umrti TEXT,
	pohlavi TEXT,
	rodne_prijm TEXT,
	rod_stav_kod TEXT,
	rod_stav_txt TEXT,
	rod_stav_pl TEXT,
	stav_dat_kod TEXT,
	stav_dat_txt TEXT,
	st_obcan_txt TEXT,
	typ_pobyt_kod TEXT,
	typ_pobyt_txt TEXT,
	st_obcan_csu TEXT,
	prohl_umr TEXT,
	umr_interval TEXT,
	stav_osoby_do TEXT,
	umr_platnost TEXT,
	umr_dat_npm TEXT,
	umr_cj TEXT,
	tpcrod TEXT,
	tpcrdo TEXT,
	os_zpus_kod TEXT,
	os_zpus_txt TEXT,
	os_zpus_promez TEXT,
	os_zpus_przbav TEXT,
	zz_nazev TEXT,
	zz_rc TEXT,
	zz_adresa1 TEXT,
	zz_adresa2 TEXT,
	zz_adresa3 TEXT,
	manzdnpmnepl TEXT,
	manzdnpmneex TEXT,
	manzdnpmrozv TEXT,
	manzzanikumr TEXT,
	partdnpmnepl TEXT,
	partdnpmneex TEXT,
	partdnpmzrus TEXT,
	partzanikumr TEXT,
	umrdatnpm TEXT,
	datum_uzp TEXT,
	osvojeni_pr TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_zadost_id TEXT,
	cas_odpovedi TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrsade (
	aifo TEXT,
	typ_ade INTEGER,
	por_cislo INTEGER,
	cislo_domu TEXT,
	cislo_domu_dr TEXT,
	cislo_o TEXT,
	cislo_oznak TEXT,
	psc TEXT,
	adr_statut_kod TEXT,
	adr_statut_txt TEXT,
	ulice_kod TEXT,
	ulice_txt TEXT,
	c_obec_kod TEXT,
	c_obec_txt TEXT,
	mc_obec_kod TEXT,
	mc_obec_txt TEXT,
	obec_kod TEXT,
	obec_txt TEXT,
	okres_kod TEXT,
	okres_txt TEXT,
	sp_obec_kod TEXT,
	sp_obec_txt TEXT,
	typ_pobytu_kod TEXT,
	typ_pobytu_txt TEXT,
	typ_pobytu_od TEXT,
	c_obec_csu TEXT,
	mc_obec_csu TEXT,
	obec_csu TEXT,
	okres_csu TEXT,
	sp_obec_csu TEXT,
	stat_kod TEXT,
	stat_txt TEXT,
	stat_csu TEXT,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	cas_odpovedi TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, typ_ade, por_cislo)
);

CREATE TABLE szrvaeo (
	aifo TEXT,
	aifo_vzb TEXT,
	typ_vaifo INTEGER,
	ovm TEXT,
	ais INTEGER,
	agenda TEXT,
	cas_odpovedi TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, aifo_vzb, typ_vaifo)
);

CREATE TABLE szrcade (typ_ade INTEGER, typ_ade_txt TEXT, UNIQUE (typ_ade));
INSERT INTO szrcade VALUES (0, 'Neurčeno');
INSERT INTO szrcade VALUES (10, 'Aktuální adresa pobytu');
INSERT INTO szrcade VALUES (20, 'Místo narození');
INSERT INTO szrcade VALUES (30, 'Místo úmrtí');
INSERT INTO szrcade VALUES (40, 'Původní adresa pobytu');
INSERT INTO szrcade VALUES (50, 'Doručovací adresa');
INSERT INTO szrcade VALUES (60, 'Původní doručovací adresa');

CREATE TABLE szrcveo (typ_vaifo INTEGER, typ_vaifo_txt TEXT, UNIQUE (typ_vaifo));
INSERT INTO szrcveo VALUES (10, 'Matka');
INSERT INTO szrcveo VALUES (20, 'Otec');
INSERT INTO szrcveo VALUES (30, 'Dítě');

-- AISC: foreigners with addresses, citizenships, legal capacity and representatives (snapshot szrs*, journal szrl*)
CREATE TABLE szrsisc (
	aifo TEXT,
	stav_aifo INTEGER,
	jmeno TEXT,
	stav_jmeno INTEGER,
	prijmeni TEXT,
	stav_prijmeni INTEGER,
	datum_narozeni TEXT,
	stav_datum_naroz INTEGER,
	datum_umrti TEXT,
	stav_datum_umrti INTEGER,
	dat_prav_moc_umrti TEXT,
	stav_dat_pra_umr INTEGER,
	rc TEXT,
	ostatni_jmena TEXT,
	pohlavi TEXT,
	rodne_prijmeni TEXT,
	rod_stav_kod TEXT,
	rod_stav_nazev TEXT,
	rod_stav_dat_od TEXT,
	skut_pobyt_dat_od TEXT,
	skut_pobyt_dat_do TEXT,
	konec_pobytu_kod TEXT,
	konec_pobytu_nazev TEXT,
	povol_pobyt_cislo TEXT,
	povol_pobyt_dat_od TEXT,
	povol_pobyt_dat_do TEXT,
	prav_zp_kod TEXT,
	prav_zp_nazev TEXT,
	prav_zp_popis TEXT,
	typ_pobytu_kod TEXT,
	typ_pobytu_nazev TEXT,
	zarazen_do_sip TEXT,
	zivy TEXT,
	minule_pohl_dat TEXT,
	cas_odpovedi TEXT,
	nahradni_aifo INTEGER,
	agenda TEXT,
	ovm TEXT,
	ais INTEGER,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo)
);

CREATE TABLE szrlisc (
	aifo TEXT,
	stav_aifo INTEGER,
	jmeno TEXT,
	stav_jmeno INTEGER,
	prijmeni TEXT,
	stav_prijmeni INTEGER,
	datum_narozeni TEXT,
	stav_datum_naroz INTEGER,
	datum_umrti TEXT,
	stav_datum_umrti INTEGER,
	dat_prav_moc_umrti TEXT,
	stav_dat_pra_umr INTEGER,
	rc TEXT,
	ostatni_jmena TEXT,
	pohlavi TEXT,
	rodne_prijmeni TEXT,
	rod_stav_kod TEXT,
	rod_stav_nazev TEXT,
	rod_stav_dat_od TEXT,
	skut_pobyt_dat_od TEXT,
	skut_pobyt_dat_do TEXT,
	konec_pobytu_kod TEXT,
	konec_pobytu_nazev TEXT,
	povol_pobyt_cislo TEXT,
	povol_pobyt_dat_od TEXT,
	povol_pobyt_dat_do TEXT,
	prav_zp_kod TEXT,
	prav_zp_nazev TEXT,
	prav_zp_popis TEXT,
	typ_pobytu_kod TEXT,
	typ_pobytu_nazev TEXT,
	zarazen_do_sip TEXT,
	zivy TEXT,
	minule_pohl_dat TEXT,
	cas_odpovedi TEXT,
	nahradni_aifo INTEGER,
	agenda TEXT,
	ovm TEXT,
	ais INTEGER,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_zadost_id TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrsadc (
	aifo TEXT,
	stav_adc INTEGER,
	por_cislo INTEGER,
	typ_adc INTEGER,
	typ_dor_adr TEXT,
	idam NUMERIC,
	pcd INTEGER,
	psc INTEGER,
	ulice TEXT,
	cast_obce TEXT,
	mestska_cast TEXT,
	prazsky_obvod TEXT,
	kod_obce INTEGER,
	obec TEXT,
	kod_okresu INTEGER,
	okres TEXT,
	cislo_domovni INTEGER,
	druh_cisla_domov TEXT,
	cislo_orientacni INTEGER,
	znak_cisla_orien TEXT,
	datum_od TEXT,
	datum_do TEXT,
	adresa TEXT,
	kod_statu TEXT,
	kod_statu_csu TEXT,
	stat TEXT,
	misto TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, por_cislo, typ_adc)
);

CREATE TABLE szrladc (
	aifo TEXT,
	stav_adc INTEGER,
	por_cislo INTEGER,
	typ_adc INTEGER,
	typ_dor_adr TEXT,
	idam NUMERIC,
	pcd INTEGER,
	psc INTEGER,
	ulice TEXT,
	cast_obce TEXT,
	mestska_cast TEXT,
	prazsky_obvod TEXT,
	kod_obce INTEGER,
	obec TEXT,
	kod_okresu INTEGER,
	okres TEXT,
	cislo_domovni INTEGER,
	druh_cisla_domov TEXT,
	cislo_orientacni INTEGER,
	znak_cisla_orien TEXT,
	datum_od TEXT,
	datum_do TEXT,
	adresa TEXT,
	kod_statu TEXT,
	kod_statu_csu TEXT,
	stat TEXT,
	misto TEXT,
	agenda TEXT,
	ovm TEXT,
	ais INTEGER,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_zadost_id TEXT,
	cas_odpovedi TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrcadc (typ_adc INTEGER, typ_adc_txt TEXT, UNIQUE (typ_adc));
INSERT INTO szrcadc VALUES (10, 'Aktuální adresa pobytu'), (20, 'Minulé adresy pobytu'), (30, 'Doručovací adresa'), (40, 'Místo narození'), (50, 'Místo úmrtí');

CREATE TABLE szrsocz (
	aifo TEXT,
	stav_ocz INTEGER,
	por_cislo INTEGER,
	typ_ocz INTEGER,
	kod TEXT,
	nazev TEXT,
	kod_csu INTEGER,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, por_cislo)
);

CREATE TABLE szrlocz (
	aifo TEXT,
	stav_ocz INTEGER,
	por_cislo INTEGER,
	typ_ocz INTEGER,
	kod TEXT,
	nazev TEXT,
	kod_csu INTEGER,
	agenda TEXT,
	ovm TEXT,
	ais INTEGER,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_zadost_id TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrssvp (
	aifo TEXT,
	por_cislo INTEGER,
	stav_svp INTEGER,
	pravni_moc TEXT,
	cislo_jednaci TEXT,
	datum_od TEXT,
	datum_do TEXT,
	soud_kod TEXT,
	soud_nazev TEXT,
	kod TEXT,
	nazev TEXT,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, por_cislo)
);

CREATE TABLE szrlsvp (
	aifo TEXT,
	stav_svp INTEGER,
	pravni_moc TEXT,
	cislo_jednaci TEXT,
	datum_od TEXT,
	datum_do TEXT,
	soud_kod TEXT,
	soud_nazev TEXT,
	kod TEXT,
	nazev TEXT,
	agenda TEXT,
	ovm TEXT,
	ais INTEGER,
	agendova_role TEXT,
	uzivatel TEXT,
	duvod_ucel TEXT,
	agenda_zadost_id TEXT,
	iszr_zadost_id TEXT,
	reg_zadost_id TEXT,
	cas_odpovedi TEXT,
	dat_zmena TEXT,
	zmenu_prov INTEGER
);

CREATE TABLE szrszak (
	aifo TEXT,
	por_cislo INTEGER,
	typ_vzta INTEGER,
	nahradni_aifo INTEGER,
	aifo_zas TEXT,
	nazev TEXT,
	rc TEXT,
	dat_nar TEXT,
	prijmeni TEXT,
	prijmeni_mat TEXT,
	jmeno TEXT,
	jmeno_mat TEXT,
	rod_prij TEXT,
	obc_kod TEXT,
	obc_nazev TEXT,
	obc_kod_csu INTEGER,
	aktivita INTEGER,
	dat_zmena TEXT,
	zmenu_prov INTEGER,
	UNIQUE (aifo, por_cislo)
);

CREATE TABLE szrcvzt (typ_vzta INTEGER, typ_vzta_txt TEXT, UNIQUE (typ_vzta));
INSERT INTO szrcvzt VALUES (30, 'Otec'), (40, 'Matka'), (70, 'Zákonný zástupce');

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
