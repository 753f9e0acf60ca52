// Stand-in for the register system's AISC message types (Telvovio.Iszr.Interface): the requests and
// answers of the foreigners' register reads by AIFO and by personal data, with the members that the
// server code uses. Dates in the answers are text in the form dd.MM.yyyy.
using System;

namespace Telvovio.Iszr.Interface
{
	#region AISC: zadosti

	/// <summary>The items that the agenda asks for.</summary>
	public class AutorizaceTypeSeznamUdaju
	{
		public string RobSeznamUdaju { get; set; }
	}

	/// <summary>Authorisation of an AISC request: the items asked for and the largest number of records.</summary>
	public class AutorizaceType
	{
		public AutorizaceTypeSeznamUdaju SeznamUdaju { get; set; }
		public int MaximalniPocetZaznamu { get; set; }
		public bool MaximalniPocetZaznamuSpecified { get; set; }
	}

	public class AiscCtiAifoDataType
	{
		public LokalniAifoType Aifo { get; set; }
		/// <summary>The kind of the asking office (a host setting).</summary>
		public string TypOvm { get; set; }
	}

	public class AiscCtiAifoTypeZadost
	{
		public AiscCtiAifoDataType AiscCtiAifoData { get; set; }
	}

	public class AiscCtiAifoType : IszrZadostRAifoAbstractType
	{
		public new AutorizaceType AutorizaceInfo { get; set; }
		public AiscCtiAifoTypeZadost Zadost { get; set; }
	}

	public class AiscCtiAifoDataType1 : AiscCtiAifoDataType
	{
	}

	public class AiscCtiAifo2TypeZadost1
	{
		public AiscCtiAifoDataType1 AiscCtiAifoData { get; set; }
	}

	public class AiscCtiAifo2Type1 : IszrZadostRAifoAbstractType
	{
		public AiscCtiAifo2TypeZadost1 Zadost { get; set; }
	}

	/// <summary>How names are compared: without diacritics and case.</summary>
	public enum TypPorovnaniType
	{
		PorovnaniBezDiakritiky
	}

	public enum TypPorovnaniType2
	{
		PorovnaniBezDiakritiky
	}

	public enum ItemsChoiceType2
	{
		datum
	}

	public enum ItemsChoiceType4
	{
		datum
	}

	/// <summary>Birth date of a search: Items[i] is the text dd.MM.yyyy when ItemsElementName[i] is datum.</summary>
	public class DatumNarozeni
	{
		public ItemsChoiceType2[] ItemsElementName { get; set; }
		public object[] Items { get; set; }
	}

	public class DatumNarozeni2
	{
		public ItemsChoiceType4[] ItemsElementName { get; set; }
		public object[] Items { get; set; }
	}

	/// <summary>The personal data of a search; a value left null is not searched on.</summary>
	public class AiscCtiPodleUdajuDataType
	{
		public bool PohlaviSpecified { get; set; }
		public TypPorovnaniType typPorovnani { get; set; }
		public string TypOvm { get; set; }
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodnePrijmeni { get; set; }
		public DatumNarozeni DatumNarozeni { get; set; }
	}

	public class AiscCtiPodleUdajuTypeZadost
	{
		public AiscCtiPodleUdajuDataType AiscCtiPodleUdajuData { get; set; }
	}

	public class AiscCtiPodleUdajuType : IszrZadostAbstractType
	{
		public new AutorizaceType AutorizaceInfo { get; set; }
		public AiscCtiPodleUdajuTypeZadost Zadost { get; set; }
	}

	public class AiscCtiPodleUdajuDataType1
	{
		public bool PohlaviSpecified { get; set; }
		public TypPorovnaniType2 typPorovnani { get; set; }
		public string TypOvm { get; set; }
		public string RodneCislo { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodnePrijmeni { get; set; }
		public DatumNarozeni2 DatumNarozeni { get; set; }
	}

	public class AiscCtiPodleUdaju2TypeZadost
	{
		public AiscCtiPodleUdajuDataType1 AiscCtiPodleUdajuData { get; set; }
	}

	public class AiscCtiPodleUdaju2Type : IszrZadostAbstractType
	{
		public new AutorizaceType AutorizaceInfo { get; set; }
		public AiscCtiPodleUdaju2TypeZadost Zadost { get; set; }
	}

	#endregion

	#region AISC: stav odpovedi

	/// <summary>Answer of the AISC register itself.</summary>
	public class AiscAplikacniStatusType
	{
		public VysledekKodType VysledekAiscKodType { get; set; }
		public VysledekDetailType[] VysledekDetail { get; set; }
	}

	/// <summary>Answer of the AISC register to the second services.</summary>
	public class AiscAplikacniStatusType2 : AiscAplikacniStatusType
	{
	}

	#endregion

	#region AISC: udaje cizince

	public class JmenoCis : StavUdajeType
	{
		public string Jmeno { get; set; }
	}

	public class PrijmeniCis : StavUdajeType
	{
		public string Prijmeni { get; set; }
	}

	/// <summary>A date as text dd.MM.yyyy (null when the register has only the state).</summary>
	public class DatumCis : StavUdajeType
	{
		public string Datum { get; set; }
	}

	public enum PohlaviType
	{
		M,
		Z
	}

	public class PohlaviCis2 : StavUdajeType
	{
		public PohlaviType Value { get; set; }
	}

	/// <summary>A coded value with its name (marital status, kind of residence, court…).</summary>
	public class KodNazevCis
	{
		public string Kod { get; set; }
		public string Nazev { get; set; }
	}

	public class RodinnyStavCis : KodNazevCis
	{
		public string DatumOd { get; set; }
	}

	public class PocatekPobytuCis
	{
		public string DatumOd { get; set; }
		public string DatumDo { get; set; }
	}

	public class SkutecnyPobytCis : PocatekPobytuCis
	{
		public KodNazevCis DuvodUkonceniPobytu { get; set; }
	}

	/// <summary>Residence permit: its number and validity.</summary>
	public class PovoleniKPobytuCis
	{
		public string Cislo { get; set; }
		public string DatumOd { get; set; }
		public string DatumDo { get; set; }
	}

	public class PravniZpusobilostCis : KodNazevCis
	{
		public string Popis { get; set; }
	}

	public class MinulePohlaviCis
	{
		public string DatumDo { get; set; }
	}

	/// <summary>An address of residence.</summary>
	public class AdresaPobytu
	{
		public string Ulice { get; set; }
		public string CastObce { get; set; }
		public string MestskaCast { get; set; }
		public string PrazskyObvod { get; set; }
		public string Obec { get; set; }
		public string Okres { get; set; }
		public int KodOkresu { get; set; }
		public bool KodOkresuSpecified { get; set; }
		public int CisloDomovni { get; set; }
		public bool CisloDomovniSpecified { get; set; }
		public string DruhCislaDomovniho { get; set; }
		public int CisloOrientacni { get; set; }
		public bool CisloOrientacniSpecified { get; set; }
		public string ZnakCislaOrientacniho { get; set; }
		public long Idam { get; set; }
		public bool IdamSpecified { get; set; }
		public int PCD { get; set; }
		public bool PCDSpecified { get; set; }
		public int PSC { get; set; }
		public bool PSCSpecified { get; set; }
		public string DatumOd { get; set; }
		public string DatumDo { get; set; }
	}

	public class AdresaPobytu2 : AdresaPobytu
	{
	}

	public class AdresaPobytuStav : StavUdajeType
	{
		public AdresaPobytu Adresa { get; set; }
	}

	public class AdresaPobytuStavReq : StavUdajeType
	{
		public AdresaPobytu2 Adresa { get; set; }
	}

	public class MinuleAdresyCis
	{
		public AdresaPobytu2[] MinulaAdresaMistaPobytu { get; set; }
	}

	/// <summary>Delivery address: its kind, address point and text.</summary>
	public class DorucovaciAdresaStav : StavUdajeType
	{
		public string Typ { get; set; }
		public long Idam { get; set; }
		public bool IdamSpecified { get; set; }
		public string Adresa { get; set; }
		public string DatumOd { get; set; }
		public string DatumDo { get; set; }
	}

	public class DorucovaciAdresaStavReq : DorucovaciAdresaStav
	{
	}

	/// <summary>A place in the country (municipality, district) or abroad (state, place).</summary>
	public class MistoCis
	{
		public int KodObce { get; set; }
		public bool KodObceSpecified { get; set; }
		public string Obec { get; set; }
		public int KodOkresu { get; set; }
		public bool KodOkresuSpecified { get; set; }
		public string Okres { get; set; }
		public string KodStatu { get; set; }
		public string KodStatuCsu { get; set; }
		public string Stat { get; set; }
		public string Misto1 { get; set; }
	}

	public class MistoStav : StavUdajeType
	{
		public MistoCis Misto { get; set; }
	}

	public class MistoCis2
	{
		public int KodObce { get; set; }
		public bool KodObceSpecified { get; set; }
		public string Obec { get; set; }
		public int KodOkresu { get; set; }
		public bool KodOkresuSpecified { get; set; }
		public string Okres { get; set; }
		public string KodStatu { get; set; }
		public string KodStatuCsu { get; set; }
		public string Stat { get; set; }
		public string Misto { get; set; }
	}

	public class MistoStavReq : StavUdajeType
	{
		public MistoCis2 Misto { get; set; }
	}

	/// <summary>A state of citizenship: its code, name and statistical code.</summary>
	public class StatniObcanstvi : StavUdajeType
	{
		public string Kod { get; set; }
		public string Nazev { get; set; }
		public int KodCsu { get; set; }
		public bool KodCsuSpecified { get; set; }
	}

	public class ObcanstviStav : StavUdajeType
	{
		public StatniObcanstvi Obcanstvi { get; set; }
	}

	public class ObcanstviStavReq : ObcanstviStav
	{
	}

	public class DalsiObcanstvi2
	{
		public ObcanstviStavReq[] Obcanstvi { get; set; }
	}

	/// <summary>One decision on legal capacity.</summary>
	public class Svepravnost1 : KodNazevCis
	{
		public StavType stav { get; set; }
		public string PravniMoc { get; set; }
		public string CisloJednaci { get; set; }
		public string DatumOd { get; set; }
		public string DatumDo { get; set; }
		public KodNazevCis Soud { get; set; }
	}

	public class SvepravnostSeznam
	{
		public Svepravnost1[] Svepravnost { get; set; }
	}

	/// <summary>A related person; LokalniAifo refers to the answer's AIFO map.</summary>
	public class FyzickaOsoba1 : StavUdajeType
	{
		public LokalniAifoType LokalniAifo { get; set; }
		public string RodneCislo { get; set; }
		public string DatumNarozeni { get; set; }
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodnePrijmeni { get; set; }
		public string JmenoMatricni { get; set; }
		public string PrijmeniMatricni { get; set; }
		public StatniObcanstvi Obcanstvi { get; set; }
	}

	public class Otec1 : FyzickaOsoba1
	{
	}

	public class Matka1 : FyzickaOsoba1
	{
	}

	public class RodiceCis
	{
		public Otec1 Otec { get; set; }
		public Matka1 Matka { get; set; }
	}

	/// <summary>A legal representative: Item is a FyzickaOsoba1 or the name of a legal person (string).</summary>
	public class ZakonnyZastupce2
	{
		public object Item { get; set; }
	}

	public class ZakonniZastupciCis
	{
		public ZakonnyZastupce2[] ZakonnyZastupce { get; set; }
	}

	/// <summary>A foreigner as the first AISC services give him.</summary>
	public class OsobaCis
	{
		public LokalniAifoType Aifo { get; set; }
		public JmenoCis Jmeno { get; set; }
		public PrijmeniCis Prijmeni { get; set; }
		public DatumCis DatumNarozeni { get; set; }
		public DatumCis DatumUmrti { get; set; }
		public DatumCis DatumPravniMociUmrti { get; set; }
		public PohlaviType Pohlavi { get; set; }
		public bool PohlaviSpecified { get; set; }
		public string RodneCislo { get; set; }
		public string OstatniJmena { get; set; }
		public string RodnePrijmeni { get; set; }
		public RodinnyStavCis RodinnyStav { get; set; }
		public SkutecnyPobytCis SkutecnyPobyt { get; set; }
		public PovoleniKPobytuCis PovoleniKPobytu { get; set; }
		public PravniZpusobilostCis PravniZpusobilost { get; set; }
		public KodNazevCis TypPobytu { get; set; }
		public bool ZarazenDoSip { get; set; }
		public bool ZarazenDoSipSpecified { get; set; }
		public bool Zivy { get; set; }
		public bool ZivySpecified { get; set; }
		public MinulePohlaviCis MinulePohlavi { get; set; }
		public AdresaPobytuStav AdresaPobytu { get; set; }
		public DorucovaciAdresaStav DorucovaciAdresa { get; set; }
		public MistoStav MistoNarozeni { get; set; }
		public MistoStav MistoUmrti { get; set; }
		public AdresaPobytu[] MinuleAdresyPobytu { get; set; }
		public ObcanstviStav Obcanstvi { get; set; }
		public ObcanstviStav[] DalsiObcanstvi { get; set; }
	}

	/// <summary>A foreigner as the second AISC services give him, with legal capacity, parents and representatives.</summary>
	public class OsobaCis2
	{
		public LokalniAifoType Aifo { get; set; }
		public JmenoCis Jmeno { get; set; }
		public PrijmeniCis Prijmeni { get; set; }
		public DatumCis DatumNarozeni { get; set; }
		public DatumCis DatumUmrti { get; set; }
		public DatumCis DatumPravniMociUmrti { get; set; }
		public PohlaviCis2 Pohlavi { get; set; }
		public TextStavType RodneCislo { get; set; }
		public TextStavType OstatniJmena { get; set; }
		public TextStavType RodnePrijmeni { get; set; }
		public RodinnyStavCis RodinnyStav { get; set; }
		public PocatekPobytuCis PocatekAUkonceniPobytu { get; set; }
		public PovoleniKPobytuCis CisloPlatnostOpravneniKPobytu { get; set; }
		public SvepravnostSeznam Svepravnost { get; set; }
		public KodNazevCis DruhPobytu { get; set; }
		public MinulePohlaviCis MinulePohlavi { get; set; }
		public AdresaPobytuStavReq AdresaMistaPobytu { get; set; }
		public DorucovaciAdresaStavReq DorucovaciAdresa { get; set; }
		public MistoStavReq MistoNarozeni { get; set; }
		public MistoStavReq MistoUmrti { get; set; }
		public MinuleAdresyCis MinuleAdresyMistaPobytu { get; set; }
		public ObcanstviStavReq Obcanstvi { get; set; }
		public DalsiObcanstvi2 DalsiObcanstvi { get; set; }
		public RodiceCis Rodice { get; set; }
		public ZakonniZastupciCis ZakonniZastupci { get; set; }
	}

	#endregion

	#region AISC: odpovedi

	public class AiscCtiAifoDataResponseType
	{
		public AiscAplikacniStatusType AiscAplikacniStatus { get; set; }
		public OsobaCis Osoba { get; set; }
	}

	public class AiscCtiAifoResponseTypeAiscOdpoved
	{
		public AiscCtiAifoDataResponseType AiscCtiAifoDataResponse { get; set; }
	}

	public class AiscCtiAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public AiscCtiAifoResponseTypeAiscOdpoved AiscOdpoved { get; set; }
	}

	public class AiscCtiAifo2DataResponseType
	{
		public AiscAplikacniStatusType2 AiscAplikacniStatus { get; set; }
		public OsobaCis2 Osoba { get; set; }
	}

	public class AiscCtiAifo2ResponseType1AiscOdpoved
	{
		public AiscCtiAifo2DataResponseType AiscCtiAifoDataResponse { get; set; }
	}

	public class AiscCtiAifo2ResponseType1 : IszrOdpovedAifoStAbstractType
	{
		public AiscCtiAifo2ResponseType1AiscOdpoved AiscOdpoved { get; set; }
	}

	public class AiscCtiPodleUdajuDataResponseType
	{
		public AiscAplikacniStatusType AiscAplikacniStatus { get; set; }
		public OsobaCis[] SeznamOsob { get; set; }
	}

	public class AiscCtiPodleUdajuResponseTypeAiscOdpoved
	{
		public AiscCtiPodleUdajuDataResponseType AiscCtiPodleUdajuDataResponse { get; set; }
	}

	public class AiscCtiPodleUdajuResponseType : IszrOdpovedAifoStAbstractType
	{
		public AiscCtiPodleUdajuResponseTypeAiscOdpoved AiscOdpoved { get; set; }
	}

	public class AiscCtiPodleUdaju2DataResponseType
	{
		public AiscAplikacniStatusType2 AiscAplikacniStatus { get; set; }
		public OsobaCis2[] SeznamOsob { get; set; }
	}

	public class AiscCtiPodleUdaju2ResponseTypeAiscOdpoved
	{
		public AiscCtiPodleUdaju2DataResponseType AiscCtiPodleUdajuDataResponse { get; set; }
	}

	public class AiscCtiPodleUdaju2ResponseType : IszrOdpovedAifoStAbstractType
	{
		public AiscCtiPodleUdaju2ResponseTypeAiscOdpoved AiscOdpoved { get; set; }
	}

	#endregion
}
