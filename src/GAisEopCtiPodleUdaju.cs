/*
 * Runs an identity-card lookup by personal data against the ISZR service and turns the answer into
 * either a raw response with a diagnostic text or a list of EopDto records. Control always flows
 * outward-in: the public wrappers AisEopCtiPodleUdajuData, AisEopCtiPodleUdaju and AisEopCtiIszr
 * each call their Trans_ counterpart, and AisEopCtiPodleUdajuData goes through
 * AisEopCtiPodleUdaju, which goes through AisEopCtiIszr. Only the outermost call may pass
 * newTransaction true, so the nested calls share one server context and one database connection.
 * The inherited fields m_iszrConfig, m_iszrCallLogConfig and m_sErrInfoTxt are the shared state:
 * the first two configure the ISZR client and the last collects status codes for the caller.
 */
using System;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Server;
using System.Collections.Generic;
using Telvovio.SzrRob.Interface;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server //fd_kod Telvovio.SzrRob.Server
{

  #region Server-side part

  // Server-side part of business logic
	public class GAisEopCtiPodleUdaju:GAisEopCommon, Telvovio.SzrRob.Interface.IGAisEopCtiPodleUdaju
	{
    #region Konstruktor

   
    /// <summary>
    /// Adds no state of its own; configuration and the diagnostic text field are inherited.
    /// </summary>
    public GAisEopCtiPodleUdaju()
      : base()
		{
		}

    #endregion

    #region Public Method

    /// <summary>
    /// Ověření porovnání osobních údajů.
    /// </summary>
    /// <param name="paramAsync">Parametry pro online přístup</param>
    /// <returns>Výsledek ověření</returns>
    [GTransactionException(34200058, 34200058, typeof(GException))]
    public EopCtiPodleUdajuResponseType Trans_AisEopCtiPodleUdaju(AisEopParametryHledaniDto hledaniDto, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
    {
      EopCtiPodleUdajuResponseType result = new EopCtiPodleUdajuResponseType();

      Dictionary<ParametryAsyncUlozeni, GString> param;
      // Works on a copy, so writing the KgIdUdalosti entry below leaves the caller's dictionary
      // untouched; a null argument gives an empty dictionary that holds only that entry.
      if (paramAsync != null)
      {
        param = new Dictionary<ParametryAsyncUlozeni, GString>(paramAsync);
      }
      else
      {
        param = new Dictionary<ParametryAsyncUlozeni, GString>();
      }
      param[ParametryAsyncUlozeni.KgIdUdalosti] = new GString("E194");
      // Passing false keeps the current server context, so the query runs without reinitialising
      // or disconnecting; a plain exception raised inside arrives here already wrapped as
      // GException 34200059.
      result = AisEopCtiIszr(hledaniDto, false);
      // m_sErrInfoTxt is rebuilt only when status info came back, as space-separated tokens:
      // result code, then each non-null detail's sub-code and description, then the AIS code and
      // its details, e.g. "<kod> <subkod> <popis> <aisKod> <aisSubkod>".
      if (result.OdpovedInfo != null)
      {
        m_sErrInfoTxt = result.OdpovedInfo.Status.VysledekKod.ToString();
        if (result.OdpovedInfo.Status.VysledekDetail != null)
        {
          for (int i = 0; i < result.OdpovedInfo.Status.VysledekDetail.Length; i++)
          {
            if (result.OdpovedInfo.Status.VysledekDetail[i] != null)
            {
              m_sErrInfoTxt += " " + result.OdpovedInfo.Status.VysledekDetail[i].VysledekSubKod;
            }
            if (result.OdpovedInfo.Status.VysledekDetail[i] != null && result.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis != null)
            {
              m_sErrInfoTxt += " " + result.OdpovedInfo.Status.VysledekDetail[i].VysledekPopis;
            }
          }
        }
        // The AIFO response variant is checked first; if both variants were present, only its AIS
        // status would be appended.
        if (result.EopOdpoved != null && result.EopOdpoved.EopCtiAifoDataResponse != null)
        {
          m_sErrInfoTxt += " " + result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekAisKod;
          if (result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail != null)
          {
            for (int i = 0; i < result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++)
            {
              if (result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null)
              {
                m_sErrInfoTxt += " " + result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod;
              }
              if (result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
              {
                m_sErrInfoTxt += " " + result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis;
              }
            }
          }

        }
        else if (result.EopOdpoved != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse != null)
        {
          m_sErrInfoTxt += " " + result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekAisKod;
          if (result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail != null)
          {
            for (int i = 0; i < result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail.Length; i++)
            {
              if (result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null)
              {
                m_sErrInfoTxt += " " + result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekSubKod;
              }
              if (result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i] != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis != null)
              {
                m_sErrInfoTxt += " " + result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus.VysledekDetail[i].VysledekPopis;
              }
            }
          }
        }
      }

      // The response is returned as received; the diagnostic text is only a side effect on the
      // instance.
      return result;
    }

    /// <param name="paramAsync">Parametry pro online přístup</param>
    [GTransactionException(34200060, 34200060, typeof(GException))]
    public List<EopDto> Trans_AisEopCtiPodleUdajuData(AisEopParametryHledaniDto hledaniDto, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null)
    {
      EopCtiPodleUdajuResponseType result = new EopCtiPodleUdajuResponseType();
      List<EopDto> osobyUdaje = new List<EopDto>();
      Dictionary<int, string> mapaAifo = new Dictionary<int, string>();

      
      // Goes through the wrapper with newTransaction false, so the same context and connection are
      // reused, and m_sErrInfoTxt is filled as a side effect of that call.
      result = AisEopCtiPodleUdaju(hledaniDto,paramAsync,false);
      // odpovedInfo is always assigned from the response, while aisAplikacniStatus stays null
      // unless one of the two branches below matches.
      odpovedInfo = result.OdpovedInfo;
      aisAplikacniStatus = null;
      // Stays empty when the response names no AIFO or the AIFO map is empty.
      GString aifo = "";

      // Only one variant is processed; the AIFO variant takes precedence and each requires
      // EopOdpovedV1 and KompletniUdaje to be present.
      if (result.EopOdpoved != null && result.EopOdpoved.EopCtiAifoDataResponse != null && result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1 != null && result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje != null)
      {
        aisAplikacniStatus = result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.AisAplikacniStatus;
        // The local-to-global AIFO map is filled only when the overall status is not
        // ISZR_STATUS_CHYBA and a map was returned.
        if (result.OdpovedInfo.Status.VysledekKod != VysledekKodType.ISZR_STATUS_CHYBA && result.MapaAifo != null)
        {
          for (int i = 0; i < result.MapaAifo.Items.Length; i++)
          {
            // Maps a local AIFO number to the Base64 text of its global byte value; a repeated
            // local number makes Dictionary.Add throw, which the wrapper turns into a GException.
            mapaAifo.Add(result.MapaAifo.Items[i].LokalniAifo.Value, System.Convert.ToBase64String(result.MapaAifo.Items[i].GlobalniAifo));
          }
        }
        // Invalid cards keyed by their number parsed as int, passed on to VratListOP with the
        // valid cards.
        Dictionary<int, neplatnyOpDto> neplatneOp = new Dictionary<int, neplatnyOpDto>();
        if (result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP != null && result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP.Length != 0)
        {
          int cislo;
          GString serie;
          GString kodDokladu;
          GString textDokladu;
          GDateTime datum;
          foreach (var neplOP in result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP)
          {
            if (neplOP != null)
            {
              // Every field is reset per card so a missing value never carries over from the
              // previous entry.
              cislo = 0;
              serie = new GString();
              kodDokladu = new GString();
              textDokladu = new GString();
              datum = new GDateTime();

              if (neplOP.OPCislo != null)
              {
                // TryParse sets the key to 0 when the number is not numeric; "000123" becomes key
                // 123 while OPCislo below keeps the text "000123".
                int.TryParse(neplOP.OPCislo.Value, out cislo);
              }
              if (neplOP.OPSerie != null)
              {
                serie = neplOP.OPSerie;
              }
              if (neplOP.StavDokladuKod != null)
              {
                kodDokladu = neplOP.StavDokladuKod;
              }
              if (neplOP.StavDokladuText != null)
              {
                textDokladu = neplOP.StavDokladuText;
              }
              if (neplOP.Item != null)
              {
                if (neplOP.Item.Datum != null)
                {
                  datum = neplOP.Item.Datum;
                }
              }
              // Add throws on a repeated key, so two cards with unparsable or missing numbers
              // (both key 0) abort the call; duvodNeplatnosti holds the name of the
              // ItemElementName enum value.
              neplatneOp.Add(cislo, new neplatnyOpDto()
              {
                OPCislo = neplOP.OPCislo != null ? (GString)neplOP.OPCislo.Value : new GString(), 
                OPSerie = serie, 
                StavDokladuKod = kodDokladu, 
                StavDokladuText = textDokladu,
                duvodNeplatnosti= neplOP.ItemElementName.ToString(),
                datumNeplatnosti = datum
              });
            }
          }
        }
        // Without at least one valid card the method returns the empty list, even if invalid cards
        // were collected.
        if (result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz != null && result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz.Length != 0)
        {
          KompletniUdajeOPType kompletniUdaje = result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.KompletniUdaje;
          if (result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.Aifo != null && mapaAifo.Count > 0)
          {
            // The indexer throws KeyNotFoundException when the response AIFO is missing from a
            // non-empty map; an empty map leaves aifo as "".
            aifo = mapaAifo[result.EopOdpoved.EopCtiAifoDataResponse.EopOdpovedV1.Aifo.Value];
          }
          // The inherited VratListOP receives the full card data, the invalid-card dictionary and
          // the Base64 global AIFO.
          osobyUdaje = VratListOP(kompletniUdaje, neplatneOp, aifo);
        }
      }
      else if (result.EopOdpoved != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1 != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje != null)
      {
        // Same processing as the AIFO branch, applied to the lookup-by-data response variant.
        aisAplikacniStatus = result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.AisAplikacniStatus;
        if (result.OdpovedInfo.Status.VysledekKod != VysledekKodType.ISZR_STATUS_CHYBA && result.MapaAifo != null)
        {
          for (int i = 0; i < result.MapaAifo.Items.Length; i++)
          {
            mapaAifo.Add(result.MapaAifo.Items[i].LokalniAifo.Value, System.Convert.ToBase64String(result.MapaAifo.Items[i].GlobalniAifo));
          }
        }
        Dictionary<int, neplatnyOpDto> neplatneOp = new Dictionary<int, neplatnyOpDto>();
        if (result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP.Length != 0)
        {
          int cislo;
          GString serie;
          GString kodDokladu;
          GString textDokladu;
          GDateTime datum;
          foreach (var neplOP in result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje.NeplatnyOP)
          {
            if (neplOP != null)
            {
              cislo = 0;
              serie = new GString();
              kodDokladu = new GString();
              textDokladu = new GString();
              datum = new GDateTime();

              if (neplOP.OPCislo != null)
              {
                // As above, a non-numeric card number leaves the key at 0.
                int.TryParse(neplOP.OPCislo.Value, out cislo);
              }
              if (neplOP.OPSerie != null)
              {
                serie = neplOP.OPSerie;
              }
              if (neplOP.StavDokladuKod != null)
              {
                kodDokladu = neplOP.StavDokladuKod;
              }
              if (neplOP.StavDokladuText != null)
              {
                textDokladu = neplOP.StavDokladuText;
              }
              if (neplOP.Item != null)
              {
                if (neplOP.Item.Datum != null)
                {
                  datum = neplOP.Item.Datum;
                }
              }
            // A repeated parsed number throws here as well, ending the whole call.
            neplatneOp.Add(cislo, new neplatnyOpDto()
              {
                OPCislo = neplOP.OPCislo != null ? (GString)neplOP.OPCislo.Value : new GString(),
                OPSerie = serie,
                StavDokladuKod = kodDokladu,
                StavDokladuText = textDokladu,
                duvodNeplatnosti = neplOP.ItemElementName.ToString(),
                datumNeplatnosti = datum
              });
            }
          }
        }
        if (result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz != null && result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje.ObcanskyPrukaz.Length != 0)
        {
          KompletniUdajeOPType kompletniUdaje = result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.KompletniUdaje;
          // Throws when the response AIFO is absent from a non-empty map.
          if (result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.Aifo != null && mapaAifo.Count > 0)
          {
            aifo = mapaAifo[result.EopOdpoved.EopCtiPodleUdajuDataResponse.EopOdpovedV1.Aifo.Value];
          }          
          osobyUdaje = VratListOP(kompletniUdaje, neplatneOp, aifo);
        }
      }
      // Empty when neither variant carried data or no valid card was returned.
      return osobyUdaje;
    }


    /// <summary>
    /// Ověření porovnání osobních údajů.
    /// </summary>
    /// <returns>Výsledek ověření</returns>
    [GTransactionException(34200059, 34200059, typeof(GException))]
    private EopCtiPodleUdajuResponseType Trans_AisEopCtiIszr(AisEopParametryHledaniDto hledaniDto)
    {
      // First name and surname are required for every search type and are checked before any
      // request is built.
      if (hledaniDto.jmeno == null || hledaniDto.jmeno.IsNullOrEmpty)
      {
        throw new GArgumentNullException(34200061, 34200061);
      }
      if (hledaniDto.prijmeni == null || hledaniDto.prijmeni.IsNullOrEmpty)
      {
        throw new GArgumentNullException(34200062, 34200062);
      }
      EopCtiPodleUdajuType zadost= new EopCtiPodleUdajuType();
      // A new client per call, configured from the inherited ISZR and call-log settings.
      GIszrEopCtiPodleUdaju gisAis = new GIszrEopCtiPodleUdaju();
      gisAis.SetConfig(m_iszrConfig);
      gisAis.SetCallLogConfig(m_iszrCallLogConfig);

      // The authorisation list is derived from the configured agenda and agenda role.
      zadost.AutorizaceInfo = new AutorizaceType1() { SeznamUdaju = VratSeznamUdajuAisEop(new GString(m_iszrConfig.ISZR_ZadostInfoIszr.Agenda), new GString(m_iszrConfig.ISZR_ZadostInfoIszr.AgendovaRole), false) };
      zadost.Zadost = new EopCtiPodleUdajuTypeZadost();
      zadost.Zadost.AisEopCtiPodleUdajuData = new AisEopCtiPodleUdajuDotazDataType();

      // The search type selects which of the five query shapes fills Item; each case validates its
      // own required fields.
      switch (hledaniDto.typHledaniOP)
      {
        case TypHledaniOP.HledatPodleRCJmenInt:
          if (hledaniDto.rodneCislo == null || hledaniDto.rodneCislo.IsNullOrEmpty)
          {
            throw new GArgumentNullException(34200063, 34200063);
          }
          // A birth number without a slash gets one inserted after the sixth character, e.g.
          // "8001011234" becomes "800101/1234"; this rewrites the caller's DTO.
          if (hledaniDto.rodneCislo.BaseValue.Length > 6 && !hledaniDto.rodneCislo.BaseValue.Contains("/"))
          {
            hledaniDto.rodneCislo = hledaniDto.rodneCislo.BaseValue.Substring(0, 6) + "/" + hledaniDto.rodneCislo.BaseValue.Substring(6);
          }
          zadost.Zadost.AisEopCtiPodleUdajuData.Item = new AisEopCtiPodleUdajuDotazDataTypeDotaz1JmPrijRC()
          { 
            Jmeno = hledaniDto.jmeno, 
            Prijmeni = hledaniDto.prijmeni, 
            RodneCislo = hledaniDto.rodneCislo
          };
          break;
        case TypHledaniOP.HledatPodleJmenDatInt:
          if (hledaniDto.datumNarozeni == null || hledaniDto.datumNarozeni.IsNull)
          {
            throw new GArgumentNullException(34200064, 34200064);
          }
          zadost.Zadost.AisEopCtiPodleUdajuData.Item = new AisEopCtiPodleUdajuDotazDataTypeDotaz2JmPrijDatNar()
          { 
            Jmeno = hledaniDto.jmeno, 
            Prijmeni = hledaniDto.prijmeni,
            DatumNarozeni = (DateTime)hledaniDto.datumNarozeni
          };
          break;
        case TypHledaniOP.HledatPodleJmenDatNarMNInt:
          // A Czech place of birth wins; a foreign place is used only with a non-empty place name
          // and a non-zero state, otherwise Item stays null.
          object misto = null;
          if (hledaniDto.mistoNarozCr != null)
          {
            misto = hledaniDto.mistoNarozCr;
          }
          else if (hledaniDto.mistoNarozSvet != null && !hledaniDto.mistoNarozSvet.MistoSvet.IsNullOrEmpty() && hledaniDto.mistoNarozSvet.Stat != 0)
          {
            misto = hledaniDto.mistoNarozSvet;
          }
          // The birth date is required regardless of which place, if any, was chosen.
          if (hledaniDto.datumNarozeni == null || hledaniDto.datumNarozeni.IsNull)
          {
            throw new GArgumentNullException(34200065, 34200065);
          }
          zadost.Zadost.AisEopCtiPodleUdajuData.Item = new AisEopCtiPodleUdajuDotazDataTypeDotaz3JmPrijDatNarMN()
          { 
            Jmeno = hledaniDto.jmeno, 
            Prijmeni = hledaniDto.prijmeni, 
            DatumNarozeni = (DateTime)hledaniDto.datumNarozeni,
            MistoNarozeni= new MistoType1(){Item=misto}
          };
          break;
        case TypHledaniOP.HledatPodleJmenDatNarTPInt:
          if (hledaniDto.datumNarozeni == null || hledaniDto.datumNarozeni.IsNull)
          {
            throw new GArgumentNullException(34200066, 34200066);
          }
          if (hledaniDto.trvalyPobyt == null || hledaniDto.trvalyPobyt.IsNull)
          {
            throw new GArgumentNullException(34200067, 34200067);
          }
          // The permanent residence value is sent as an int cast from the DTO field.
          zadost.Zadost.AisEopCtiPodleUdajuData.Item = new AisEopCtiPodleUdajuDotazDataTypeDotaz4JmPrijDatNarTP()
          { 
            Jmeno = hledaniDto.jmeno, 
            Prijmeni = hledaniDto.prijmeni, 
            DatumNarozeni = (DateTime)hledaniDto.datumNarozeni, 
            TrvalyPobyt = (int)hledaniDto.trvalyPobyt
          };
          break;
        case TypHledaniOP.HledatPodleJmenOPInt:
          // Only the card number is required; the series is sent as given, possibly null.
          if (hledaniDto.OPCislo == null || hledaniDto.OPCislo.IsNull)
          {
            throw new GArgumentNullException(34200068, 34200068);
          }
          zadost.Zadost.AisEopCtiPodleUdajuData.Item = new AisEopCtiPodleUdajuDotazDataTypeDotaz5JmPrijOP()
          { 
            Jmeno = hledaniDto.jmeno, 
            Prijmeni = hledaniDto.prijmeni, 
            OpCislo = hledaniDto.OPCislo, 
            OpSerie= hledaniDto.OpSerie
          };
          break;
        // An unknown search type leaves Item null and the request is still sent.
        default:
          break;
      }

      // The client's response is returned without inspection; status handling happens in the
      // callers.
      return gisAis.IszrEopCtiPodleUdaju(zadost);
    }
	  #endregion

		#region Implementace Telvovio.SzrRob.Interface.IGAisEopCtiPodleUdaju
    /// <summary>
    /// Callers through the interface always start a fresh context and disconnect afterwards.
    /// </summary>
    [GTransactionException(34200058, 34200058, typeof(GException))]
    EopCtiPodleUdajuResponseType IGAisEopCtiPodleUdaju.AisEopCtiPodleUdaju(AisEopParametryHledaniDto hledaniDto, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
    {
      return AisEopCtiPodleUdaju(hledaniDto, paramAsync, true);
    }

    /// <param name="paramAsync">Parametry pro online přístup</param>
    [GTransactionException(34200058, 34200058, typeof(GException))]
    public EopCtiPodleUdajuResponseType AisEopCtiPodleUdaju(AisEopParametryHledaniDto hledaniDto, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, bool newTransaction = false)
    {
      // Reinitialising only for a new transaction lets nested calls with false share the caller's
      // context.
      try
      {
        if (newTransaction)
        {
          this.ReinitServerContext(); //nova instance logiky
        }
        return Trans_AisEopCtiPodleUdaju(hledaniDto, paramAsync);
      }
      catch (GException)
      {
        // GExceptions pass unchanged, so an inner wrapper's error code is kept through outer
        // layers.
        throw;
      }
      catch (Exception e)
      {
        // Any other exception is wrapped with this method's code, e.g. a NullReferenceException
        // becomes GException 34200058.
        throw new GException(34200058, 34200058, e);
      }
      finally
      {
        // Disconnects only the connection this call opened through its own context; nested calls
        // leave it to the outermost one.
        if (newTransaction)
          CondDbDisconnect();
      }
    }

    /// <summary>
    /// Interface entry point: always a new transaction, with both out values filled by the inner
    /// method.
    /// </summary>
    [GTransactionException(34200060, 34200060, typeof(GException))]
    List<EopDto> IGAisEopCtiPodleUdaju.AisEopCtiPodleUdajuData(AisEopParametryHledaniDto hledaniDto, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync)
    {
      return AisEopCtiPodleUdajuData(hledaniDto, out odpovedInfo, out aisAplikacniStatus, paramAsync, true);
    }

    /// <param name="paramAsync">Parametry pro online přístup</param>
    [GTransactionException(34200060, 34200060, typeof(GException))]
    public List<EopDto> AisEopCtiPodleUdajuData(AisEopParametryHledaniDto hledaniDto, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, bool newTransaction = false)
    {
      // Same wrapper pattern; exceptions that already carry a GException code, such as 34200059
      // from the ISZR query, keep it instead of 34200060.
      try
      {
        if (newTransaction)
        {
          this.ReinitServerContext(); //nova instance logiky
        }
        return Trans_AisEopCtiPodleUdajuData(hledaniDto, out odpovedInfo, out aisAplikacniStatus, paramAsync);
      }
      catch (GException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new GException(34200060, 34200060, e);
      }
      finally
      {
        if (newTransaction)
          CondDbDisconnect();
      }
    }

    /// <summary>
    /// Ověření porovnání osobních údajů.
    /// </summary>
    /// <returns>Výsledek ověření</returns>
    [GTransactionException(34200059, 34200059, typeof(GException))]
    public EopCtiPodleUdajuResponseType AisEopCtiIszr(AisEopParametryHledaniDto hledaniDto, bool newTransaction = false)
    {
      // Wrapper for the raw ISZR query; validation failures thrown as GArgumentNullException pass
      // through the GException catch if that type derives from GException, otherwise they become
      // 34200059.
      try
      {
        if (newTransaction)
        {
          this.ReinitServerContext(); //nova instance logiky
        }
        return Trans_AisEopCtiIszr(hledaniDto);
      }
      catch (GException)
      {
        throw;
      }
      catch (Exception e)
      {
        throw new GException(34200059, 34200059, e);
      }
      finally
      {
        if (newTransaction)
          CondDbDisconnect();
      }
    }

		#endregion
  }

	#endregion
}
