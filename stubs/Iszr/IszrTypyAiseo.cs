// Stand-in for the register system's message types of the ISEO register (Telvovio.Iszr.Interface):
// the members that the AISEO server code uses, nothing more.
using System;

namespace Telvovio.Iszr.Interface
{
	#region Stav odpovedi AISEO

	/// <summary>Sub-code of an ISEO result. Item1: no such person; Item2: more than one person fits.</summary>
	public enum VysledekSubKodAiseoType
	{
		Item1,
		Item2
	}

	public class VysledekDetailAiseoType
	{
		public VysledekSubKodAiseoType VysledekSubKod { get; set; }
		public string VysledekPopis { get; set; }
	}

	/// <summary>Answer of the ISEO register itself; the callers take 0 (OK) as success.</summary>
	public class AiseoAplikacniStatusType
	{
		public VysledekKodType VysledekAiseoKodType { get; set; }
		public VysledekDetailAiseoType[] VysledekDetail { get; set; }
	}

	#endregion

	#region Udaje osoby v ISEO

	/// <summary>An address in the country (current or original residence, a parent's address).</summary>
	public class AdresaEOType
	{
		public string CisDomu { get; set; }
		public string CisDomuDruh { get; set; }
		public string CisO { get; set; }
		public string CisOZnak { get; set; }
		public string PSC { get; set; }
		public string AdrStatutKod { get; set; }
		public string AdrStatutTxt { get; set; }
		public string UliceKod { get; set; }
		public string UliceTxt { get; set; }
		public string CObecKod { get; set; }
		public string CObecTxt { get; set; }
		public string MCObecKod { get; set; }
		public string MCObecTxt { get; set; }
		public string ObecKod { get; set; }
		public string ObecTxt { get; set; }
		public string OkresKod { get; set; }
		public string OkresTxt { get; set; }
		public string SpObecKod { get; set; }
		public string SpObecTxt { get; set; }
		public string TypPobytuKod { get; set; }
		public string TypPobytuTxt { get; set; }
		public string TypPobytuOd { get; set; }
		public string CObecKodCSU { get; set; }
		public string MCObecKodCSU { get; set; }
		public string ObecKodCSU { get; set; }
		public string OkresKodCSU { get; set; }
		public string SpObecKodCSU { get; set; }
	}

	/// <summary>Place of birth: municipality, district and state.</summary>
	public class MistoNarEOType
	{
		public string MNObecKod { get; set; }
		public string MNObecTxt { get; set; }
		public string MNObecKodCSU { get; set; }
		public string MNOkresKod { get; set; }
		public string MNOkresTxt { get; set; }
		public string MNOkresKodCSU { get; set; }
		public string MNStatKod { get; set; }
		public string MNStatTxt { get; set; }
		public string MNStatKodCSU { get; set; }
	}

	/// <summary>Place of death: municipality, district and state.</summary>
	public class MistoUmrEOType
	{
		public string MUObecKod { get; set; }
		public string MUObecTxt { get; set; }
		public string MUObecKodCSU { get; set; }
		public string MUOkresKod { get; set; }
		public string MUOkresTxt { get; set; }
		public string MUOkresKodCSU { get; set; }
		public string MUStatKod { get; set; }
		public string MUStatTxt { get; set; }
		public string MUStatKodCSU { get; set; }
	}

	/// <summary>Dates of the residence in the country.</summary>
	public class AdresaDatumyEOType
	{
		public string TPCROd { get; set; }
		public string TPCRDo { get; set; }
	}

	/// <summary>Legal capacity.</summary>
	public class ZpusobilostEOType
	{
		public string OsZpusKod { get; set; }
		public string OsZpusTxt { get; set; }
		public string OsZpusPrOmez { get; set; }
		public string OsZpusPrZbav { get; set; }
	}

	/// <summary>Guardian.</summary>
	public class OpatrovnikEOType
	{
		public string ZZNazev { get; set; }
		public string ZZRC { get; set; }
		public string ZZAdresa1 { get; set; }
		public string ZZAdresa2 { get; set; }
		public string ZZAdresa3 { get; set; }
	}

	/// <summary>Dates of court decisions on marriage, partnership and death.</summary>
	public class DatumyEOType
	{
		public string ManzDNPMNepl { get; set; }
		public string ManzDNPMNeex { get; set; }
		public string ManzDNPMRozv { get; set; }
		public string ManzZanikUmr { get; set; }
		public string PartDNPMNepl { get; set; }
		public string PartDNPMNeex { get; set; }
		public string PartdDNPMZrus { get; set; }
		public string PartZanikUmr { get; set; }
		public string UmrDatNPM { get; set; }
		public string DatumUZP { get; set; }
	}

	/// <summary>A parent; Aifo is the local id of the parent's AIFO in the answer's map, null when the parent has none.</summary>
	public class RodicEOType
	{
		public LokalniAifoType Aifo { get; set; }
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodnePrijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
		public bool DatumNarozeniSpecified { get; set; }
		public AdresaEOType Adresa { get; set; }
	}

	public class RodiceEOType
	{
		public RodicEOType Matka { get; set; }
		public RodicEOType Otec { get; set; }
	}

	/// <summary>The ISEO record of a person.</summary>
	public class OsobaEOType
	{
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodnePrijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
		public bool DatumNarozeniSpecified { get; set; }
		public DateTime DatumUmrti { get; set; }
		public bool DatumUmrtiSpecified { get; set; }
		public DateTime StavOsobyDo { get; set; }
		public bool StavOsobyDoSpecified { get; set; }
		public string Pohlavi { get; set; }
		public string RodStavKod { get; set; }
		public string RodStavTxt { get; set; }
		public string RodStavPl { get; set; }
		public string StavDatKod { get; set; }
		public string StavDatTxt { get; set; }
		public string StObcanTxt { get; set; }
		public string StObcanKodCSU { get; set; }
		public string TypPobytuKod { get; set; }
		public string TypPobytuTxt { get; set; }
		public string ProhlUmr { get; set; }
		public string UmrInterval { get; set; }
		public string UmrPlatnost { get; set; }
		public string UmrDatNPM { get; set; }
		public string UmrCJ { get; set; }
		public string OsvojeniPR { get; set; }
		public AdresaDatumyEOType AdresaDatumy { get; set; }
		public ZpusobilostEOType Zpusobilost { get; set; }
		public OpatrovnikEOType Opatrovnik { get; set; }
		public DatumyEOType Datumy { get; set; }
		public RodiceEOType Rodice { get; set; }
		public AdresaEOType AdresaPob { get; set; }
		public AdresaEOType[] AdresaPuv { get; set; }
		public MistoNarEOType MistoNarozeni { get; set; }
		public MistoUmrEOType MistoUmrti { get; set; }
	}

	/// <summary>A person of an answer: the local id of its AIFO in the answer's map and its record.</summary>
	public class AiseoOsobaType
	{
		public LokalniAifoType Aifo { get; set; }
		public OsobaEOType OsobaEO { get; set; }
	}

	#endregion

	#region AISEO: cteni podle AIFO

	/// <summary>The ISEO answer for one AIFO: status and, when found, the person.</summary>
	public class AiseoCtiAifoDataResponseType
	{
		public AiseoAplikacniStatusType AiseoAplikacniStatus { get; set; }
		public AiseoOsobaType Osoba { get; set; }
	}

	/// <summary>Reads the person of the map's AIFO.</summary>
	public class AiseoCtiAifoType : IszrZadostRAifoAbstractType
	{
	}

	public class AiseoCtiAifoResponseTypeAiseoOdpoved
	{
		public AiseoCtiAifoDataResponseType AiseoCtiAifoDataResponse { get; set; }
	}

	public class AiseoCtiAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public AiseoCtiAifoResponseTypeAiseoOdpoved AiseoOdpoved { get; set; }
	}

	public class AiseoCtiAifo2TypeZadostAiseoCtiAifo2Data
	{
		/// <summary>Whether the answer carries the linked persons (parents).</summary>
		public bool vazaneOsobyCti { get; set; }
		public bool vazaneOsobyCtiSpecified { get; set; }
	}

	public class AiseoCtiAifo2TypeZadost
	{
		public AiseoCtiAifo2TypeZadostAiseoCtiAifo2Data AiseoCtiAifo2Data { get; set; }
	}

	public class AiseoCtiAifo2Type : IszrZadostRAifoAbstractType
	{
		public AiseoCtiAifo2TypeZadost Zadost { get; set; }
	}

	public class AiseoCtiAifo2ResponseTypeAiseoOdpoved
	{
		public AiseoCtiAifoDataResponseType AiseoCtiAifo2DataResponse { get; set; }
	}

	public class AiseoCtiAifo2ResponseType : IszrOdpovedAifoStAbstractType
	{
		public AiseoCtiAifo2ResponseTypeAiseoOdpoved AiseoOdpoved { get; set; }
	}

	#endregion

	#region AISEO: hledani podle udaju

	/// <summary>How names are compared: TypPorovnaniAiseo ignores case and surrounding spaces.</summary>
	public enum TypPorovnaniType3
	{
		TypPorovnaniAiseo
	}

	public class AiseoCtiPodleUdaju2DataTypeParametr1RCJmPrij
	{
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
	}

	public class AiseoCtiPodleUdaju2DataTypeParametr5RCJmRodPrij
	{
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string RodnePrijmeni { get; set; }
	}

	public class AiseoCtiPodleUdaju2DataTypeParametr9JmPrijDatNar
	{
		public DateTime DatumNarozeni { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
	}

	public class AiseoCtiPodleUdaju2DataTypeParametr10JmRodPrijDatNar
	{
		public DateTime DatumNarozeni { get; set; }
		public string Jmeno { get; set; }
		public string RodnePrijmeni { get; set; }
	}

	public class AiseoCtiPodleUdaju2DataTypeParametr12RCJmPrijDatNar
	{
		public DateTime DatumNarozeni { get; set; }
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
	}

	public class AiseoCtiPodleUdaju2TypeZadostAiseoCtiPodleUdaju2Data
	{
		public TypPorovnaniType3 typPorovnani { get; set; }
		public bool typPorovnaniSpecified { get; set; }
		/// <summary>One of the AiseoCtiPodleUdaju2DataTypeParametr… sets.</summary>
		public object Item { get; set; }
	}

	public class AiseoCtiPodleUdaju2TypeZadost
	{
		public AiseoCtiPodleUdaju2TypeZadostAiseoCtiPodleUdaju2Data AiseoCtiPodleUdaju2Data { get; set; }
	}

	public class AiseoCtiPodleUdaju2Type : IszrZadostAbstractType
	{
		public AiseoCtiPodleUdaju2TypeZadost Zadost { get; set; }
	}

	/// <summary>The search answer: status and the first person found (all found are in the map).</summary>
	public class AiseoCtiPodleUdaju2DataResponseType
	{
		public AiseoAplikacniStatusType AiseoAplikacniStatus { get; set; }
		public AiseoOsobaType Osoba { get; set; }
	}

	public class AiseoCtiPodleUdaju2ResponseTypeAiseoOdpoved
	{
		public AiseoCtiPodleUdaju2DataResponseType AiseoCtiPodleUdaju2DataResponse { get; set; }
	}

	public class AiseoCtiPodleUdaju2ResponseType1 : IszrOdpovedAifoStAbstractType
	{
		public AiseoCtiPodleUdaju2ResponseTypeAiseoOdpoved AiseoOdpoved { get; set; }
	}

	#endregion

	#region AISEO: ztotozneni

	public class AiseoZtotozneniTypeZadostAiseoZtotozneniData
	{
		public string RC { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
		public bool DatumNarozeniSpecified { get; set; }
	}

	public class AiseoZtotozneniTypeZadost
	{
		public AiseoZtotozneniTypeZadostAiseoZtotozneniData AiseoZtotozneniData { get; set; }
	}

	public class AiseoZtotozneniType : IszrZadostAbstractType
	{
		public AiseoZtotozneniTypeZadost Zadost { get; set; }
	}

	public class AiseoZtotozneniDataResponseType
	{
		public AiseoAplikacniStatusType AiseoAplikacniStatus { get; set; }
	}

	public class AiseoZtotozneniResponseTypeAiseoOdpoved
	{
		public AiseoZtotozneniDataResponseType AiseoZtotozneniDataResponse { get; set; }
	}

	/// <summary>The identification answer: status, and the identified person's AIFO in the map.</summary>
	public class AiseoZtotozneniResponseType : IszrOdpovedAifoStAbstractType
	{
		public AiseoZtotozneniResponseTypeAiseoOdpoved AiseoOdpoved { get; set; }
	}

	#endregion
}
