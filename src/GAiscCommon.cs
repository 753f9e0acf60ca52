/*
 * Converts ISZR person responses of two schema generations, OsobaCis and OsobaCis2, into
 * GSzrAiscDataSet tables and writes those tables to the database. The Napln methods build one
 * Szrlisc person row per person plus child rows: addresses and places go to Szrladc and
 * citizenships to Szrlocz, and for the second generation also legal capacity to Szrlsvp and
 * parents or legal representatives to Szrszak. The Trans_Commit methods either log rows by plain
 * inserts into the szrl tables or keep the current state in the szrs tables, first marking a
 * person's rows and then upserting them. Public wrappers send every write through SpustVTransakci,
 * which can run its own transaction. Address rows are built in shared instance fields that are
 * reset before each row.
 */
using System;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.General.ApplicationInterface;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;
using System.Collections.Generic;

namespace Telvovio.SzrRob.Server
{
  /// <summary>
  /// Builds on GSzrCommon, which supplies m_iszrConfig, VratStavTypeIszr, Database and the
  /// transaction helpers used throughout. The person, address, citizenship and legal-capacity rows
  /// all carry the Ovm, Ais, Agenda, AgendovaRole, Uzivatel and DuvodUcel values of
  /// m_iszrConfig.ISZR_ZadostInfoIszr next to the person's own data.
  /// </summary>
  public class GAiscCommon : GSzrCommon, IGAiscCommon
  {
    /// <summary>
    /// Working values for one Szrladc row. The address builders fill only the fields that the
    /// current address or place supplies and pass all of them to AddSzrladcRow, so
    /// NastavVychoziSzrladc must run before each row. Without that reset, a street taken from the
    /// current residence would reappear in the delivery-address row. Because these are instance
    /// fields, two row builds on the same instance must not interleave.
    /// </summary>
    private GString m_sUlice = GString.Null;
    private GString m_sCast_obce = GString.Null;
    private GString m_sMestska_cast = GString.Null;
    private GString m_sPrazsky_obvod = GString.Null;
    private GString m_sObec = GString.Null;
    private GString m_sDruh_cisla_domov = GString.Null;
    private GString m_sZnak_cisla_orien = GString.Null;
    private GString m_sOkres = GString.Null;
    /// <summary>
    /// Free-text address. Only delivery-address rows (type 30) set it; every other row passes it as
    /// null.
    /// </summary>
    private GString m_sAdresa = GString.Null;
    /// <summary>
    /// Delivery-address type, copied from DorucovaciAdresa.Typ. The other row kinds set it back to
    /// GString.Null explicitly as well.
    /// </summary>
    private GString m_sTyp_dor_adr = GString.Null;
    private GString m_sKod_statu = GString.Null;
    private GString m_sKod_statu_csu = GString.Null;
    private GString m_sStat = GString.Null;
    /// <summary>
    /// Place text. Only birth-place and death-place rows (types 40 and 50) set it, together with
    /// the state name and the two state-code fields above.
    /// </summary>
    private GString m_sMisto = GString.Null;
    private GDate m_dDatum_od = GDate.Null;
    private GDate m_dDatum_do = GDate.Null;
    /// <summary>
    /// Address identifier held as a decimal. It is copied only when the source's IdamSpecified flag
    /// is set, so an identifier that was never sent stays null rather than becoming 0.
    /// </summary>
    private GDecimal m_nIdam = GDecimal.Null;
    private GInt32 m_nPcd = GInt32.Null;
    private GInt32 m_nPsc = GInt32.Null;
    /// <summary>
    /// Municipality code. Only birth-place and death-place rows set it; residence and delivery rows
    /// leave it null.
    /// </summary>
    private GInt32 m_nKod_obce = GInt32.Null;
    private GInt32 m_nKod_okresu = GInt32.Null;
    private GInt32 m_nCislo_domovni = GInt32.Null;
    private GInt32 m_nCislo_orientacni = GInt32.Null;
    /// <summary>
    /// Row state from VratStavTypeIszr; past-address rows fix it at 0. Unlike the other fields,
    /// these three GInt16 values start at 0 rather than null, and NastavVychoziSzrladc returns them
    /// to 0.
    /// </summary>
    private GInt16 m_nStav_adc = 0;
    /// <summary>
    /// Sequence number within one row kind. It is 0 for the single-valued kinds and the array index
    /// for past residences.
    /// </summary>
    private GInt16 m_nPor_cislo = 0;
    /// <summary>
    /// Row kind: 10 is the current residence, 20 a past residence, 30 the delivery address, 40 the
    /// birth place and 50 the death place, matching the labels returned by VratStavTypAdc.
    /// </summary>
    private GInt16 m_nTyp_adc = 0;

    /// <summary>
    /// Returns the space-separated list of data item names to request. The built-in full list in
    /// prvniValues is used in two cases: when the database fails the version check, and when
    /// VratSeznamUdajuAISC yields nothing usable. The caller therefore always gets a non-empty
    /// list.
    /// </summary>
    protected GString NactiAZkontrolujSeznamUdaju()
    {
      //postup nacitani je specificky - v nastaveni se nic neukaldame, pokud by nevratilo data, tak nema zastavit spravne fungovani ISZR
      //predpokladam kladny vysledek z predchozich kontrol
      GString prvniValues = "RodneCisloAISC JmenoAISC PrijmeniAISC RodnePrijmeniAISC OstatniJmenaAISC StatniPrislusnostAISC DatumNarozeniAISC MistoNarozeniAISC DatumUmrtiAISC MistoUmrtiAISC PohlaviAISC AdresaPobytuAISC TypPobytuAISC PovoleniPobytuAISC SkutecnyPobytAISC PravniZpusobilostAISC VyhosteniAISC RodinnyStavAISC MistoManzelstviPartnerstviAISC PartnerAISC MatkaAISC OtecAISC DorucovaciAdresaAISC OsvojeniAISC UkonceniManzelstviPartnerstviAISC ObcanstviPartneraAISC DetiAISC DetiMistoNarozeniAISC DetiObcanstviAISC RodiceObcanstviAISC ZakonnyZastupceAISC OsobyDlePismeneUAISC DrivejsiJmenaPrijmeniAISC DrivejsiRodnaCislaAISC DrivejsiRodnaPrijmeniAISC ZmenaPohlaviAISC PredchoziMistaPobytuAISC PredchoziManzelstviPartnerstviAISC StatniIntegracniProgramAISC VolbyAISC ZamestnaniAISC RodiceOsvojenceAISC NezvestnostAISC ZakazPobytuAISC AdresaUraduAISC Osvojenec.TypOsvojeniAISC Osvojenec.PuvodniRodneCisloAISC Osvojenec.PuvodniJmenoAISC Osvojenec.PuvodniPrijmeniAISC Osvojenec.OsvojitelkaDatumDoAISC Osvojenec.OsvojitelkaDatumOdAISC Osvojenec.OsvojitelDatumOdAISC Osvojenec.OsvojitelDatumDoAISC Osvojenec.OtecRodneCisloAISC Osvojenec.OtecDatumNarozeniAISC Osvojenec.OtecJmenoAISC Osvojenec.OtecPrijmeniAISC Osvojenec.OtecRodnePrijmeniAISC Osvojenec.OtecLokálníAifoAISC Osvojenec.MatkaRodneCisloAISC Osvojenec.MatkaDatumNarozeniAISC Osvojenec.MatkaJmenoAISC Osvojenec.MatkaPrijmeniAISC Osvojenec.MatkaRodnePrijmeniAISC Osvojenec.MatkaLokálníAifoAISC AdresaPobytu DatovaSchrankaROB DatumNarozeni DatumUmrti DatumPravniMociUmrti Doklad DorucovaciAdresa Jmeno MistoNarozeni MistoUmrti Obcanstvi Prijmeni OsvojeneDetiAISC ZivyMrtvyAISC";//prvotni nacitani seznamu udaju pouzitych v ISZR obsahujici vse
      // The configured agenda and agenda role are passed to VratSeznamUdajuAISC together with
      // false, so the stored list depends on which agenda and role the request configuration
      // names.
      GString agendovaRole = m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole;
      GString agenda = m_iszrConfig.ISZR_ZadostInfoIszr.Agenda;
      GString values = "";

      // The stored list is read only on databases that pass this version check. Older databases
      // skip the query entirely and use the built-in list.
      if (ServerContext.TestMinDbVersion(388, 4, 15, 390, 0, 2))
      {
        values = VratSeznamUdajuAISC(agenda, agendovaRole, false);
        // Three empty forms are treated alike: a plain null reference, the GString.Null value and
        // a string that is blank after Trim. Any of them falls back to the full built-in list
        // instead of requesting nothing.
        if ((values == null) || (values == GString.Null) || (values.Trim() == ""))
        {
          values = prvniValues;
        }
      }
      else
      {
        values = prvniValues;
      }

      return values;
    }

    /// <summary>
    /// Maps one first-generation person into a new dataset: one Szrlisc row under the given aifo,
    /// then the address, place and citizenship rows from NaplnSzrladcRow and NaplnSzrloczRow. Each
    /// optional part of the person is copied only when present; absent parts stay null and their
    /// state codes stay 0. Every date string is parsed with the exact pattern dd.MM.yyyy. Any
    /// failure is rethrown as GException 25600069, including a GException already raised by a child
    /// builder.
    /// </summary>
    protected GSzrAiscDataSet NaplnDataSetAisc(GString aifo, OsobaCis osobaCis, OdpovedInfoType odpovedInfo)
    {
      GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();

      OsobaCis osoba = new OsobaCis();
      GString jmeno = GString.Null;
      GInt16 jmenoStav = 0;
      GString prijmeni = GString.Null;
      GInt16 prijmeniStav = 0;
      GDate datumNarozeni = GDate.Null;
      GInt16 datumNarozeniStav = 0;
      GDate datumUmrti = GDate.Null;
      GInt16 datumUmrtiStav = 0;
      GDate datumPravniMociUmrti = GDate.Null;
      GInt16 datumPravniMociUmrtiStav = 0;
      GString rc = GString.Null;
      GString ostatniJmena = GString.Null;
      GString rodPrijmeni = GString.Null;
      GString rodStavKod = GString.Null;
      GString rodStavNazev = GString.Null;
      GDate rodStavDatOd = GDate.Null;
      GDate skutPobytDatOd = GDate.Null;
      GDate skutPobytDatDo = GDate.Null;
      GString konecPobytuKod = GString.Null;
      GString konecPobytuNazev = GString.Null;
      GString povolPobytCislo = GString.Null;
      GDate povolPobytDatOd = GDate.Null;
      GDate povolPobytDatDo = GDate.Null;
      GString pravZpKod = GString.Null;
      GString pravZpNazev = GString.Null;
      GString pravZpPopis = GString.Null;
      GString typPobytuKod = GString.Null;
      GString typPobytuNazev = GString.Null;
      GString zarazenDoSip = GString.Null;
      GString zivy = GString.Null;
      GDate minPohlDat = GDate.Null;
      GString pohlavi = GString.Null;
      
      try
      {
        osoba = osobaCis;

        // Each name part carries its own state. VratStavTypeIszr converts it into the GInt16 that
        // is stored next to the value in the person row.
        if (osoba.Jmeno != null)
        {
          jmeno = osoba.Jmeno.Jmeno;
          jmenoStav = VratStavTypeIszr(osoba.Jmeno.stav);
        }

        if (osoba.Prijmeni != null)
        {
          prijmeni = osoba.Prijmeni.Prijmeni;
          prijmeniStav = VratStavTypeIszr(osoba.Prijmeni.stav);
        }

        // Unlike NaplnDataSetAisc2, this does not check Datum. Whenever DatumNarozeni is present,
        // its Datum must be a dd.MM.yyyy string, because a null or differently formatted value
        // makes ParseExact throw and aborts the whole person. The same rule holds for the two
        // death dates below.
        if (osoba.DatumNarozeni != null)
        {
          datumNarozeni = DateTime.ParseExact(osoba.DatumNarozeni.Datum, "dd.MM.yyyy", null);
          datumNarozeniStav = VratStavTypeIszr(osoba.DatumNarozeni.stav);
        }

        if (osoba.DatumUmrti != null)
        {
          datumUmrti = DateTime.ParseExact(osoba.DatumUmrti.Datum, "dd.MM.yyyy", null);
          datumUmrtiStav = VratStavTypeIszr(osoba.DatumUmrti.stav);
        }

        if (osoba.DatumPravniMociUmrti != null)
        {
          datumPravniMociUmrti = DateTime.ParseExact(osoba.DatumPravniMociUmrti.Datum, "dd.MM.yyyy", null);
          datumPravniMociUmrtiStav = VratStavTypeIszr(osoba.DatumPravniMociUmrti.stav);
        }

        // Sex is taken only when PohlaviSpecified is set. The value is stored as the text returned
        // by ToString.
        if ((osoba.PohlaviSpecified))
        {
          pohlavi = osoba.Pohlavi.ToString();
        }

        // RodneCislo, OstatniJmena and RodnePrijmeni are plain strings in this generation and are
        // copied as they are whenever they are not null.
        if (osoba.RodneCislo != null)
          rc = osoba.RodneCislo;

        if (osoba.OstatniJmena != null)
          ostatniJmena = osoba.OstatniJmena;

        if (osoba.RodnePrijmeni != null)
          rodPrijmeni = osoba.RodnePrijmeni;

        // The marital-status code and name are copied even when they are null. Only the start date
        // is guarded, because parsing a null would throw.
        if (osoba.RodinnyStav != null)
        {
          rodStavKod = osoba.RodinnyStav.Kod;
          rodStavNazev = osoba.RodinnyStav.Nazev;
          if (osoba.RodinnyStav.DatumOd != null)
          {
            rodStavDatOd = DateTime.ParseExact(osoba.RodinnyStav.DatumOd, "dd.MM.yyyy", null);
          }
        }

        // SkutecnyPobyt supplies the start and end dates of residence and the reason it ended.
        // Each part is guarded separately, so a residence with only a start date still fills that
        // one column.
        if (osoba.SkutecnyPobyt != null)
        {
          if (osoba.SkutecnyPobyt.DatumOd != null)
          {
            skutPobytDatOd = DateTime.ParseExact(osoba.SkutecnyPobyt.DatumOd, "dd.MM.yyyy", null);
          }
          if (osoba.SkutecnyPobyt.DatumDo != null)
          {
            skutPobytDatDo = DateTime.ParseExact(osoba.SkutecnyPobyt.DatumDo, "dd.MM.yyyy", null);
          }
          if (osoba.SkutecnyPobyt.DuvodUkonceniPobytu != null)
          {
            konecPobytuKod = osoba.SkutecnyPobyt.DuvodUkonceniPobytu.Kod;
            konecPobytuNazev = osoba.SkutecnyPobyt.DuvodUkonceniPobytu.Nazev;
          }
        }

        if (osoba.PovoleniKPobytu != null)
        {
          if (osoba.PovoleniKPobytu.Cislo != null)
            povolPobytCislo = osoba.PovoleniKPobytu.Cislo;

          if (osoba.PovoleniKPobytu.DatumOd != null)
          {
            povolPobytDatOd = DateTime.ParseExact(osoba.PovoleniKPobytu.DatumOd, "dd.MM.yyyy", null);
          }
          if (osoba.PovoleniKPobytu.DatumDo != null)
          {
            povolPobytDatDo = DateTime.ParseExact(osoba.PovoleniKPobytu.DatumDo, "dd.MM.yyyy", null);
          }
        }


        // Legal-capacity code and name come from a single PravniZpusobilost object in this
        // generation. NaplnDataSetAisc2 takes them from the last entry of an array instead.
        if (osoba.PravniZpusobilost != null)
        {
          pravZpKod = osoba.PravniZpusobilost.Kod;
          pravZpNazev = osoba.PravniZpusobilost.Nazev;

          if (osoba.PravniZpusobilost.Popis != null)
            pravZpPopis = osoba.PravniZpusobilost.Popis;
        }

        if (osoba.TypPobytu != null)
        {
          typPobytuKod = osoba.TypPobytu.Kod;
          typPobytuNazev = osoba.TypPobytu.Nazev;
        }

        // ZarazenDoSip and Zivy are stored as the ToString text of their values. They stay null
        // while their Specified flags are clear.
        if ((osoba.ZarazenDoSipSpecified))
        {
          zarazenDoSip = osoba.ZarazenDoSip.ToString();
        }

        if ((osoba.ZivySpecified))
        {
          zivy = osoba.Zivy.ToString();
        }

        // Only the end date of the former sex is kept; the former value itself does not go into
        // the row. Both MinulePohlavi and its DatumDo must be present before anything is parsed.
        if (osoba.MinulePohlavi != null && osoba.MinulePohlavi.DatumDo != null)
        {
          minPohlDat = DateTime.ParseExact(osoba.MinulePohlavi.DatumDo, "dd.MM.yyyy", null);
        }

        // Builds the single person row. The literal 10 and the trailing 0 are passed unchanged for
        // every person. The request identifiers and response time come from odpovedInfo, which all
        // persons of one response share.
        szrAiscDataSet.Szrlisc.AddSzrliscRow(aifo, 10, jmeno, jmenoStav, prijmeni, prijmeniStav, datumNarozeni, datumNarozeniStav, datumUmrti,
          datumUmrtiStav, datumPravniMociUmrti, datumPravniMociUmrtiStav, rc, ostatniJmena, pohlavi, rodPrijmeni, rodStavKod, rodStavNazev, rodStavDatOd,
          skutPobytDatOd, skutPobytDatDo, konecPobytuKod, konecPobytuNazev, povolPobytCislo, povolPobytDatOd, povolPobytDatDo, pravZpKod, pravZpNazev,
          pravZpPopis, typPobytuKod, typPobytuNazev, zarazenDoSip, zivy, minPohlDat, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
          m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
          m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi, 0);

        //plnime data do ostatnich tabulek
        szrAiscDataSet.Szrladc.Merge(NaplnSzrladcRow(aifo, osobaCis, odpovedInfo));
        // Child tables are added after the person row, so every row of this person carries the
        // same aifo. DataTable.Merge copies the rows of each returned table into the dataset's
        // table of the same type.
        szrAiscDataSet.Szrlocz.Merge(NaplnSzrloczRow(aifo, osobaCis, odpovedInfo));

        return szrAiscDataSet;
      }
      catch (Exception ex)
      {
        // Every failure is wrapped again under these codes, including a GException already raised
        // by NaplnSzrladcRow or NaplnSzrloczRow.
        throw new GException(25600069, 25600029, ex);
      }
    }

    /// <summary>
    /// Turns a first-generation search response, which may hold several persons, into one dataset.
    /// Persons in the response carry local integer ids. MapaAifo pairs each local id with a global
    /// identifier, whose bytes are stored as Base64 text and become the aifo of every row built for
    /// that person. The datasets built per person by NaplnDataSetAisc are merged into the result.
    /// </summary>
    protected GSzrAiscDataSet NaplnDataSetAiscCtiPodleUdaju(AiscCtiPodleUdajuResponseType aiscCtiPodleUdajuResponse)
    {
      GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();
      Dictionary<int, string> mapa_aifo = new Dictionary<int, string>();

      // The map is built before the try block. A repeated local id therefore makes Dictionary.Add
      // throw an ArgumentException that escapes without being wrapped in GException. When MapaAifo
      // is null, the loop body never runs.
      for (int i = 0; aiscCtiPodleUdajuResponse.MapaAifo != null && i < aiscCtiPodleUdajuResponse.MapaAifo.Items.Length; i++)
      {
        mapa_aifo.Add(aiscCtiPodleUdajuResponse.MapaAifo.Items[i].LokalniAifo.Value, Convert.ToBase64String(aiscCtiPodleUdajuResponse.MapaAifo.Items[i].GlobalniAifo));
      }

      try
      {
        foreach (OsobaCis osoba in aiscCtiPodleUdajuResponse.AiscOdpoved.AiscCtiPodleUdajuDataResponse.SeznamOsob)
        {
          // Without a map no person can get an aifo, so every person is skipped and an empty
          // dataset is returned instead of an error.
          if (aiscCtiPodleUdajuResponse.MapaAifo != null)
          {
            // A person whose local id is missing from the map throws KeyNotFoundException. The
            // catch turns it into GException 25600118, and the persons after it are not processed
            // either.
            szrAiscDataSet.Merge(NaplnDataSetAisc(mapa_aifo[osoba.Aifo.Value], osoba, aiscCtiPodleUdajuResponse.OdpovedInfo));
          }
        }

        return szrAiscDataSet;
      }
      catch (Exception ex)
      {
        throw new GException(25600118, 34200075, ex);
      }
    }

    /// <summary>
    /// Builds the address and place rows of one person in a fixed order: current residence (type
    /// 10), delivery address (30), birth place (40), death place (50), then each past residence
    /// (20). Each single-valued part yields at most one row and an absent part yields none, so a
    /// person with only a birth place gets exactly one row. Every row is assembled in the shared m_
    /// fields after NastavVychoziSzrladc, and it also carries the request data from configuration
    /// and odpovedInfo.
    /// </summary>
    protected GSzrAiscDataSet.SzrladcDataTable NaplnSzrladcRow(GString aifo, OsobaCis osobaCis, OdpovedInfoType odpovedInfo)
    {
      GSzrAiscDataSet.SzrladcDataTable szrladcDataTable = new GSzrAiscDataSet.SzrladcDataTable();

      AdresaPobytuStav adresaPobytu = new AdresaPobytuStav();
      DorucovaciAdresaStav dorucovaciAdresa = new DorucovaciAdresaStav();
      MistoStav mistoNarozeni = new MistoStav();
      MistoStav mistoUmrti = new MistoStav();
      AdresaPobytu[] minuleAdresyPobytu = new AdresaPobytu[0];
      
      try
      {
        if (osobaCis.AdresaPobytu != null)
        {
          // The reset comes first, so values left by an earlier row, or by an earlier person on
          // the same instance, cannot leak into this row.
          NastavVychoziSzrladc();
          adresaPobytu = osobaCis.AdresaPobytu;
          m_nStav_adc = VratStavTypeIszr(adresaPobytu.stav);
          m_nTyp_adc = 10;
          m_nPor_cislo = 0;
          m_sTyp_dor_adr = GString.Null;

          // Adresa is dereferenced without a check, so a present AdresaPobytu must carry an
          // Adresa. NaplnSzrladcRow2 accepts a missing one.
          if (adresaPobytu.Adresa.Ulice != null)
            m_sUlice = adresaPobytu.Adresa.Ulice;

          if (adresaPobytu.Adresa.CastObce != null)
            m_sCast_obce = adresaPobytu.Adresa.CastObce;

          if (adresaPobytu.Adresa.MestskaCast != null)
            m_sMestska_cast = adresaPobytu.Adresa.MestskaCast;

          if (adresaPobytu.Adresa.PrazskyObvod != null)
            m_sPrazsky_obvod = adresaPobytu.Adresa.PrazskyObvod;

          if (adresaPobytu.Adresa.Obec != null)
            m_sObec = adresaPobytu.Adresa.Obec;

          if (adresaPobytu.Adresa.Okres != null)
            m_sOkres = adresaPobytu.Adresa.Okres;
          
          if (adresaPobytu.Adresa.DruhCislaDomovniho != null)
            m_sDruh_cisla_domov = adresaPobytu.Adresa.DruhCislaDomovniho;

          if (adresaPobytu.Adresa.ZnakCislaOrientacniho != null)
            m_sZnak_cisla_orien = adresaPobytu.Adresa.ZnakCislaOrientacniho;

          if (adresaPobytu.Adresa.DatumOd != null)
          {
            m_dDatum_od = DateTime.ParseExact(adresaPobytu.Adresa.DatumOd, "dd.MM.yyyy", null);
          }

          if (adresaPobytu.Adresa.DatumDo != null)
          {
            m_dDatum_do = DateTime.ParseExact(adresaPobytu.Adresa.DatumDo, "dd.MM.yyyy", null);
          }

          // Numeric parts are copied only when their Specified flag is set. A number that was
          // never sent therefore stays null instead of being stored as 0.
          if ((adresaPobytu.Adresa.IdamSpecified))
            m_nIdam = adresaPobytu.Adresa.Idam;

          if ((adresaPobytu.Adresa.PCDSpecified))
            m_nPcd = adresaPobytu.Adresa.PCD;

          if ((adresaPobytu.Adresa.PSCSpecified))
            m_nPsc = adresaPobytu.Adresa.PSC;

          if ((adresaPobytu.Adresa.KodOkresuSpecified))
            m_nKod_okresu = adresaPobytu.Adresa.KodOkresu;

          if ((adresaPobytu.Adresa.CisloDomovniSpecified))
            m_nCislo_domovni = adresaPobytu.Adresa.CisloDomovni;

          if ((adresaPobytu.Adresa.CisloOrientacniSpecified))
            m_nCislo_orientacni = adresaPobytu.Adresa.CisloOrientacni;

          // VratStavTypAdc adds the readable label of the row kind, which here is the label for
          // 10. Fields this kind does not use, such as m_sAdresa and the state codes, are passed
          // as their reset null values.
          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
            odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }
        
        if (osobaCis.DorucovaciAdresa != null)
        {
          NastavVychoziSzrladc();
          dorucovaciAdresa = osobaCis.DorucovaciAdresa;
          m_nStav_adc = VratStavTypeIszr(dorucovaciAdresa.stav);
          // A delivery address carries free text in m_sAdresa instead of street, municipality and
          // number fields, which stay null for this kind.
          m_nTyp_adc = 30;
          m_nPor_cislo = 0;

          // Only this row kind sets the delivery-address type. It is copied without a check, so
          // whatever Typ holds, null included, goes into the row.
          m_sTyp_dor_adr = dorucovaciAdresa.Typ;

          if ((dorucovaciAdresa.IdamSpecified))
            m_nIdam = dorucovaciAdresa.Idam;

          if (dorucovaciAdresa.Adresa != null)
            m_sAdresa = dorucovaciAdresa.Adresa;

          if (dorucovaciAdresa.DatumOd != null)
          {
            m_dDatum_od = DateTime.ParseExact(dorucovaciAdresa.DatumOd, "dd.MM.yyyy", null);
          }

          if (dorucovaciAdresa.DatumDo != null)
          {
            m_dDatum_do = DateTime.ParseExact(dorucovaciAdresa.DatumDo, "dd.MM.yyyy", null);
          }
          
          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId,
            odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        // A birth-place row fills municipality, district, state and free-text place, but no street
        // or house numbers. Misto is dereferenced without a check, so a present MistoNarozeni must
        // hold a Misto.
        if (osobaCis.MistoNarozeni != null)
        {
          NastavVychoziSzrladc();
          mistoNarozeni = osobaCis.MistoNarozeni;
          m_nStav_adc = VratStavTypeIszr(mistoNarozeni.stav);
          m_nTyp_adc = 40;
          m_nPor_cislo = 0;
          m_sTyp_dor_adr = GString.Null;

          if ((mistoNarozeni.Misto.KodObceSpecified))
            m_nKod_obce = mistoNarozeni.Misto.KodObce;

          if (mistoNarozeni.Misto.Obec != null)
            m_sObec = mistoNarozeni.Misto.Obec;

          if ((mistoNarozeni.Misto.KodOkresuSpecified))
            m_nKod_okresu = mistoNarozeni.Misto.KodOkresu;

          if (mistoNarozeni.Misto.Okres != null)
            m_sOkres = mistoNarozeni.Misto.Okres;

          // Two state codes are kept side by side, KodStatu and KodStatuCsu. The row stores
          // whichever of them is present.
          if (mistoNarozeni.Misto.KodStatu != null)
            m_sKod_statu = mistoNarozeni.Misto.KodStatu;

          if (mistoNarozeni.Misto.KodStatuCsu != null)
            m_sKod_statu_csu = mistoNarozeni.Misto.KodStatuCsu;

          if (mistoNarozeni.Misto.Stat != null)
            m_sStat = mistoNarozeni.Misto.Stat;

          // In this generation the place text is the member Misto1; the second-generation type
          // calls it Misto.
          if (mistoNarozeni.Misto.Misto1 != null)
            m_sMisto = mistoNarozeni.Misto.Misto1;

          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
            odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        // A death place is built exactly like a birth place, but with type 50. Its Misto is also
        // dereferenced without a check.
        if (osobaCis.MistoUmrti != null)
        {
          NastavVychoziSzrladc();
          mistoUmrti = osobaCis.MistoUmrti;
          m_nStav_adc = VratStavTypeIszr(mistoUmrti.stav);
          m_nTyp_adc = 50;
          m_nPor_cislo = 0;
          m_sTyp_dor_adr = GString.Null;

          if ((mistoUmrti.Misto.KodObceSpecified))
            m_nKod_obce = mistoUmrti.Misto.KodObce;

          if (mistoUmrti.Misto.Obec != null)
            m_sObec = mistoUmrti.Misto.Obec;

          if ((mistoUmrti.Misto.KodOkresuSpecified))
            m_nKod_okresu = mistoUmrti.Misto.KodOkresu;

          if (mistoUmrti.Misto.Okres != null)
            m_sOkres = mistoUmrti.Misto.Okres;

          if (mistoUmrti.Misto.KodStatu != null)
            m_sKod_statu = mistoUmrti.Misto.KodStatu;

          if (mistoUmrti.Misto.KodStatuCsu != null)
            m_sKod_statu_csu = mistoUmrti.Misto.KodStatuCsu;

          if (mistoUmrti.Misto.Stat != null)
            m_sStat = mistoUmrti.Misto.Stat;

          if (mistoUmrti.Misto.Misto1 != null)
            m_sMisto = mistoUmrti.Misto.Misto1;

          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId,
            odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        // Past residences have no state of their own, so m_nStav_adc is fixed at 0 and
        // m_nPor_cislo is the array index: three past addresses get 0, 1 and 2. Together with type
        // 20, this keeps them apart from the current residence (0, 10) under the szrsadc key of
        // aifo, por_cislo and typ_adc.
        if (osobaCis.MinuleAdresyPobytu != null)
        {
          minuleAdresyPobytu = osobaCis.MinuleAdresyPobytu;

          for (int i = 0; i < minuleAdresyPobytu.Length; i++)
          {
            NastavVychoziSzrladc();
            m_nStav_adc = 0;
            m_nTyp_adc = 20;
            m_nPor_cislo = i;
            m_sTyp_dor_adr = GString.Null;

            if ((minuleAdresyPobytu[i].IdamSpecified))
              m_nIdam = minuleAdresyPobytu[i].Idam;

            if ((minuleAdresyPobytu[i].PCDSpecified))
              m_nPcd = minuleAdresyPobytu[i].PCD;

            if ((minuleAdresyPobytu[i].PSCSpecified))
              m_nPsc = minuleAdresyPobytu[i].PSC;

            if (minuleAdresyPobytu[i].Ulice != null)
              m_sUlice = minuleAdresyPobytu[i].Ulice;

            if (minuleAdresyPobytu[i].CastObce != null)
              m_sCast_obce = minuleAdresyPobytu[i].CastObce;

            if (minuleAdresyPobytu[i].MestskaCast != null)
              m_sMestska_cast = minuleAdresyPobytu[i].MestskaCast;

            if (minuleAdresyPobytu[i].PrazskyObvod != null)
              m_sPrazsky_obvod = minuleAdresyPobytu[i].PrazskyObvod;

            if (minuleAdresyPobytu[i].Obec != null)
              m_sObec = minuleAdresyPobytu[i].Obec;

            if ((minuleAdresyPobytu[i].KodOkresuSpecified))
              m_nKod_okresu = minuleAdresyPobytu[i].KodOkresu;

            if (minuleAdresyPobytu[i].Okres != null)
              m_sOkres = minuleAdresyPobytu[i].Okres;

            if ((minuleAdresyPobytu[i].CisloDomovniSpecified))
              m_nCislo_domovni = minuleAdresyPobytu[i].CisloDomovni;

            if (minuleAdresyPobytu[i].DruhCislaDomovniho != null)
              m_sDruh_cisla_domov = minuleAdresyPobytu[i].DruhCislaDomovniho;

            if ((minuleAdresyPobytu[i].CisloOrientacniSpecified))
              m_nCislo_orientacni = minuleAdresyPobytu[i].CisloOrientacni;

            if (minuleAdresyPobytu[i].ZnakCislaOrientacniho != null)
              m_sZnak_cisla_orien = minuleAdresyPobytu[i].ZnakCislaOrientacniho;

            if (minuleAdresyPobytu[i].DatumOd != null)
            {
              m_dDatum_od = DateTime.ParseExact(minuleAdresyPobytu[i].DatumOd, "dd.MM.yyyy", null);
            }

            if (minuleAdresyPobytu[i].DatumDo != null)
            {
              m_dDatum_do = DateTime.ParseExact(minuleAdresyPobytu[i].DatumDo, "dd.MM.yyyy", null);
            }

            szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
              m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
              m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
              m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
              m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
              m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId,
              odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
          }
        }

        return szrladcDataTable;
      }
      catch (Exception ex)
      {
        // Any failure while building addresses, such as a date that does not match dd.MM.yyyy, is
        // reported under these codes.
        throw new GException(25600071, 25600030, ex);
      }
    }

    /// <summary>
    /// Builds the citizenship rows of one person. The primary citizenship becomes type 10 with
    /// por_cislo 0, and each further citizenship becomes type 20. kod, nazev and kodCsu are reset
    /// for every further entry, so an entry without a name does not inherit the previous one.
    /// </summary>
    protected GSzrAiscDataSet.SzrloczDataTable NaplnSzrloczRow(GString aifo, OsobaCis osobaCis, OdpovedInfoType odpovedInfo)
    {
      GSzrAiscDataSet.SzrloczDataTable szrloczDataTable = new GSzrAiscDataSet.SzrloczDataTable();

      ObcanstviStav obcanstvi = new ObcanstviStav();
      ObcanstviStav[] dalsiObcanstvi = new ObcanstviStav[0];

      GInt16 stav_ocz = 0;
      GInt16 por_cislo = 0;
      GInt16 typ_ocz = 0;
      GString kod = GString.Null;
      GString nazev = GString.Null;
      GInt32 kodCsu = GInt32.Null;

      try
      {
        // Obcanstvi.Obcanstvi is dereferenced without a check, so a present citizenship state must
        // hold the citizenship itself.
        if (osobaCis.Obcanstvi != null)
        {
          obcanstvi = osobaCis.Obcanstvi;
          stav_ocz = VratStavTypeIszr(obcanstvi.stav);
          por_cislo = 0;
          typ_ocz = 10;

          if (obcanstvi.Obcanstvi.Kod != null)
          {
            kod = obcanstvi.Obcanstvi.Kod;
          }

          if (obcanstvi.Obcanstvi.Nazev != null)
          {
            nazev = obcanstvi.Obcanstvi.Nazev;
          }

          if ((obcanstvi.Obcanstvi.KodCsuSpecified))
          {
            kodCsu = obcanstvi.Obcanstvi.KodCsu;
          }

          szrloczDataTable.AddSzrloczRow(aifo, stav_ocz, por_cislo, typ_ocz, kod, nazev, kodCsu, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm,
            m_iszrConfig.ISZR_ZadostInfoIszr.Ais, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda,
            m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
            m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId);
        }

        if (osobaCis.DalsiObcanstvi != null)
        {
          dalsiObcanstvi = osobaCis.DalsiObcanstvi;

          for (int i = 0; i < dalsiObcanstvi.Length; i++)
          {
            stav_ocz = VratStavTypeIszr(dalsiObcanstvi[i].stav);
            // The counter is raised before the row is added, so further citizenships are numbered
            // from 1 even when there is no primary one. For example, a primary plus two further
            // citizenships gives 0, 1 and 2. szrsocz is keyed only on aifo and por_cislo, so this
            // numbering keeps the primary and further rows from overwriting each other.
            por_cislo = por_cislo + 1;
            typ_ocz = 20;
            kod = GString.Null;
            nazev = GString.Null;
            kodCsu = GInt32.Null;

            if (dalsiObcanstvi[i].Obcanstvi.Kod != null)
            {
              kod = dalsiObcanstvi[i].Obcanstvi.Kod;
            }

            if (dalsiObcanstvi[i].Obcanstvi.Nazev != null)
            {
              nazev = dalsiObcanstvi[i].Obcanstvi.Nazev;
            }

            if ((dalsiObcanstvi[i].Obcanstvi.KodCsuSpecified))
            {
              kodCsu = dalsiObcanstvi[i].Obcanstvi.KodCsu;
            }

            szrloczDataTable.AddSzrloczRow(aifo, stav_ocz, por_cislo, typ_ocz, kod, nazev, kodCsu, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm,
              m_iszrConfig.ISZR_ZadostInfoIszr.Ais, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda,
              m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
              m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId);
          }
        }

        return szrloczDataTable;
      }
      catch (Exception ex)
      {
        throw new GException(25600073, 25600032, ex);
      }
    }

    //hlavni ulozeni osoby z ISZR
    [GTransactionException(25600070, 25600027, typeof(GException))]
    protected void Trans_Commit_AiscUlozOsobu(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // Writes each person row to the table named by table, which must be szrsisc or szrlisc. Any
      // other name builds the query but writes nothing. The columns shared by both tables are
      // added first; the branch then decides whether aifo is an update key or an ordinary column.
      foreach (GSzrAiscDataSet.SzrliscRow dr in szrAiscDataSet.Szrlisc.Rows)
      {
        GInsertUpdateBuilder query = new GInsertUpdateBuilder();
        query.Add("nahradni_aifo", dr.nahradni_aifo);
        query.Add("jmeno", dr.jmeno);
        query.Add("stav_jmeno", dr.stav_jmeno);
        query.Add("prijmeni", dr.prijmeni);
        query.Add("stav_prijmeni", dr.stav_prijmeni);
        query.Add("datum_narozeni", dr.datum_narozeni);
        query.Add("stav_datum_naroz", dr.stav_datum_naroz);
        query.Add("datum_umrti", dr.datum_umrti);
        query.Add("stav_datum_umrti", dr.stav_datum_umrti);
        query.Add("dat_prav_moc_umrti", dr.dat_prav_moc_umrti);
        query.Add("stav_dat_pra_umr", dr.stav_dat_pra_umr);
        query.Add("rc", dr.rc);
        query.Add("ostatni_jmena", dr.ostatni_jmena);
        query.Add("pohlavi", dr.pohlavi);
        query.Add("rodne_prijmeni", dr.rodne_prijmeni);
        query.Add("rod_stav_kod", dr.rod_stav_kod);
        query.Add("rod_stav_nazev", dr.rod_stav_nazev);
        query.Add("rod_stav_dat_od", dr.rod_stav_dat_od);
        query.Add("skut_pobyt_dat_od", dr.skut_pobyt_dat_od);
        query.Add("skut_pobyt_dat_do", dr.skut_pobyt_dat_do);
        query.Add("konec_pobytu_kod", dr.konec_pobytu_kod);
        query.Add("konec_pobytu_nazev", dr.konec_pobytu_nazev);
        query.Add("povol_pobyt_cislo", dr.povol_pobyt_cislo);
        query.Add("povol_pobyt_dat_od", dr.povol_pobyt_dat_od);
        query.Add("povol_pobyt_dat_do", dr.povol_pobyt_dat_do);
        query.Add("prav_zp_kod", dr.prav_zp_kod);
        query.Add("prav_zp_nazev", dr.prav_zp_nazev);
        query.Add("prav_zp_popis", dr.prav_zp_popis);
        query.Add("typ_pobytu_kod", dr.typ_pobytu_kod);
        query.Add("typ_pobytu_nazev", dr.typ_pobytu_nazev);
        query.Add("zarazen_do_sip", dr.zarazen_do_sip);
        query.Add("zivy", dr.zivy);
        query.Add("minule_pohl_dat", dr.minule_pohl_dat);
        query.Add("stav_aifo", dr.stav_aifo);
        query.Add("cas_odpovedi", dr.cas_odpovedi);
        query.AddDZ();
        query.Add("agenda", dr.agenda);
        query.Add("ovm", dr.ovm);
        query.Add("ais", dr.ais);

        // szrsisc holds the current state. The person is upserted by aifo with aktivita 100. Then,
        // for each child table, all rows of this aifo are first marked by AiscZneaktivniStav and
        // the dataset's rows are upserted afterwards. The order matters, because marking after
        // upserting would also mark the rows just written. Passing false keeps every write inside
        // the caller's transaction.
        if (table.ToString() == "szrsisc")
        {
          query.AddKey("aifo", dr.aifo);
          query.Add("aktivita", 100);
          query.RunInsertOrUpdate(Database, table.ToString(), true);

          //deaktivuji stav v pomocne tabulce szrsadc
          AiscZneaktivniStav(dr.aifo, "szrsadc", false);
          // The full dataset passed in is written here, not a subset for dr.aifo.
          AiscUlozAdresuPobytu(szrAiscDataSet, "szrsadc", false);

          //deaktivuji stav v pomocne tabulce szrsocz
          AiscZneaktivniStav(dr.aifo, "szrsocz", false);
          AiscUlozObcanstvi(szrAiscDataSet, "szrsocz", false);
        }
        else if (table.ToString() == "szrlisc")
        {
          // szrlisc is the log. The role, user, purpose and request identifiers are added, and
          // aifo is an ordinary column, so every call inserts a new row rather than updating one.
          query.Add("agendova_role", dr.agendova_role);
          query.Add("uzivatel", dr.uzivatel);
          query.Add("duvod_ucel", dr.duvod_ucel);
          query.Add("agenda_zadost_id", dr.agenda_zadost_id);
          query.Add("iszr_zadost_id", dr.iszr_zadost_id);
          query.Add("reg_zadost_id", dr.reg_zadost_id);
          query.Add("aifo", dr.aifo);
          query.RunInsert(Database, table.ToString(), true);

          // Log entries are only ever inserted. No existing log row is deactivated or changed.
          // Each person's child rows are logged once, with that person.
          AiscUlozAdresuPobytu(szrAiscDataSet.DataOsoby(dr.aifo), "szrladc", false);
          AiscUlozObcanstvi(szrAiscDataSet.DataOsoby(dr.aifo), "szrlocz", false);
        }
      }
    }

    //ulozeni adresy ISZR
    [GTransactionException(25600072, 25600031, typeof(GException))]
    protected void Trans_Commit_AiscUlozAdresuPobytu(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // Writes each Szrladc row in one of two ways. For szrsadc it stores the current state,
      // upserting on aifo, por_cislo and typ_adc with aktivita 100. For szrladc it adds a log
      // entry, a plain insert that carries the request data and the response time.
      foreach (GSzrAiscDataSet.SzrladcRow dr in szrAiscDataSet.Szrladc.Rows)
      {
        GInsertUpdateBuilder insert = new GInsertUpdateBuilder();
        insert.Add("stav_adc", dr.stav_adc);
        insert.Add("typ_dor_adr", dr.typ_dor_adr);
        insert.Add("idam", dr.idam);
        insert.Add("pcd", dr.pcd);
        insert.Add("psc", dr.psc);
        insert.Add("ulice", dr.ulice);
        insert.Add("cast_obce", dr.cast_obce);
        insert.Add("mestska_cast", dr.mestska_cast);
        insert.Add("prazsky_obvod", dr.prazsky_obvod);
        insert.Add("kod_obce", dr.kod_obce);
        insert.Add("obec", dr.obec);
        insert.Add("kod_okresu", dr.kod_okresu);
        insert.Add("okres", dr.okres);
        insert.Add("cislo_domovni", dr.cislo_domovni);
        insert.Add("druh_cisla_domov", dr.druh_cisla_domov);
        insert.Add("cislo_orientacni", dr.cislo_orientacni);
        insert.Add("znak_cisla_orien", dr.znak_cisla_orien);
        insert.Add("datum_od", dr.datum_od);
        insert.Add("datum_do", dr.datum_do);
        insert.Add("adresa", dr.adresa);
        insert.Add("kod_statu", dr.kod_statu);
        insert.Add("kod_statu_csu", dr.kod_statu_csu);
        insert.Add("stat", dr.stat);
        insert.Add("misto", dr.misto);
        // Everything up to here is shared by both tables; the table-specific columns and keys
        // follow.
        insert.AddDZ();
        
        //podminky podle tabulky
        if (table.ToString() == "szrsadc")
        {
          // These three key parts match how the address builders number their rows, so each kind
          // and position of one person maps to exactly one szrsadc row.
          insert.AddKey("aifo", dr.aifo);
          insert.AddKey("por_cislo", dr.por_cislo);
          insert.AddKey("typ_adc", dr.typ_adc);
          insert.Add("aktivita", 100);
          insert.RunInsertOrUpdate(Database, table.ToString(), true);
        }
        else if (table.ToString() == "szrladc")
        {
          insert.Add("aifo", dr.aifo);
          insert.Add("por_cislo", dr.por_cislo);
          insert.Add("typ_adc", dr.typ_adc);
          insert.Add("agenda", dr.agenda);
          insert.Add("ovm", dr.ovm);
          insert.Add("ais", dr.ais);
          insert.Add("agendova_role", dr.agendova_role);
          insert.Add("uzivatel", dr.uzivatel);
          insert.Add("duvod_ucel", dr.duvod_ucel);
          insert.Add("agenda_zadost_id", dr.agenda_zadost_id);
          insert.Add("iszr_zadost_id", dr.iszr_zadost_id);
          insert.Add("reg_zadost_id", dr.reg_zadost_id);
          insert.Add("cas_odpovedi", dr.cas_odpovedi);
          insert.RunInsert(Database, table.ToString(), true);
        }
      }
    }

    //ulozeni obcanstvi ISZR
    [GTransactionException(25600074, 25600031, typeof(GException))]
    protected void Trans_Commit_AiscUlozObcanstvi(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // Follows the same pattern as the address writer. szrsocz upserts on aifo and por_cislo with
      // aktivita 100, and szrlocz inserts a log row with the request data. The citizenship log
      // carries no response time.
      foreach (GSzrAiscDataSet.SzrloczRow dr in szrAiscDataSet.Szrlocz.Rows)
      {
        GInsertUpdateBuilder query = new GInsertUpdateBuilder();
        query.Add("stav_ocz", dr.stav_ocz);
        query.Add("typ_ocz", dr.typ_ocz);
        query.Add("kod", dr.kod);
        query.Add("nazev", dr.nazev);
        query.Add("kod_csu", dr.kod_csu);
        query.AddDZ();

        if (table.ToString() == "szrsocz")
        {
          query.AddKey("aifo", dr.aifo);
          query.AddKey("por_cislo", dr.por_cislo);
          query.Add("aktivita", 100);
          query.RunInsertOrUpdate(Database, table.ToString(), true);
        }
        else if (table.ToString() == "szrlocz")
        {
          query.Add("aifo", dr.aifo);
          query.Add("por_cislo", dr.por_cislo);
          query.Add("agenda", dr.agenda);
          query.Add("ovm", dr.ovm);
          query.Add("ais", dr.ais);
          query.Add("agendova_role", dr.agendova_role);
          query.Add("uzivatel", dr.uzivatel);
          query.Add("duvod_ucel", dr.duvod_ucel);
          query.Add("agenda_zadost_id", dr.agenda_zadost_id);
          query.Add("iszr_zadost_id", dr.iszr_zadost_id);
          query.Add("reg_zadost_id", dr.reg_zadost_id);
          query.RunInsert(Database, table.ToString(), true);
        }
      }
    }

    //deaktivace stavu v zadane pomocne tabulce
    [GTransactionException(25600075, 25600033, typeof(GException))]
    protected void Trans_Commit_AiscZneaktivniStav(GString aifo, GString table)
    {
      // Marks every row of the given table that belongs to aifo by setting its DZ value to 900;
      // nothing is deleted. The save methods that run afterwards rewrite DZ on each row they
      // upsert, so only rows that are no longer reported keep 900. The table name is used as
      // given.
      GInsertUpdateBuilder query = new GInsertUpdateBuilder();
      query.AddKey("aifo", aifo);
      query.AddDZ(900);
      query.RunUpdate(Database, table.ToString(), true, false);
    }

    //nastaveni vychozich hodnot pro prvek szrladc
    private void NastavVychoziSzrladc()
    {
      // Returns every working field to its initial value: strings, dates and numbers to their Null
      // forms, and the three GInt16 fields to 0. Every address builder calls this before it
      // assembles a row.
      m_sUlice = GString.Null;
      m_sCast_obce = GString.Null;
      m_sMestska_cast = GString.Null;
      m_sPrazsky_obvod = GString.Null;
      m_sObec = GString.Null;
      m_sDruh_cisla_domov = GString.Null;
      m_sZnak_cisla_orien = GString.Null;
      m_sOkres = GString.Null;
      m_sAdresa = GString.Null;
      m_sTyp_dor_adr = GString.Null;
      m_sKod_statu = GString.Null;
      m_sKod_statu_csu = GString.Null;
      m_sStat = GString.Null;
      m_sMisto = GString.Null;
      m_dDatum_od = GDate.Null;
      m_dDatum_do = GDate.Null;
      m_nIdam = GDecimal.Null;
      m_nPcd = GInt32.Null;
      m_nPsc = GInt32.Null;
      m_nKod_obce = GInt32.Null;
      m_nKod_okresu = GInt32.Null;
      m_nCislo_domovni = GInt32.Null;
      m_nCislo_orientacni = GInt32.Null;
      m_nStav_adc = 0;
      m_nPor_cislo = 0;
      m_nTyp_adc = 0;
     }

    /// <summary>
    /// Maps a row-kind code to its Czech label, for example 30 to the delivery-address label. Code
    /// 0 and any code not listed get the same undetermined label, so an unknown kind never fails.
    /// </summary>
    protected GString VratStavTypAdc(GInt16 typAdc)
    {
      GString stavTypAdc = GString.Null;
      switch (typAdc.BaseValue)
      {
        case 0:
          stavTypAdc = "Neurčeno";
          break;
        case 10:
          stavTypAdc = "Aktuální adresa pobytu";
          break;
        case 20:
          stavTypAdc = "Minulé adresy pobytu";
          break;
        case 30:
          stavTypAdc = "Doručovací adresa";
          break;
        case 40:
          stavTypAdc = "Místo narození";
          break;
        case 50:
          stavTypAdc = "Místo úmrtí";
          break;
        case 60:
          stavTypAdc = "Místo narození dítěte";
          break;
        default:
          stavTypAdc = "Neurčeno";
          break;
      }
      return stavTypAdc;
    }

    /// <summary>
    /// Second-generation counterpart of NaplnDataSetAisc, for OsobaCis2. It also takes the map from
    /// local to global ids, because parents and legal representatives refer to other persons by
    /// local id. It adds legal-capacity rows (Szrlsvp) and related-person rows (Szrszak). Failures
    /// are rethrown as GException 34200033.
    /// </summary>
    protected GSzrAiscDataSet NaplnDataSetAisc2(GString aifo, OsobaCis2 osobaCis1, OdpovedInfoType odpovedInfo, Dictionary<int, string> mapa_aifo)
    {
      GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();

      OsobaCis2 osoba = new OsobaCis2();
      GString jmeno = GString.Null;
      GInt16 jmenoStav = 0;
      GString prijmeni = GString.Null;
      GInt16 prijmeniStav = 0;
      GDate datumNarozeni = GDate.Null;
      GInt16 datumNarozeniStav = 0;
      GDate datumUmrti = GDate.Null;
      GInt16 datumUmrtiStav = 0;
      GDate datumPravniMociUmrti = GDate.Null;
      GInt16 datumPravniMociUmrtiStav = 0;
      GString rc = GString.Null;
      GString ostatniJmena = GString.Null;
      GString rodPrijmeni = GString.Null;
      GString rodStavKod = GString.Null;
      GString rodStavNazev = GString.Null;
      GDate rodStavDatOd = GDate.Null;
      GDate skutPobytDatOd = GDate.Null;
      GDate skutPobytDatDo = GDate.Null;
      GString konecPobytuKod = GString.Null;
      GString konecPobytuNazev = GString.Null;
      GString povolPobytCislo = GString.Null;
      GDate povolPobytDatOd = GDate.Null;
      GDate povolPobytDatDo = GDate.Null;
      GString pravZpKod = GString.Null;
      GString pravZpNazev = GString.Null;
      GString pravZpPopis = GString.Null;
      GString typPobytuKod = GString.Null;
      GString typPobytuNazev = GString.Null;
      GString zarazenDoSip = GString.Null;
      GString zivy = GString.Null;
      GDate minPohlDat = GDate.Null;
      GString pohlavi = GString.Null;

      try
      {
        osoba = osobaCis1;

        if (osoba.Jmeno != null)
        {
          jmeno = osoba.Jmeno.Jmeno;
          jmenoStav = VratStavTypeIszr(osoba.Jmeno.stav);
        }

        if (osoba.Prijmeni != null)
        {
          prijmeni = osoba.Prijmeni.Prijmeni;
          prijmeniStav = VratStavTypeIszr(osoba.Prijmeni.stav);
        }

        if (osoba.DatumNarozeni != null)
        {
          // Datum is checked before parsing here, so a date object that is present but empty gives
          // a null date while its state is still recorded. The two death dates below follow the
          // same rule.
          if (osoba.DatumNarozeni.Datum != null)
            datumNarozeni = DateTime.ParseExact(osoba.DatumNarozeni.Datum, "dd.MM.yyyy", null);
          datumNarozeniStav = VratStavTypeIszr(osoba.DatumNarozeni.stav);
        }

        if (osoba.DatumUmrti != null)
        {
          if (osoba.DatumUmrti.Datum != null)
            datumUmrti = DateTime.ParseExact(osoba.DatumUmrti.Datum, "dd.MM.yyyy", null);
          datumUmrtiStav = VratStavTypeIszr(osoba.DatumUmrti.stav);
        }

        if (osoba.DatumPravniMociUmrti != null)
        {
          if (osoba.DatumPravniMociUmrti.Datum != null)
            datumPravniMociUmrti = DateTime.ParseExact(osoba.DatumPravniMociUmrti.Datum, "dd.MM.yyyy", null);
          datumPravniMociUmrtiStav = VratStavTypeIszr(osoba.DatumPravniMociUmrti.stav);
        }

        // Sex is read only when its wrapper exists and the wrapper's stavSpecified flag is set.
        // The stored text is the ToString of Value.
        if ((osoba.Pohlavi != null && osoba.Pohlavi.stavSpecified))
        {
          pohlavi = osoba.Pohlavi.Value.ToString();
        }

        if ((osoba.RodneCislo != null && osoba.RodneCislo != null))
          rc = osoba.RodneCislo.Value;

        if ((osoba.OstatniJmena != null && osoba.OstatniJmena != null))
          ostatniJmena = osoba.OstatniJmena.Value;

        if ((osoba.RodnePrijmeni != null) && (osoba.RodnePrijmeni.Value != null))
          rodPrijmeni = osoba.RodnePrijmeni.Value;

        // Unlike the first generation, the marital-status code and name are each guarded
        // separately before they are copied.
        if (osoba.RodinnyStav != null)
        {
          if (osoba.RodinnyStav.Kod != null)
          {
            rodStavKod = osoba.RodinnyStav.Kod;
          }
          if (osoba.RodinnyStav.Nazev != null)
          {
            rodStavNazev = osoba.RodinnyStav.Nazev;
          }
          if (osoba.RodinnyStav.DatumOd != null)
          {
            rodStavDatOd = DateTime.ParseExact(osoba.RodinnyStav.DatumOd, "dd.MM.yyyy", null);
          }
        }

        // PocatekAUkonceniPobytu fills the same start and end columns as SkutecnyPobyt does in the
        // first generation. No end reason is read in this generation, so konecPobytuKod and
        // konecPobytuNazev stay null.
        if (osoba.PocatekAUkonceniPobytu != null)
        {
          if (osoba.PocatekAUkonceniPobytu.DatumOd != null)
          {
            skutPobytDatOd = DateTime.ParseExact(osoba.PocatekAUkonceniPobytu.DatumOd, "dd.MM.yyyy", null);
          }
          if (osoba.PocatekAUkonceniPobytu.DatumDo != null)
          {
            skutPobytDatDo = DateTime.ParseExact(osoba.PocatekAUkonceniPobytu.DatumDo, "dd.MM.yyyy", null);
          }
        }

        if (osoba.CisloPlatnostOpravneniKPobytu != null)
        {
          if (osoba.CisloPlatnostOpravneniKPobytu.Cislo != null)
          {
            povolPobytCislo = osoba.CisloPlatnostOpravneniKPobytu.Cislo;
          }
          if (osoba.CisloPlatnostOpravneniKPobytu.DatumOd != null)
          {
            povolPobytDatOd = DateTime.ParseExact(osoba.CisloPlatnostOpravneniKPobytu.DatumOd, "dd.MM.yyyy", null);
          }
          if (osoba.CisloPlatnostOpravneniKPobytu.DatumDo != null)
          {
            povolPobytDatDo = DateTime.ParseExact(osoba.CisloPlatnostOpravneniKPobytu.DatumDo, "dd.MM.yyyy", null);
          }
        }

        // Legal capacity is an array in this generation, and the person row keeps only the code
        // and name of its last entry. With three entries, posSvepravnost is 2. NaplnSzrlsvpRow2
        // stores every entry as its own row. pravZpPopis, zarazenDoSip and zivy are not filled in
        // this generation and go into the row as null.
        if ((osoba.Svepravnost != null) && (osoba.Svepravnost.Svepravnost != null) && (osoba.Svepravnost.Svepravnost.Length > 0))
        {
          int posSvepravnost = osoba.Svepravnost.Svepravnost.Length - 1;
          if (osoba.Svepravnost.Svepravnost[posSvepravnost].Kod != null)
          {
            pravZpKod = osoba.Svepravnost.Svepravnost[posSvepravnost].Kod;
          }
          if (osoba.Svepravnost.Svepravnost[posSvepravnost].Nazev != null)
          {
            pravZpNazev = osoba.Svepravnost.Svepravnost[posSvepravnost].Nazev;
          }
        }

        if (osoba.DruhPobytu != null)
        {
          if (osoba.DruhPobytu.Kod != null)
          {
            typPobytuKod = osoba.DruhPobytu.Kod;
          }
          if (osoba.DruhPobytu.Nazev != null)
          {
            typPobytuNazev = osoba.DruhPobytu.Nazev;
          }
        }

        if (osoba.MinulePohlavi != null && osoba.MinulePohlavi.DatumDo != null)
        {
          minPohlDat = DateTime.ParseExact(osoba.MinulePohlavi.DatumDo, "dd.MM.yyyy", null);
        }

        // The column layout is the same as in the first generation, so both generations share
        // Szrlisc and the person writers.
        szrAiscDataSet.Szrlisc.AddSzrliscRow(aifo, 10, jmeno, jmenoStav, prijmeni, prijmeniStav, datumNarozeni, datumNarozeniStav, datumUmrti,
          datumUmrtiStav, datumPravniMociUmrti, datumPravniMociUmrtiStav, rc, ostatniJmena, pohlavi, rodPrijmeni, rodStavKod, rodStavNazev, rodStavDatOd,
          skutPobytDatOd, skutPobytDatDo, konecPobytuKod, konecPobytuNazev, povolPobytCislo, povolPobytDatOd, povolPobytDatDo, pravZpKod, pravZpNazev,
          pravZpPopis, typPobytuKod, typPobytuNazev, zarazenDoSip, zivy, minPohlDat, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
          m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
          m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi, 0);

        //plnime data do ostatnich tabulek
        szrAiscDataSet.Szrladc.Merge(NaplnSzrladcRow2(aifo, osobaCis1, odpovedInfo));
        szrAiscDataSet.Szrlocz.Merge(NaplnSzrloczRow2(aifo, osobaCis1, odpovedInfo));
        // NaplnSzrszakRow receives mapa_aifo instead of odpovedInfo, because its rows need the
        // global ids of related persons and no request data.
        szrAiscDataSet.Szrlsvp.Merge(NaplnSzrlsvpRow2(aifo, osobaCis1, odpovedInfo));
        szrAiscDataSet.Szrszak.Merge(NaplnSzrszakRow(aifo, osobaCis1, mapa_aifo));

        return szrAiscDataSet;
      }
      catch (Exception ex)
      {
        throw new GException(34200033, 34200033, ex);
      }
    }

    /// <summary>
    /// Same flow as NaplnDataSetAiscCtiPodleUdaju, but for second-generation responses, and the map
    /// is also passed to NaplnDataSetAisc2 to resolve related persons. The map is again built
    /// outside the try block, and persons are skipped when MapaAifo is null. A local id missing
    /// from the map ends the call with GException 34200018.
    /// </summary>
    protected GSzrAiscDataSet NaplnDataSetAiscCtiPodleUdaju2(AiscCtiPodleUdaju2ResponseType aiscCtiPodleUdaju2Response)
    {
      GSzrAiscDataSet szrAiscDataSet = new GSzrAiscDataSet();
      Dictionary<int, string> mapa_aifo = new Dictionary<int, string>();

      for (int i = 0; aiscCtiPodleUdaju2Response.MapaAifo != null && i < aiscCtiPodleUdaju2Response.MapaAifo.Items.Length; i++)
      {
        mapa_aifo.Add(aiscCtiPodleUdaju2Response.MapaAifo.Items[i].LokalniAifo.Value, Convert.ToBase64String(aiscCtiPodleUdaju2Response.MapaAifo.Items[i].GlobalniAifo));
      }

      try
      {
        foreach (OsobaCis2 osoba in aiscCtiPodleUdaju2Response.AiscOdpoved.AiscCtiPodleUdajuDataResponse.SeznamOsob)
        {
          if (aiscCtiPodleUdaju2Response.MapaAifo != null)
          {
            szrAiscDataSet.Merge(NaplnDataSetAisc2(mapa_aifo[osoba.Aifo.Value], osoba, aiscCtiPodleUdaju2Response.OdpovedInfo, mapa_aifo));
          }
        }

        return szrAiscDataSet;
      }
      catch (Exception ex)
      {
        throw new GException(34200018, 34200076, ex);
      }
    }

    /// <summary>
    /// Second-generation address builder, with the same order, row kinds and numbering as
    /// NaplnSzrladcRow. It reads AdresaMistaPobytu and
    /// MinuleAdresyMistaPobytu.MinulaAdresaMistaPobytu. It adds null checks on the inner Adresa and
    /// Misto objects, so a current residence or birth place without them still yields a row that
    /// carries only its state and kind.
    /// </summary>
    protected GSzrAiscDataSet.SzrladcDataTable NaplnSzrladcRow2(GString aifo, OsobaCis2 osobaCis1, OdpovedInfoType odpovedInfo)
    {
      GSzrAiscDataSet.SzrladcDataTable szrladcDataTable = new GSzrAiscDataSet.SzrladcDataTable();

      AdresaPobytuStavReq adresaPobytu = new AdresaPobytuStavReq();
      DorucovaciAdresaStavReq dorucovaciAdresa = new DorucovaciAdresaStavReq();
      MistoStavReq mistoNarozeni = new MistoStavReq();
      MistoStavReq mistoUmrti = new MistoStavReq();
      AdresaPobytu2[] minuleAdresyPobytu = new AdresaPobytu2[0];

      try
      {
        if (osobaCis1.AdresaMistaPobytu != null)
        {
          NastavVychoziSzrladc();
          adresaPobytu = osobaCis1.AdresaMistaPobytu;
          m_nStav_adc = VratStavTypeIszr(adresaPobytu.stav);
          m_nTyp_adc = 10;
          m_nPor_cislo = 0;
          m_sTyp_dor_adr = GString.Null;

          if (adresaPobytu.Adresa != null)
          {
            if (adresaPobytu.Adresa.Ulice != null)
              m_sUlice = adresaPobytu.Adresa.Ulice;

            if (adresaPobytu.Adresa.CastObce != null)
              m_sCast_obce = adresaPobytu.Adresa.CastObce;

            if (adresaPobytu.Adresa.MestskaCast != null)
              m_sMestska_cast = adresaPobytu.Adresa.MestskaCast;

            if (adresaPobytu.Adresa.PrazskyObvod != null)
              m_sPrazsky_obvod = adresaPobytu.Adresa.PrazskyObvod;

            if (adresaPobytu.Adresa.Obec != null)
              m_sObec = adresaPobytu.Adresa.Obec;

            if (adresaPobytu.Adresa.Okres != null)
              m_sOkres = adresaPobytu.Adresa.Okres;

            if (adresaPobytu.Adresa.DruhCislaDomovniho != null)
              m_sDruh_cisla_domov = adresaPobytu.Adresa.DruhCislaDomovniho;

            if (adresaPobytu.Adresa.ZnakCislaOrientacniho != null)
              m_sZnak_cisla_orien = adresaPobytu.Adresa.ZnakCislaOrientacniho;

            if (adresaPobytu.Adresa.DatumOd != null)
            {
              m_dDatum_od = DateTime.ParseExact(adresaPobytu.Adresa.DatumOd, "dd.MM.yyyy", null);
            }

            if (adresaPobytu.Adresa.DatumDo != null)
            {
              m_dDatum_do = DateTime.ParseExact(adresaPobytu.Adresa.DatumDo, "dd.MM.yyyy", null);
            }

            if ((adresaPobytu.Adresa.IdamSpecified))
              m_nIdam = adresaPobytu.Adresa.Idam;

            if ((adresaPobytu.Adresa.PCDSpecified))
              m_nPcd = adresaPobytu.Adresa.PCD;

            if ((adresaPobytu.Adresa.PSCSpecified))
              m_nPsc = adresaPobytu.Adresa.PSC;

            if ((adresaPobytu.Adresa.KodOkresuSpecified))
              m_nKod_okresu = adresaPobytu.Adresa.KodOkresu;

            if ((adresaPobytu.Adresa.CisloDomovniSpecified))
              m_nCislo_domovni = adresaPobytu.Adresa.CisloDomovni;

            if ((adresaPobytu.Adresa.CisloOrientacniSpecified))
              m_nCislo_orientacni = adresaPobytu.Adresa.CisloOrientacni;
          }

          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
            odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        if (osobaCis1.DorucovaciAdresa != null)
        {
          NastavVychoziSzrladc();
          dorucovaciAdresa = osobaCis1.DorucovaciAdresa;
          m_nStav_adc = VratStavTypeIszr(dorucovaciAdresa.stav);
          m_nTyp_adc = 30;
          m_nPor_cislo = 0;

          m_sTyp_dor_adr = dorucovaciAdresa.Typ;

          if ((dorucovaciAdresa.IdamSpecified))
            m_nIdam = dorucovaciAdresa.Idam;

          if (dorucovaciAdresa.Adresa != null)
            m_sAdresa = dorucovaciAdresa.Adresa;

          if (dorucovaciAdresa.DatumOd != null)
          {
            m_dDatum_od = DateTime.ParseExact(dorucovaciAdresa.DatumOd, "dd.MM.yyyy", null);
          }

          if (dorucovaciAdresa.DatumDo != null)
          {
            m_dDatum_do = DateTime.ParseExact(dorucovaciAdresa.DatumDo, "dd.MM.yyyy", null);
          }

          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
            odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        if (osobaCis1.MistoNarozeni != null)
        {
          NastavVychoziSzrladc();
          mistoNarozeni = osobaCis1.MistoNarozeni;
          m_nStav_adc = VratStavTypeIszr(mistoNarozeni.stav);
          m_nTyp_adc = 40;
          m_nPor_cislo = 0;
          m_sTyp_dor_adr = GString.Null;

          if (mistoNarozeni.Misto != null)
          {
            if ((mistoNarozeni.Misto.KodObceSpecified))
              m_nKod_obce = mistoNarozeni.Misto.KodObce;

            if (mistoNarozeni.Misto.Obec != null)
              m_sObec = mistoNarozeni.Misto.Obec;

            if ((mistoNarozeni.Misto.KodOkresuSpecified))
              m_nKod_okresu = mistoNarozeni.Misto.KodOkresu;

            if (mistoNarozeni.Misto.Okres != null)
              m_sOkres = mistoNarozeni.Misto.Okres;

            if (mistoNarozeni.Misto.KodStatu != null)
              m_sKod_statu = mistoNarozeni.Misto.KodStatu;

            if (mistoNarozeni.Misto.KodStatuCsu != null)
              m_sKod_statu_csu = mistoNarozeni.Misto.KodStatuCsu;

            if (mistoNarozeni.Misto.Stat != null)
              m_sStat = mistoNarozeni.Misto.Stat;

            if (mistoNarozeni.Misto.Misto != null)
              m_sMisto = mistoNarozeni.Misto.Misto;

          }

          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
            odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        // A death place needs Misto as well, so a death-place state with no place produces no row
        // at all, unlike a birth place.
        if (osobaCis1.MistoUmrti != null && osobaCis1.MistoUmrti.Misto != null)
        {
          NastavVychoziSzrladc();
          mistoUmrti = osobaCis1.MistoUmrti;
          m_nStav_adc = VratStavTypeIszr(mistoUmrti.stav);
          m_nTyp_adc = 50;
          m_nPor_cislo = 0;
          m_sTyp_dor_adr = GString.Null;

          if ((mistoUmrti.Misto.KodObceSpecified))
            m_nKod_obce = mistoUmrti.Misto.KodObce;

          if (mistoUmrti.Misto.Obec != null)
            m_sObec = mistoUmrti.Misto.Obec;

          if ((mistoUmrti.Misto.KodOkresuSpecified))
            m_nKod_okresu = mistoUmrti.Misto.KodOkresu;

          if (mistoUmrti.Misto.Okres != null)
            m_sOkres = mistoUmrti.Misto.Okres;

          if (mistoUmrti.Misto.KodStatu != null)
            m_sKod_statu = mistoUmrti.Misto.KodStatu;

          if (mistoUmrti.Misto.KodStatuCsu != null)
            m_sKod_statu_csu = mistoUmrti.Misto.KodStatuCsu;

          if (mistoUmrti.Misto.Stat != null)
            m_sStat = mistoUmrti.Misto.Stat;

          if (mistoUmrti.Misto.Misto != null)
            m_sMisto = mistoUmrti.Misto.Misto;

          szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
            m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
            m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
            m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
            m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
            m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
            odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
        }

        // Both the wrapper and its inner array must exist. por_cislo is again the array index,
        // starting at 0.
        if (osobaCis1.MinuleAdresyMistaPobytu != null && osobaCis1.MinuleAdresyMistaPobytu.MinulaAdresaMistaPobytu != null)
        {
          minuleAdresyPobytu = osobaCis1.MinuleAdresyMistaPobytu.MinulaAdresaMistaPobytu;

          for (int i = 0; i < minuleAdresyPobytu.Length; i++)
          {
            NastavVychoziSzrladc();
            m_nStav_adc = 0;
            m_nTyp_adc = 20;
            m_nPor_cislo = i;
            m_sTyp_dor_adr = GString.Null;

            if ((minuleAdresyPobytu[i].IdamSpecified))
              m_nIdam = minuleAdresyPobytu[i].Idam;

            if ((minuleAdresyPobytu[i].PCDSpecified))
              m_nPcd = minuleAdresyPobytu[i].PCD;

            if ((minuleAdresyPobytu[i].PSCSpecified))
              m_nPsc = minuleAdresyPobytu[i].PSC;

            if (minuleAdresyPobytu[i].Ulice != null)
              m_sUlice = minuleAdresyPobytu[i].Ulice;

            if (minuleAdresyPobytu[i].CastObce != null)
              m_sCast_obce = minuleAdresyPobytu[i].CastObce;

            if (minuleAdresyPobytu[i].MestskaCast != null)
              m_sMestska_cast = minuleAdresyPobytu[i].MestskaCast;

            if (minuleAdresyPobytu[i].PrazskyObvod != null)
              m_sPrazsky_obvod = minuleAdresyPobytu[i].PrazskyObvod;

            if (minuleAdresyPobytu[i].Obec != null)
              m_sObec = minuleAdresyPobytu[i].Obec;

            if ((minuleAdresyPobytu[i].KodOkresuSpecified))
              m_nKod_okresu = minuleAdresyPobytu[i].KodOkresu;

            if (minuleAdresyPobytu[i].Okres != null)
              m_sOkres = minuleAdresyPobytu[i].Okres;

            if ((minuleAdresyPobytu[i].CisloDomovniSpecified))
              m_nCislo_domovni = minuleAdresyPobytu[i].CisloDomovni;

            if (minuleAdresyPobytu[i].DruhCislaDomovniho != null)
              m_sDruh_cisla_domov = minuleAdresyPobytu[i].DruhCislaDomovniho;

            if ((minuleAdresyPobytu[i].CisloOrientacniSpecified))
              m_nCislo_orientacni = minuleAdresyPobytu[i].CisloOrientacni;

            if (minuleAdresyPobytu[i].ZnakCislaOrientacniho != null)
              m_sZnak_cisla_orien = minuleAdresyPobytu[i].ZnakCislaOrientacniho;

            if (minuleAdresyPobytu[i].DatumOd != null)
            {
              m_dDatum_od = DateTime.ParseExact(minuleAdresyPobytu[i].DatumOd, "dd.MM.yyyy", null);
            }

            if (minuleAdresyPobytu[i].DatumDo != null)
            {
              m_dDatum_do = DateTime.ParseExact(minuleAdresyPobytu[i].DatumDo, "dd.MM.yyyy", null);
            }

            szrladcDataTable.AddSzrladcRow(aifo, m_nStav_adc, m_nPor_cislo, m_nTyp_adc, VratStavTypAdc(m_nTyp_adc), m_sTyp_dor_adr, m_nIdam,
              m_nPcd, m_nPsc, m_sUlice, m_sCast_obce, m_sMestska_cast, m_sPrazsky_obvod, m_nKod_obce, m_sObec, m_nKod_okresu, m_sOkres,
              m_nCislo_domovni, m_sDruh_cisla_domov, m_nCislo_orientacni, m_sZnak_cisla_orien, m_dDatum_od, m_dDatum_do, m_sAdresa, m_sKod_statu,
              m_sKod_statu_csu, m_sStat, m_sMisto, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, m_iszrConfig.ISZR_ZadostInfoIszr.Ais,
              m_iszrConfig.ISZR_ZadostInfoIszr.Agenda, m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole,
              m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel, m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel,
              odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId, odpovedInfo.CasOdpovedi);
          }
        }

        return szrladcDataTable;
      }
      catch (Exception ex)
      {
        throw new GException(34200019, 34200019, ex);
      }
    }

    /// <summary>
    /// Second-generation citizenship builder, with the same numbering as NaplnSzrloczRow: the
    /// primary citizenship is 0 with type 10, and further ones start at 1 with type 20. Further
    /// citizenships sit in DalsiObcanstvi.Obcanstvi, and both levels must be present for any of
    /// them to be read. The inner Obcanstvi objects are dereferenced without checks, so every
    /// present state must contain its citizenship.
    /// </summary>
    protected GSzrAiscDataSet.SzrloczDataTable NaplnSzrloczRow2(GString aifo, OsobaCis2 osobaCis1, OdpovedInfoType odpovedInfo)
    {
      GSzrAiscDataSet.SzrloczDataTable szrloczDataTable = new GSzrAiscDataSet.SzrloczDataTable();

      ObcanstviStavReq obcanstvi = new ObcanstviStavReq();
      ObcanstviStavReq[] dalsiObcanstvi = new ObcanstviStavReq[0];

      GInt16 stav_ocz = 0;
      GInt16 por_cislo = 0;
      GInt16 typ_ocz = 0;
      GString kod = GString.Null;
      GString nazev = GString.Null;
      GInt32 kodCsu = GInt32.Null;

      try
      {
        if (osobaCis1.Obcanstvi != null)
        {
          obcanstvi = osobaCis1.Obcanstvi;
          stav_ocz = VratStavTypeIszr(obcanstvi.stav);
          por_cislo = 0;
          typ_ocz = 10;

          if (obcanstvi.Obcanstvi.Kod != null)
          {
            kod = obcanstvi.Obcanstvi.Kod;
          }

          if (obcanstvi.Obcanstvi.Nazev != null)
          {
            nazev = obcanstvi.Obcanstvi.Nazev;
          }

          if ((obcanstvi.Obcanstvi.KodCsuSpecified))
          {
            kodCsu = obcanstvi.Obcanstvi.KodCsu;
          }

          szrloczDataTable.AddSzrloczRow(aifo, stav_ocz, por_cislo, typ_ocz, kod, nazev, kodCsu, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm,
            m_iszrConfig.ISZR_ZadostInfoIszr.Ais, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda,
            m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
            m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId);
        }

        if (osobaCis1.DalsiObcanstvi != null && osobaCis1.DalsiObcanstvi.Obcanstvi != null)
        {
          dalsiObcanstvi = osobaCis1.DalsiObcanstvi.Obcanstvi;

          for (int i = 0; i < dalsiObcanstvi.Length; i++)
          {
            stav_ocz = VratStavTypeIszr(dalsiObcanstvi[i].stav);
            por_cislo = por_cislo + 1;
            typ_ocz = 20;
            kod = GString.Null;
            nazev = GString.Null;
            kodCsu = GInt32.Null;

            if (dalsiObcanstvi[i].Obcanstvi.Kod != null)
            {
              kod = dalsiObcanstvi[i].Obcanstvi.Kod;
            }

            if (dalsiObcanstvi[i].Obcanstvi.Nazev != null)
            {
              nazev = dalsiObcanstvi[i].Obcanstvi.Nazev;
            }

            if ((dalsiObcanstvi[i].Obcanstvi.KodCsuSpecified))
            {
              kodCsu = dalsiObcanstvi[i].Obcanstvi.KodCsu;
            }

            szrloczDataTable.AddSzrloczRow(aifo, stav_ocz, por_cislo, typ_ocz, kod, nazev, kodCsu, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm,
              m_iszrConfig.ISZR_ZadostInfoIszr.Ais, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda,
              m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
              m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId);
          }
        }

        return szrloczDataTable;
      }
      catch (Exception ex)
      {
        throw new GException(34200020, 34200020, ex);
      }
    }

    /// <summary>
    /// Builds one Szrlsvp row for each legal-capacity entry of the person, numbered 0, 1, 2 in
    /// array order. Here por_cislo is raised after each row is added, whereas citizenships raise it
    /// before. Dates are GDateTime values and stay default-constructed when absent. Court code and
    /// name are read only when Soud is present.
    /// </summary>
    protected GSzrAiscDataSet.SzrlsvpDataTable NaplnSzrlsvpRow2(GString aifo, OsobaCis2 osobaCis1, OdpovedInfoType odpovedInfo)
    {
      GSzrAiscDataSet.SzrlsvpDataTable szrlsvpDataTable = new GSzrAiscDataSet.SzrlsvpDataTable();
      Svepravnost1[] svepravnost = new Svepravnost1[0];

      GInt16 stav_svp = 0;
      GInt16 por_cislo = 0;
      GString pravni_moc = GString.Null;
      GString cislo_jednaci = GString.Null;
      GDateTime datum_od = new GDateTime();
      GDateTime datum_do = new GDateTime();
      GString soud_kod = GString.Null;
      GString soud_nazev = GString.Null;
      GString kod = GString.Null;
      GString nazev = GString.Null;

      try
      {
        if ((osobaCis1.Svepravnost != null) && (osobaCis1.Svepravnost.Svepravnost != null))
        {
          svepravnost = osobaCis1.Svepravnost.Svepravnost;

          for (int i = 0; i < svepravnost.Length; i++)
          {
            stav_svp = VratStavTypeIszr(svepravnost[i].stav);
            // Each entry starts empty, so none keeps the values of the entry before it.
            pravni_moc = GString.Null;
            cislo_jednaci = GString.Null;
            datum_od = new GDateTime();
            datum_do = new GDateTime();
            soud_kod = GString.Null;
            soud_nazev = GString.Null;
            kod = GString.Null;
            nazev = GString.Null;

            if (svepravnost[i].PravniMoc != null)
            {
              pravni_moc = svepravnost[i].PravniMoc;
            }

            if (svepravnost[i].CisloJednaci != null)
            {
              cislo_jednaci = svepravnost[i].CisloJednaci;
            }

            if (svepravnost[i].DatumOd != null)
            {
              datum_od = DateTime.ParseExact(svepravnost[i].DatumOd, "dd.MM.yyyy", null);
            }

            if (svepravnost[i].DatumDo != null)
            {
              datum_do = DateTime.ParseExact(svepravnost[i].DatumDo, "dd.MM.yyyy", null);

            }

            if (svepravnost[i].Soud != null)
            {
              if (svepravnost[i].Soud.Kod != null)
              {
                soud_kod = svepravnost[i].Soud.Kod;
              }

              if (svepravnost[i].Soud.Nazev != null)
              {
                soud_nazev = svepravnost[i].Soud.Nazev;
              }
            }

            if (svepravnost[i].Kod != null)
            {
              kod = svepravnost[i].Kod;
            }

            if (svepravnost[i].Nazev != null)
            {
              nazev = svepravnost[i].Nazev;
            }

            // The argument order of AddSzrlsvpRow differs from the other tables: Ais comes before
            // Ovm, and por_cislo, soud_kod and nazev come last.
            szrlsvpDataTable.AddSzrlsvpRow(aifo, m_iszrConfig.ISZR_ZadostInfoIszr.Ais, m_iszrConfig.ISZR_ZadostInfoIszr.Ovm, stav_svp,
              pravni_moc, cislo_jednaci, datum_od, datum_do, soud_nazev, kod, m_iszrConfig.ISZR_ZadostInfoIszr.Agenda,
              m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole, m_iszrConfig.ISZR_ZadostInfoIszr.Uzivatel,
              m_iszrConfig.ISZR_ZadostInfoIszr.DuvodUcel, odpovedInfo.AgendaZadostId, odpovedInfo.IszrZadostId, odpovedInfo.RegOdpovedId,
              odpovedInfo.CasOdpovedi, por_cislo, soud_kod, nazev);

            por_cislo = por_cislo + 1;
          }
        }

        return szrlsvpDataTable;
      }
      catch (Exception ex)
      {
        throw new GException(34200032, 34200032, ex);
      }
    }

    /// <summary>
    /// Builds the related-person rows of one person: father (typ 30, label Otec), then mother (40,
    /// Matka), then each legal representative (70). por_cislo runs across all of them in that
    /// order. A father, a mother and two representatives get 0 to 3, and a missing father moves the
    /// mother to 0. When no global id is available, a random Guid is turned into 24 Base64
    /// characters for its 16 bytes, and the row's replacement flag is set to 1.
    /// </summary>
    protected GSzrAiscDataSet.SzrszakDataTable NaplnSzrszakRow(GString aifo, OsobaCis2 osobaCis1, Dictionary<int, string> mapa_aifo)
    {
      GSzrAiscDataSet.SzrszakDataTable szrszakDataTable = new GSzrAiscDataSet.SzrszakDataTable();

      ZakonnyZastupce2[] zakonnyZastupci = new ZakonnyZastupce2[0];

      GInt16 por_cislo = 0;
      GString aifo_zasOtce = GString.Null;
      GString aifo_zasMatky = GString.Null;
      GDate dat_nar = new GDate();
      GDate dat_narOtcova = new GDate();
      GInt16 nahradni_aifo = 0;
      GInt16 nahradni_aifo2 = 0;
      GInt16 nahradni_aifo3 = 0;

      try
      {
        GString obck;
        GString obcn;
        GInt32 obcc;
        GInt16 obcs;

        Otec1 otec = new Otec1();
        // A father row is written only when he has a name or a local id. A bare record with
        // neither is skipped and does not use up a sequence number.
        if ((osobaCis1 != null) && (osobaCis1.Rodice != null) && (osobaCis1.Rodice.Otec != null))
        {
          if ((osobaCis1.Rodice.Otec.Jmeno != null) || (osobaCis1.Rodice.Otec.LokalniAifo != null))
          {
            obck = new GString();
            obcn = new GString();
            obcc = new GInt32(0);
            obcs = new GInt16(0);

            otec = osobaCis1.Rodice.Otec;

            // The parent's citizenship, including its state converted by VratStavTypeIszr, is
            // stored with the parent's row. Without a citizenship, the four values keep their
            // empty defaults.
            if (otec.Obcanstvi != null)
            {
              obck = otec.Obcanstvi.Kod;
              obcn = otec.Obcanstvi.Nazev;
              obcc = otec.Obcanstvi.KodCsu;
              obcs = VratStavTypeIszr(otec.Obcanstvi.stav);
            }

            // A local id that is present but missing from the map throws KeyNotFoundException,
            // which ends the whole build with GException 34200038. Only an absent local id leads
            // to the generated id below.
            if (otec.LokalniAifo != null)
            {
              aifo_zasOtce = mapa_aifo[otec.LokalniAifo.Value];
            }
            
            // With a generated id the parent still gets a unique aifo_zas, and nahradni_aifo 1
            // marks the row as carrying a generated id rather than one taken from the map.
            if (aifo_zasOtce.IsNullOrEmpty)
            {
              aifo_zasOtce = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
              nahradni_aifo = 1;
            }

            if (otec.DatumNarozeni != null)
            {
              dat_narOtcova = DateTime.ParseExact(otec.DatumNarozeni, "dd.MM.yyyy", null);
            }

            // The name column for text-only entries gets GString.Null for parents. Only legal
            // representatives given as a string fill it.
            szrszakDataTable.AddSzrszakRow(aifo, por_cislo, aifo_zasOtce, GString.Null, otec.RodneCislo, dat_narOtcova,
              otec.Prijmeni, otec.Jmeno, otec.RodnePrijmeni, VratStavTypeIszr(otec.stav), otec.JmenoMatricni, otec.PrijmeniMatricni,
              30, "Otec", obck, obcn, obcc, obcs, nahradni_aifo);

            por_cislo = por_cislo + 1;
          }
        }

        Matka1 matka = new Matka1();
        if ((osobaCis1 != null) && (osobaCis1.Rodice != null) && (osobaCis1.Rodice.Matka != null))
        {
          if ((osobaCis1.Rodice.Matka.Jmeno != null) || (osobaCis1.Rodice.Matka.LokalniAifo != null))
          {
            obck = new GString();
            obcn = new GString();
            obcc = new GInt32();
            obcs = new GInt16();

            matka = osobaCis1.Rodice.Matka;

            if (matka.Obcanstvi != null)
            {
              obck = matka.Obcanstvi.Kod;
              obcn = matka.Obcanstvi.Nazev;
              obcc = matka.Obcanstvi.KodCsu;
              obcs = VratStavTypeIszr(matka.Obcanstvi.stav);
            }

            if (matka.LokalniAifo != null)
            {
              aifo_zasMatky = mapa_aifo[matka.LokalniAifo.Value];
            }

            if (aifo_zasMatky.IsNullOrEmpty)
            {
              aifo_zasMatky = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
              nahradni_aifo2 = 1;
            }

            if (matka.DatumNarozeni != null)
            {
              dat_nar = DateTime.ParseExact(matka.DatumNarozeni, "dd.MM.yyyy", null);
            }

            // The mother's state is read through osobaCis1.Rodice.Matka, which is the same object
            // as matka.
            szrszakDataTable.AddSzrszakRow(aifo, por_cislo, aifo_zasMatky, GString.Null, matka.RodneCislo, dat_nar,
              matka.Prijmeni, matka.Jmeno, matka.RodnePrijmeni, VratStavTypeIszr(osobaCis1.Rodice.Matka.stav), matka.JmenoMatricni, matka.PrijmeniMatricni,
              40, "Matka", obck, obcn, obcc, obcs, nahradni_aifo2);

            por_cislo = por_cislo + 1;
          }
        }

        if ((osobaCis1 != null) && (osobaCis1.ZakonniZastupci != null) && (osobaCis1.ZakonniZastupci.ZakonnyZastupce != null))
        {

          zakonnyZastupci = osobaCis1.ZakonniZastupci.ZakonnyZastupce;

          // Every value is reset at the top of each pass, so nothing carries over from the
          // previous representative.
          for (int i = 0; i < zakonnyZastupci.Length; i++)
          {
            nahradni_aifo3 = new GInt16(0);
            obck = new GString();
            obcn = new GString();
            obcc = new GInt32();
            obcs = new GInt16();
            GString aifo_zas = GString.Null;
            GString nazev = GString.Null;
            GString rc = GString.Null;
            GDate dat_nar_zak_zast = new GDate();
            GString prijmeni = GString.Null;
            GString jmeno = GString.Null;
            GString rprijmeni = GString.Null;
            GInt16 stav_zas = new GInt16(0);
            GString jmeno_mat = GString.Null;
            GString prijmeni_mat = GString.Null;

            // A representative's Item is either a string, stored as nazev, or a FyzickaOsoba1 that
            // carries personal data. The exact type is tested with GetType.
            if ((zakonnyZastupci[i] != null) && (zakonnyZastupci[i].Item).GetType() == typeof(System.String))
            {
              nazev = (string)zakonnyZastupci[i].Item;
            }

            if ((zakonnyZastupci[i] != null) && ((zakonnyZastupci[i].Item).GetType() == typeof(FyzickaOsoba1)))
            {
              FyzickaOsoba1 zakonnyZastupceObjekt = (FyzickaOsoba1)zakonnyZastupci[i].Item;

              if (zakonnyZastupceObjekt.Obcanstvi != null)
              {
                obck = zakonnyZastupceObjekt.Obcanstvi.Kod;
                obcn = zakonnyZastupceObjekt.Obcanstvi.Nazev;
                obcc = zakonnyZastupceObjekt.Obcanstvi.KodCsu;
              }

              if (zakonnyZastupceObjekt.LokalniAifo != null)
              {
                aifo_zas = mapa_aifo[zakonnyZastupceObjekt.LokalniAifo.Value];
              }

              // The generated id is created only inside the personal-data branch. A representative
              // given as a string therefore keeps a null aifo_zas and nahradni_aifo3 of 0.
              if (aifo_zas.IsNullOrEmpty)
              {
                aifo_zas = Convert.ToBase64String(Guid.NewGuid().ToByteArray());
                nahradni_aifo3 = 1;
              }

              if (zakonnyZastupceObjekt.RodneCislo != null)
              {
                rc = zakonnyZastupceObjekt.RodneCislo;
              }

              if (zakonnyZastupceObjekt.DatumNarozeni != null)
              {
                dat_nar_zak_zast = DateTime.ParseExact(zakonnyZastupceObjekt.DatumNarozeni, "dd.MM.yyyy", null);
              }

              if (zakonnyZastupceObjekt.Prijmeni != null)
              {
                prijmeni = zakonnyZastupceObjekt.Prijmeni;
              }

              if (zakonnyZastupceObjekt.Jmeno != null)
              {
                jmeno = zakonnyZastupceObjekt.Jmeno;
              }

              if (zakonnyZastupceObjekt.RodnePrijmeni != null)
              {
                rprijmeni = zakonnyZastupceObjekt.RodnePrijmeni;
              }

              if (zakonnyZastupceObjekt.JmenoMatricni != null)
              {
                jmeno_mat = zakonnyZastupceObjekt.JmenoMatricni;
              }

              if (zakonnyZastupceObjekt.PrijmeniMatricni != null)
              {
                prijmeni_mat = zakonnyZastupceObjekt.PrijmeniMatricni;
              }
            }

            // Representative rows get kind 70 and the fixed label Zákonný zástupce. Their sequence
            // numbers continue after the parents.
            szrszakDataTable.AddSzrszakRow(aifo, por_cislo, aifo_zas, nazev, rc, dat_nar_zak_zast, prijmeni, jmeno, rprijmeni, stav_zas, jmeno_mat, prijmeni_mat,
              70, "Zákonný zástupce", obck, obcn, obcc, obcs, nahradni_aifo3);

            por_cislo = por_cislo + 1;
          }
        }

        return szrszakDataTable;
      }
      catch (Exception ex)
      {
        throw new GException(34200038, 34200038, ex);
      }
    }

    //hlavni ulozeni osoby z ISZR
    [GTransactionException(34200024, 34200024, typeof(GException))]
    protected void Trans_Commit_AiscUlozOsobu2(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // Second-generation person writer. It shares the person columns and both branches with
      // Trans_Commit_AiscUlozOsobu, and it also refreshes legal capacity in szrssvp and logs it in
      // szrlsvp. Related persons go to szrszak only, and only in the current-state branch.
      foreach (GSzrAiscDataSet.SzrliscRow dr in szrAiscDataSet.Szrlisc.Rows)
      {
        GInsertUpdateBuilder query = new GInsertUpdateBuilder();
        query.Add("nahradni_aifo", dr.nahradni_aifo);
        query.Add("jmeno", dr.jmeno);
        query.Add("stav_jmeno", dr.stav_jmeno);
        query.Add("prijmeni", dr.prijmeni);
        query.Add("stav_prijmeni", dr.stav_prijmeni);
        query.Add("datum_narozeni", dr.datum_narozeni);
        query.Add("stav_datum_naroz", dr.stav_datum_naroz);
        query.Add("datum_umrti", dr.datum_umrti);
        query.Add("stav_datum_umrti", dr.stav_datum_umrti);
        query.Add("dat_prav_moc_umrti", dr.dat_prav_moc_umrti);
        query.Add("stav_dat_pra_umr", dr.stav_dat_pra_umr);
        query.Add("rc", dr.rc);
        query.Add("ostatni_jmena", dr.ostatni_jmena);
        query.Add("pohlavi", dr.pohlavi);
        query.Add("rodne_prijmeni", dr.rodne_prijmeni);
        query.Add("rod_stav_kod", dr.rod_stav_kod);
        query.Add("rod_stav_nazev", dr.rod_stav_nazev);
        query.Add("rod_stav_dat_od", dr.rod_stav_dat_od);
        query.Add("skut_pobyt_dat_od", dr.skut_pobyt_dat_od);
        query.Add("skut_pobyt_dat_do", dr.skut_pobyt_dat_do);
        query.Add("konec_pobytu_kod", dr.konec_pobytu_kod);
        query.Add("konec_pobytu_nazev", dr.konec_pobytu_nazev);
        query.Add("povol_pobyt_cislo", dr.povol_pobyt_cislo);
        query.Add("povol_pobyt_dat_od", dr.povol_pobyt_dat_od);
        query.Add("povol_pobyt_dat_do", dr.povol_pobyt_dat_do);
        query.Add("prav_zp_kod", dr.prav_zp_kod);
        query.Add("prav_zp_nazev", dr.prav_zp_nazev);
        query.Add("prav_zp_popis", dr.prav_zp_popis);
        query.Add("typ_pobytu_kod", dr.typ_pobytu_kod);
        query.Add("typ_pobytu_nazev", dr.typ_pobytu_nazev);
        query.Add("zarazen_do_sip", dr.zarazen_do_sip);
        query.Add("zivy", dr.zivy);
        query.Add("minule_pohl_dat", dr.minule_pohl_dat);
        query.Add("stav_aifo", dr.stav_aifo);
        query.Add("cas_odpovedi", dr.cas_odpovedi);
        query.AddDZ();
        query.Add("agenda", dr.agenda);
        query.Add("ovm", dr.ovm);
        query.Add("ais", dr.ais);

        if (table.ToString() == "szrsisc")
        {
          query.AddKey("aifo", dr.aifo);
          query.Add("aktivita", 100);
          query.RunInsertOrUpdate(Database, table.ToString(), true);

          //deaktivuji stav v pomocne tabulce szrsadc
          AiscZneaktivniStav(dr.aifo, "szrsadc", false);
          AiscUlozAdresuPobytu2(szrAiscDataSet, "szrsadc", false);

          //deaktivuji stav v pomocne tabulce szrsocz
          AiscZneaktivniStav(dr.aifo, "szrsocz", false);
          AiscUlozObcanstvi2(szrAiscDataSet, "szrsocz", false);

          //deaktivuji stav v pomocne tabulce szrssvp
          AiscZneaktivniStav(dr.aifo, "szrssvp", false);
          AiscUlozSvepravnost2(szrAiscDataSet, "szrssvp", false);

          // Related persons are marked and rewritten only on databases that pass this version
          // check. On older databases szrszak is not touched.
          if (ServerContext.TestMinDbVersion(390, 4, 12))
          {
            AiscZneaktivniZakonneZastupce(dr.aifo, false);
            AiscUlozZakonneZastupce(szrAiscDataSet, false);
          }
        }
        else if (table.ToString() == "szrlisc")
        {
          query.Add("agendova_role", dr.agendova_role);
          query.Add("uzivatel", dr.uzivatel);
          query.Add("duvod_ucel", dr.duvod_ucel);
          query.Add("agenda_zadost_id", dr.agenda_zadost_id);
          query.Add("iszr_zadost_id", dr.iszr_zadost_id);
          query.Add("reg_zadost_id", dr.reg_zadost_id);
          query.Add("aifo", dr.aifo);
          query.RunInsert(Database, table.ToString(), true);

          // Legal capacity is logged alongside addresses and citizenships, each narrowed to this
          // aifo by DataOsoby. Related persons have no log table.
          AiscUlozAdresuPobytu2(szrAiscDataSet.DataOsoby(dr.aifo), "szrladc", false);
          AiscUlozObcanstvi2(szrAiscDataSet.DataOsoby(dr.aifo), "szrlocz", false);
          AiscUlozSvepravnost2(szrAiscDataSet.DataOsoby(dr.aifo), "szrlsvp", false);
        }
      }
    }

    //ulozeni adresy ISZR
    [GTransactionException(34200025, 34200025, typeof(GException))]
    protected void Trans_Commit_AiscUlozAdresuPobytu2(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // Writes the same columns as Trans_Commit_AiscUlozAdresuPobytu in the same way, but its
      // failures are reported under the 34200025 codes instead.
      foreach (GSzrAiscDataSet.SzrladcRow dr in szrAiscDataSet.Szrladc.Rows)
      {
        GInsertUpdateBuilder insert = new GInsertUpdateBuilder();
        insert.Add("stav_adc", dr.stav_adc);
        insert.Add("typ_dor_adr", dr.typ_dor_adr);
        insert.Add("idam", dr.idam);
        insert.Add("pcd", dr.pcd);
        insert.Add("psc", dr.psc);
        insert.Add("ulice", dr.ulice);
        insert.Add("cast_obce", dr.cast_obce);
        insert.Add("mestska_cast", dr.mestska_cast);
        insert.Add("prazsky_obvod", dr.prazsky_obvod);
        insert.Add("kod_obce", dr.kod_obce);
        insert.Add("obec", dr.obec);
        insert.Add("kod_okresu", dr.kod_okresu);
        insert.Add("okres", dr.okres);
        insert.Add("cislo_domovni", dr.cislo_domovni);
        insert.Add("druh_cisla_domov", dr.druh_cisla_domov);
        insert.Add("cislo_orientacni", dr.cislo_orientacni);
        insert.Add("znak_cisla_orien", dr.znak_cisla_orien);
        insert.Add("datum_od", dr.datum_od);
        insert.Add("datum_do", dr.datum_do);
        insert.Add("adresa", dr.adresa);
        insert.Add("kod_statu", dr.kod_statu);
        insert.Add("kod_statu_csu", dr.kod_statu_csu);
        insert.Add("stat", dr.stat);
        insert.Add("misto", dr.misto);
        insert.AddDZ();

        //podminky podle tabulky
        if (table.ToString() == "szrsadc")
        {
          insert.AddKey("aifo", dr.aifo);
          insert.AddKey("por_cislo", dr.por_cislo);
          insert.AddKey("typ_adc", dr.typ_adc);
          insert.Add("aktivita", 100);
          insert.RunInsertOrUpdate(Database, table.ToString(), true);
        }
        else if (table.ToString() == "szrladc")
        {
          insert.Add("aifo", dr.aifo);
          insert.Add("por_cislo", dr.por_cislo);
          insert.Add("typ_adc", dr.typ_adc);
          insert.Add("agenda", dr.agenda);
          insert.Add("ovm", dr.ovm);
          insert.Add("ais", dr.ais);
          insert.Add("agendova_role", dr.agendova_role);
          insert.Add("uzivatel", dr.uzivatel);
          insert.Add("duvod_ucel", dr.duvod_ucel);
          insert.Add("agenda_zadost_id", dr.agenda_zadost_id);
          insert.Add("iszr_zadost_id", dr.iszr_zadost_id);
          insert.Add("reg_zadost_id", dr.reg_zadost_id);
          insert.Add("cas_odpovedi", dr.cas_odpovedi);
          insert.RunInsert(Database, table.ToString(), true);
        }
      }
    }

    //ulozeni obcanstvi ISZR
    [GTransactionException(34200026, 34200026, typeof(GException))]
    protected void Trans_Commit_AiscUlozObcanstvi2(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // Writes the same columns as Trans_Commit_AiscUlozObcanstvi, but under the 34200026 codes.
      // szrsocz is upserted on aifo and por_cislo, and szrlocz is inserted.
      foreach (GSzrAiscDataSet.SzrloczRow dr in szrAiscDataSet.Szrlocz.Rows)
      {
        GInsertUpdateBuilder query = new GInsertUpdateBuilder();
        query.Add("stav_ocz", dr.stav_ocz);
        query.Add("typ_ocz", dr.typ_ocz);
        query.Add("kod", dr.kod);
        query.Add("nazev", dr.nazev);
        query.Add("kod_csu", dr.kod_csu);
        query.AddDZ();

        if (table.ToString() == "szrsocz")
        {
          query.AddKey("aifo", dr.aifo);
          query.AddKey("por_cislo", dr.por_cislo);
          query.Add("aktivita", 100);
          query.RunInsertOrUpdate(Database, table.ToString(), true);
        }
        else if (table.ToString() == "szrlocz")
        {
          query.Add("aifo", dr.aifo);
          query.Add("por_cislo", dr.por_cislo);
          query.Add("agenda", dr.agenda);
          query.Add("ovm", dr.ovm);
          query.Add("ais", dr.ais);
          query.Add("agendova_role", dr.agendova_role);
          query.Add("uzivatel", dr.uzivatel);
          query.Add("duvod_ucel", dr.duvod_ucel);
          query.Add("agenda_zadost_id", dr.agenda_zadost_id);
          query.Add("iszr_zadost_id", dr.iszr_zadost_id);
          query.Add("reg_zadost_id", dr.reg_zadost_id);
          query.RunInsert(Database, table.ToString(), true);
        }
      }
    }

    //ulozeni svepravnosti ISZR
    [GTransactionException(34200027, 34200027, typeof(GException))]
    protected void Trans_Commit_AiscUlozSvepravnost2(GSzrAiscDataSet szrAiscDataSet, GString table)
    {
      // szrssvp is upserted on aifo and por_cislo with aktivita 100. The szrlsvp log inserts aifo
      // together with the request data and the response time.
      foreach (GSzrAiscDataSet.SzrlsvpRow dr in szrAiscDataSet.Szrlsvp.Rows)
      {
        GInsertUpdateBuilder query = new GInsertUpdateBuilder();
        query.Add("stav_svp", dr.stav_svp);
        query.Add("pravni_moc", dr.pravni_moc);
        query.Add("cislo_jednaci", dr.cislo_jednaci);
        query.Add("datum_od", dr.datum_od);
        query.Add("datum_do", dr.datum_do);
        query.Add("soud_kod", dr.soud_kod);
        query.Add("soud_nazev", dr.soud_nazev);
        query.Add("kod", dr.kod);
        query.Add("nazev", dr.nazev);
        query.AddDZ();

        if (table.ToString() == "szrssvp")
        {
          query.AddKey("aifo", dr.aifo);
          query.AddKey("por_cislo", dr.por_cislo);
          query.Add("aktivita", 100);
          query.RunInsertOrUpdate(Database, table.ToString(), true);
        }
        else if (table.ToString() == "szrlsvp")
        {
          query.Add("aifo", dr.aifo);
          query.Add("agenda", dr.agenda);
          query.Add("ovm", dr.ovm);
          query.Add("ais", dr.ais);
          query.Add("agendova_role", dr.agendova_role);
          query.Add("uzivatel", dr.uzivatel);
          query.Add("duvod_ucel", dr.duvod_ucel);
          query.Add("agenda_zadost_id", dr.agenda_zadost_id);
          query.Add("iszr_zadost_id", dr.iszr_zadost_id);
          query.Add("reg_zadost_id", dr.reg_zadost_id);
          query.Add("cas_odpovedi", dr.cas_odpovedi);
          query.RunInsert(Database, table.ToString(), true);
        }
      }
    }

    //ulozeni zakonneho zastupce ISZR
    [GTransactionException(34200039, 34200039, typeof(GException))]
    protected void Trans_Commit_AiscUlozZakonneZastupce(GSzrAiscDataSet szrAiscDataSet)
    {
      // Upserts every Szrszak row into szrszak, keyed on aifo and por_cislo, and sets DZ to 100
      // explicitly. It runs after Trans_Commit_AiscZneaktivniZakonneZastupce has set 900 on all of
      // the person's rows. A position that is no longer sent therefore stays at 900, while each
      // position that is sent again returns to 100.
      foreach (GSzrAiscDataSet.SzrszakRow dr in szrAiscDataSet.Szrszak.Rows)
      {
        GInsertUpdateBuilder query = new GInsertUpdateBuilder();
        query.AddKey("aifo", dr.aifo);
        query.AddKey("por_cislo", dr.por_cislo);
        query.Add("aifo_zas", dr.aifo_zas);
        query.Add("nazev", dr.nazev);
        query.Add("rc", dr.rc);
        query.Add("dat_nar", dr.dat_nar);
        query.Add("prijmeni", dr.prijmeni);
        query.Add("jmeno", dr.jmeno);
        query.Add("rod_prij", dr.rod_prij);
        query.Add("jmeno_mat", dr.jmeno_mat);
        query.Add("prijmeni_mat", dr.prijmeni_mat);
        query.Add("typ_vzta", dr.typ_vzta);
        query.Add("obc_kod", dr.obc_kod);
        query.Add("obc_nazev", dr.obc_nazev);
        query.Add("obc_kod_csu", dr.obc_kod_csu);
        query.Add("nahradni_aifo", dr.nahradni_aifo);
        query.AddDZ(100);

        query.RunInsertOrUpdate(Database, "szrszak", true);
      }
    }

    //deaktivace dat v szrszak - nastaveni dz
    [GTransactionException(34200040, 34200040, typeof(GException))]
    private void Trans_Commit_AiscZneaktivniZakonneZastupce(GString aifo)
    {
      // Performs the same update as Trans_Commit_AiscZneaktivniStav, with the table fixed to
      // szrszak.
      GInsertUpdateBuilder query = new GInsertUpdateBuilder();
      query.AddKey("aifo", aifo);
      query.AddDZ(900);
      query.RunUpdate(Database, "szrszak", true, false);
    }

    //spusteni akce, pripadne v nove transakci
    private void SpustVTransakci(Action akce, int cisloChyby, int cisloPopisu, bool newTransaction)
    {
      // Runs one write action either in a fresh transaction or inside the caller's transaction.
      // With newTransaction set, the server context is reinitialised first, the action is
      // committed on success and rolled back on any exception, and the connection is conditionally
      // closed in finally. Without it, nothing is committed, rolled back or closed here, so nested
      // calls made with false all belong to the outer transaction.
      try
      {
        if (newTransaction)
        {
          ReinitServerContext();
        }

        akce();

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
        // A GException is rethrown unchanged, keeping its own codes and stack trace. Only other
        // exception types are wrapped with cisloChyby and cisloPopisu.
        throw;
      }
      catch (Exception ex)
      {
        if (newTransaction)
        {
          Rollback();
        }
        throw new GException(cisloChyby, cisloPopisu, ex);
      }
      finally
      {
        if (newTransaction)
        {
          CondDbDisconnect();
        }
      }
    }

    [GTransactionException(25600070, 25600027, typeof(GException))]
    public void AiscUlozOsobu(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Each public method wraps its Trans_Commit counterpart and passes the same codes that its
      // attribute names. newTransaction defaults to false, so a caller that wants its own
      // transaction must ask for it.
      SpustVTransakci(() => Trans_Commit_AiscUlozOsobu(szrAiscDataSet, table), 25600070, 25600027, newTransaction);
    }

    [GTransactionException(25600072, 25600031, typeof(GException))]
    public void AiscUlozAdresuPobytu(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Called with false from the person writer, so the address rows are committed or rolled back
      // together with the person row.
      SpustVTransakci(() => Trans_Commit_AiscUlozAdresuPobytu(szrAiscDataSet, table), 25600072, 25600031, newTransaction);
    }

    [GTransactionException(25600074, 25600031, typeof(GException))]
    public void AiscUlozObcanstvi(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Like the address wrapper, this joins the caller's transaction unless newTransaction is
      // true.
      SpustVTransakci(() => Trans_Commit_AiscUlozObcanstvi(szrAiscDataSet, table), 25600074, 25600031, newTransaction);
    }

    [GTransactionException(25600075, 25600033, typeof(GException))]
    public void AiscZneaktivniStav(GString aifo, GString table, bool newTransaction = false)
    {
      // Called with false, the marking shares the surrounding transaction. A failure later in that
      // transaction therefore also undoes the marking when the outer transaction is rolled back.
      SpustVTransakci(() => Trans_Commit_AiscZneaktivniStav(aifo, table), 25600075, 25600033, newTransaction);
    }

    [GTransactionException(34200024, 34200024, typeof(GException))]
    public void AiscUlozOsobu2(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Entry point for storing second-generation data. With newTransaction true, all person,
      // child and related-person writes of one call commit or roll back together, because the
      // nested writes pass false.
      SpustVTransakci(() => Trans_Commit_AiscUlozOsobu2(szrAiscDataSet, table), 34200024, 34200024, newTransaction);
    }

    [GTransactionException(34200025, 34200025, typeof(GException))]
    public void AiscUlozAdresuPobytu2(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Joins the caller's transaction unless newTransaction is true, like the first-generation
      // address wrapper.
      SpustVTransakci(() => Trans_Commit_AiscUlozAdresuPobytu2(szrAiscDataSet, table), 34200025, 34200025, newTransaction);
    }

    [GTransactionException(34200026, 34200026, typeof(GException))]
    public void AiscUlozObcanstvi2(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Joins the caller's transaction unless newTransaction is true, like the first-generation
      // citizenship wrapper.
      SpustVTransakci(() => Trans_Commit_AiscUlozObcanstvi2(szrAiscDataSet, table), 34200026, 34200026, newTransaction);
    }

    [GTransactionException(34200027, 34200027, typeof(GException))]
    public void AiscUlozSvepravnost2(GSzrAiscDataSet szrAiscDataSet, GString table, bool newTransaction = false)
    {
      // Used by Trans_Commit_AiscUlozOsobu2 for both szrssvp and szrlsvp, always with false.
      SpustVTransakci(() => Trans_Commit_AiscUlozSvepravnost2(szrAiscDataSet, table), 34200027, 34200027, newTransaction);
    }

    [GTransactionException(34200039, 34200039, typeof(GException))]
    public void AiscUlozZakonneZastupce(GSzrAiscDataSet szrAiscDataSet, bool newTransaction = false)
    {
      // Callers deactivate first with AiscZneaktivniZakonneZastupce, as
      // Trans_Commit_AiscUlozOsobu2 does. Calling this on its own leaves positions that are no
      // longer sent at whatever DZ value they had before.
      SpustVTransakci(() => Trans_Commit_AiscUlozZakonneZastupce(szrAiscDataSet), 34200039, 34200039, newTransaction);
    }

    [GTransactionException(34200040, 34200040, typeof(GException))]
    public void AiscZneaktivniZakonneZastupce(GString aifo, bool newTransaction = false)
    {
      // Marks all szrszak rows of one aifo, optionally in its own transaction.
      SpustVTransakci(() => Trans_Commit_AiscZneaktivniZakonneZastupce(aifo), 34200040, 34200040, newTransaction);
    }
  }
}
