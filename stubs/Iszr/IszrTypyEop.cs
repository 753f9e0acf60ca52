// Stand-in for the register system's message types (Telvovio.Iszr.Interface) of the identity-card
// register (AIS EOP) and of the agenda media services: the members that the server code uses.
using System;
using Telvovio.General;

namespace Telvovio.Iszr.Interface
{
	#region AIS EOP: odpoved

	/// <summary>Answer of the AIS itself (EOP, ECD). Item1: no such person, Item2: more than one.</summary>
	public class AisAplikacniStatusType1
	{
		public VysledekKodType VysledekAisKod { get; set; }
		public VysledekDetailType[] VysledekDetail { get; set; }
	}

	public class TextOPType
	{
		public string Value { get; set; }
	}

	public class DatumOPType
	{
		public DateTime Value { get; set; }
	}

	public class UradOPType
	{
		public string Kod { get; set; }
		public string KodCsu { get; set; }
		public string Nazev { get; set; }
	}

	public class DatumUdalostiOPType
	{
		public DateTime Datum { get; set; }
	}

	public class SvepravnostOPType
	{
		public DatumUdalostiOPType Omezeni { get; set; }
		public DatumUdalostiOPType UkonceniOmezeni { get; set; }
	}

	/// <summary>Residence as the identity-card register keeps it.</summary>
	public class AdresaOPType
	{
		public bool UredniAdresa { get; set; }
		public int CisloDomu { get; set; }
		public string CisloDomuDruh { get; set; }
		public int CisloOrientacni { get; set; }
		public int PSC { get; set; }
		public string UliceTxt { get; set; }
		public string CObecTxt { get; set; }
		public string MCObecTxt { get; set; }
		public string ObecTxt { get; set; }
		public string OkresTxt { get; set; }
		public string SpObecTxt { get; set; }
		public string TypPobytuTxt { get; set; }
		public DateTime TypPobytuOd { get; set; }
		public DateTime TypPobytuDo { get; set; }
	}

	public class KompletniUdajeOPTypeObcanskyPrukaz
	{
		public TextOPType OPCislo { get; set; }
		public TextOPType OPSerie { get; set; }
		public UradOPType UradVydal { get; set; }
		public string StavDokladuText { get; set; }
		public DatumOPType DatumVydani { get; set; }
		public DatumOPType DatumPrevzeti { get; set; }
		public DatumOPType DatumUkonceniPlatnosti { get; set; }
		public DatumOPType DatumPlatnosti { get; set; }
	}

	/// <summary>Why an identity card is invalid: the name of the element that carries the date.</summary>
	public enum ItemChoiceType
	{
		Ztracene,
		Odcizene,
		Znicene,
		Neplatne,
		BlokaceSZR
	}

	public class KompletniUdajeOPTypeNeplatnyOP
	{
		public TextOPType OPCislo { get; set; }
		public string OPSerie { get; set; }
		public string StavDokladuKod { get; set; }
		public string StavDokladuText { get; set; }
		public ItemChoiceType ItemElementName { get; set; }
		public DatumUdalostiOPType Item { get; set; }
	}

	/// <summary>The person with all its identity cards; the invalid ones are listed again in NeplatnyOP.</summary>
	public class KompletniUdajeOPType
	{
		public TextOPType Jmeno { get; set; }
		public TextOPType Prijmeni { get; set; }
		public DatumOPType DatumNarozeni { get; set; }
		public TextOPType RodneCislo { get; set; }
		public SvepravnostOPType Svepravnost { get; set; }
		public AdresaOPType Adresa { get; set; }
		public KompletniUdajeOPTypeObcanskyPrukaz[] ObcanskyPrukaz { get; set; }
		public KompletniUdajeOPTypeNeplatnyOP[] NeplatnyOP { get; set; }
	}

	public class EopOdpovedV1Type
	{
		public AisAplikacniStatusType1 AisAplikacniStatus { get; set; }
		public KompletniUdajeOPType KompletniUdaje { get; set; }
		/// <summary>The local AIFO of the person, mapped in the answer's MapaAifo.</summary>
		public LokalniAifoType Aifo { get; set; }
	}

	public class EopCtiAifoDataResponseType
	{
		public EopOdpovedV1Type EopOdpovedV1 { get; set; }
	}

	public class EopCtiPodleUdajuDataResponseType
	{
		public EopOdpovedV1Type EopOdpovedV1 { get; set; }
	}

	#endregion

	#region AIS EOP: cteni podle AIFO a podle udaju

	public class AisSeCtiAifoDataType
	{
	}

	public class EopCtiAifoTypeZadost
	{
		public AisSeCtiAifoDataType AisSeCtiAifoData { get; set; }
	}

	/// <summary>The person is the one that MapaAifo names.</summary>
	public class EopCtiAifoType : IszrZadostRAifoAbstractType
	{
		public EopCtiAifoTypeZadost Zadost { get; set; }
	}

	public class EopCtiAifoResponseTypeEopOdpoved
	{
		public EopCtiAifoDataResponseType EopCtiAifoDataResponse { get; set; }
	}

	public class EopCtiAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public EopCtiAifoResponseTypeEopOdpoved EopOdpoved { get; set; }
	}

	public class AisEopCtiPodleUdajuDotazDataTypeDotaz1JmPrijRC
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodneCislo { get; set; }
	}

	public class AisEopCtiPodleUdajuDotazDataTypeDotaz2JmPrijDatNar
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
	}

	/// <summary>Item is MistoCrType or MistoSvetType; none: the place is not asked.</summary>
	public class MistoType1
	{
		public object Item { get; set; }
	}

	public class AisEopCtiPodleUdajuDotazDataTypeDotaz3JmPrijDatNarMN
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
		public MistoType1 MistoNarozeni { get; set; }
	}

	public class AisEopCtiPodleUdajuDotazDataTypeDotaz4JmPrijDatNarTP
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
		/// <summary>Address point code of the residence.</summary>
		public int TrvalyPobyt { get; set; }
	}

	public class AisEopCtiPodleUdajuDotazDataTypeDotaz5JmPrijOP
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string OpCislo { get; set; }
		public string OpSerie { get; set; }
	}

	/// <summary>Item is one of the five Dotaz… forms.</summary>
	public class AisEopCtiPodleUdajuDotazDataType
	{
		public object Item { get; set; }
	}

	public class EopCtiPodleUdajuTypeZadost
	{
		public AisEopCtiPodleUdajuDotazDataType AisEopCtiPodleUdajuData { get; set; }
	}

	public class EopCtiPodleUdajuType : IszrZadostAbstractType
	{
		public EopCtiPodleUdajuTypeZadost Zadost { get; set; }
	}

	/// <summary>A search answers in EopCtiPodleUdajuDataResponse.</summary>
	public class EopCtiPodleUdajuResponseTypeEopOdpoved
	{
		public EopCtiAifoDataResponseType EopCtiAifoDataResponse { get; set; }
		public EopCtiPodleUdajuDataResponseType EopCtiPodleUdajuDataResponse { get; set; }
	}

	public class EopCtiPodleUdajuResponseType : IszrOdpovedAifoStAbstractType
	{
		public EopCtiPodleUdajuResponseTypeEopOdpoved EopOdpoved { get; set; }
	}

	#endregion

	#region Agendova media: odpoved

	/// <summary>Source of the media by AIFO.</summary>
	public enum AgendaZdrojMediaDataType
	{
		EOP,
		ECD,
		AISC
	}

	/// <summary>Source of the media by personal data.</summary>
	public enum AgendaZdrojMediaDataType1
	{
		EOP,
		ECD
	}

	/// <summary>A photo; Fotka is encrypted (PKCS#7 enveloped) for the request's key.</summary>
	public class FotoType1
	{
		public DateTime DatumVydani { get; set; }
		public byte[] Fotka { get; set; }
	}

	/// <summary>A signature; Podpis is encrypted (PKCS#7 enveloped) for the request's key.</summary>
	public class PodpisType1
	{
		public DateTime DatumVydani { get; set; }
		public byte[] Podpis { get; set; }
	}

	/// <summary>A photo from AISC; the date is text (xs:date).</summary>
	public class FotoType
	{
		public string DatumVydani { get; set; }
		public byte[] Fotka { get; set; }
	}

	public class PodpisType
	{
		public string DatumVydani { get; set; }
		public byte[] Podpis { get; set; }
	}

	/// <summary>Media of an EOP or ECD answer.</summary>
	public class AisMediaOdpovedV1Type
	{
		public AisAplikacniStatusType1 AisAplikacniStatus { get; set; }
		public FotoType1[] Fotky { get; set; }
		public PodpisType1[] Podpisy { get; set; }
		/// <summary>The local AIFO of the person (searches), mapped in the answer's MapaAifo.</summary>
		public LokalniAifoType Aifo { get; set; }
	}

	/// <summary>EOP media by AIFO.</summary>
	public class AisMediaDataResponseType2
	{
		public AisMediaOdpovedV1Type EopOdpovedV1 { get; set; }
	}

	/// <summary>ECD media by AIFO.</summary>
	public class AisMediaDataResponseType
	{
		public AisMediaOdpovedV1Type EcdOdpovedV1 { get; set; }
	}

	/// <summary>EOP media by personal data.</summary>
	public class AisMediaDataResponseType3
	{
		public AisMediaOdpovedV1Type EopOdpovedV1 { get; set; }
	}

	/// <summary>ECD media by personal data.</summary>
	public class AisMediaDataResponseType1
	{
		public AisMediaOdpovedV1Type EcdOdpovedV1 { get; set; }
	}

	/// <summary>Item is the AisMediaDataResponseType… of the service and source.</summary>
	public class AgendaMediaOdpovedType
	{
		public object Item { get; set; }
	}

	public class AiscMediaCtiAifoDataResponseType
	{
		public AiscAplikacniStatusType2 AiscAplikacniStatus { get; set; }
		public FotoType[] Fotky { get; set; }
		public PodpisType[] Podpisy { get; set; }
	}

	public class AiscMediaOdpovedType
	{
		public AiscMediaCtiAifoDataResponseType AiscMediaCtiAifoDataResponse { get; set; }
	}

	public class AgendaMediaDataCtiAifoResponseTypeAiscOdpoved
	{
		public AiscMediaOdpovedType AiscOdpoved { get; set; }
	}

	#endregion

	#region Agendova media: cteni podle AIFO

	public class AisSeMediaCtiAifoDotazDataTypeKriteriaProFotky
	{
		public DateTime DatumOd { get; set; }
		public bool DatumOdSpecified { get; set; }
		public DateTime DatumDo { get; set; }
		public bool DatumDoSpecified { get; set; }
	}

	public class AisSeMediaCtiAifoDotazDataTypeKriteriaProPodpis
	{
		public DateTime DatumOd { get; set; }
		public bool DatumOdSpecified { get; set; }
		public DateTime DatumDo { get; set; }
		public bool DatumDoSpecified { get; set; }
	}

	/// <summary>KlicProSifrovani: the DER certificate for whose key the media are encrypted.</summary>
	public class AisSeMediaCtiAifoDotazDataType
	{
		public byte[] KlicProSifrovani { get; set; }
		public AisSeMediaCtiAifoDotazDataTypeKriteriaProFotky KriteriaProFotky { get; set; }
		public AisSeMediaCtiAifoDotazDataTypeKriteriaProPodpis KriteriaProPodpis { get; set; }
	}

	public class IszrAgendaMediaDataCtiAifoDataTypeDotaz
	{
		public object Item { get; set; }
	}

	public class IszrAgendaMediaDataCtiAifoDataType
	{
		public AgendaZdrojMediaDataType AgendaZdroj { get; set; }
		public IszrAgendaMediaDataCtiAifoDataTypeDotaz Dotaz { get; set; }
	}

	public class AgendaMediaDataCtiAifoTypeZadost
	{
		public IszrAgendaMediaDataCtiAifoDataType IszrAgendaMediaDataCtiAifoData { get; set; }
	}

	/// <summary>The person is the one that MapaAifo names.</summary>
	public class AgendaMediaDataCtiAifoType : IszrZadostRAifoAbstractType
	{
		public AgendaMediaDataCtiAifoTypeZadost Zadost { get; set; }
	}

	/// <summary>The source's answer is in EopOdpoved, EcdOdpoved or AiscOdpoved.</summary>
	public class AgendaMediaDataCtiAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public AgendaMediaOdpovedType EopOdpoved { get; set; }
		public AgendaMediaOdpovedType EcdOdpoved { get; set; }
		public AgendaMediaDataCtiAifoResponseTypeAiscOdpoved AiscOdpoved { get; set; }
	}

	#endregion

	#region Agendova media: cteni podle udaju

	/// <summary>An identity card asked for: its number and, when given, its series.</summary>
	public class OpDokladType
	{
		public string Cislo { get; set; }
		public string Serie { get; set; }
	}

	/// <summary>A travel document asked for: its number.</summary>
	public class CdDokladType
	{
		public string Cislo { get; set; }
	}

	// The search forms and criteria take the values as the caller's framework types hold them.

	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz1JmPrijRC
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public string RodneCislo { get; set; }
	}

	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz2JmPrijDatNar
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public GDate DatumNarozeni { get; set; }
	}

	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz3JmPrijDatNarMN
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public GDate DatumNarozeni { get; set; }
		public MistoNarozeniType MistoNarozeni { get; set; }
	}

	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz4JmPrijDatNarTP
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public GDate DatumNarozeni { get; set; }
		public GInt32 TrvalyPobyt { get; set; }
	}

	/// <summary>Item is OpDokladType or CdDokladType.</summary>
	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeDotaz5JmPrijDoklad
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public object Item { get; set; }
	}

	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProFotky
	{
		public GDate DatumOd { get; set; }
		public bool DatumOdSpecified { get; set; }
		public GDate DatumDo { get; set; }
		public bool DatumDoSpecified { get; set; }
	}

	public class IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProPodpis
	{
		public GDate DatumOd { get; set; }
		public bool DatumOdSpecified { get; set; }
		public GDate DatumDo { get; set; }
		public bool DatumDoSpecified { get; set; }
	}

	/// <summary>KlicProSifrovani: the DER certificate; Item: one of the five Dotaz… forms.</summary>
	public class IszrAisSeMediaCtiPodleUdajuDotazDataType
	{
		public byte[] KlicProSifrovani { get; set; }
		public IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProFotky KriteriaProFotky { get; set; }
		public IszrAisSeMediaCtiPodleUdajuDotazDataTypeKriteriaProPodpis KriteriaProPodpis { get; set; }
		public object Item { get; set; }
	}

	public class IszrAisSeMediaCtiPodleUdajuDataType
	{
		public object Item { get; set; }
	}

	public class IszrAgendaMediaDataCtiPodleUdajuDataType
	{
		public AgendaZdrojMediaDataType1 AgendaZdroj { get; set; }
		public IszrAisSeMediaCtiPodleUdajuDataType Dotaz { get; set; }
	}

	public class AgendaMediaDataCtiPodleUdajuTypeZadost
	{
		public IszrAgendaMediaDataCtiPodleUdajuDataType IszrAgendaMediaCtiPodleUdajuData { get; set; }
	}

	public class AgendaMediaDataCtiPodleUdajuType : IszrZadostAbstractType
	{
		public AgendaMediaDataCtiPodleUdajuTypeZadost Zadost { get; set; }
	}

	public class AgendaMediaDataCtiPodleUdajuResponseType : IszrOdpovedAifoStAbstractType
	{
		public AgendaMediaOdpovedType EopOdpoved { get; set; }
		public AgendaMediaOdpovedType EcdOdpoved { get; set; }
	}

	#endregion
}
