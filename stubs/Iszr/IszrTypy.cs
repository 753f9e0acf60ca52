// Stand-in for the register system's message types (Telvovio.Iszr.Interface): the members that the
// server code uses, nothing more.
using System;

namespace Telvovio.Iszr.Interface
{
	#region Stavy a vysledky

	/// <summary>State of a value as the register reports it.</summary>
	public enum StavType
	{
		nedefinovany,
		spravny,
		nespravny,
		nespravnyTvar,
		Zmenene
	}

	/// <summary>Result code of a call and of a register's own answer.</summary>
	public enum VysledekKodType
	{
		OK,
		Nalezen,
		Neurceno,
		Item0,
		Item1,
		Item2,
		ISZR_STATUS_CHYBA
	}

	/// <summary>Sub-code of a call result. Item1: the stand-in could not map the request (unknown BSI).</summary>
	public enum VysledekSubKodType
	{
		Item1,
		Item19
	}

	/// <summary>Sub-code of a ROB result. Item1: the stand-in's register holds no such person.</summary>
	public enum VysledekSubKodRobType
	{
		Item1,
		Item7
	}

	public class VysledekDetailType
	{
		public VysledekSubKodType VysledekSubKod { get; set; }
		public string VysledekPopis { get; set; }
	}

	public class VysledekDetailRobType
	{
		public VysledekSubKodRobType VysledekSubKod { get; set; }
		public string VysledekPopis { get; set; }
	}

	/// <summary>Status of the call as a whole.</summary>
	public class StatusType
	{
		public VysledekKodType VysledekKod { get; set; }
		public VysledekDetailType[] VysledekDetail { get; set; }
	}

	/// <summary>Answer of the ROB register itself.</summary>
	public class RobAplikacniStatusType
	{
		public VysledekKodType VysledekRobKodType { get; set; }
		public VysledekDetailRobType[] VysledekDetail { get; set; }
	}

	/// <summary>Answer of the eIdentity register itself.</summary>
	public class NiaAplikacniStatusType
	{
		public VysledekKodType VysledekKod { get; set; }
		public VysledekDetailType[] VysledekDetail { get; set; }
	}

	/// <summary>Information on a register answer.</summary>
	public class OdpovedInfoType
	{
		public StatusType Status { get; set; }
		public DateTime CasOdpovedi { get; set; }
		public string IszrZadostId { get; set; }
		public string AgendaZadostId { get; set; }
		public string RegOdpovedId { get; set; }
	}

	#endregion

	#region Zadost: hlavicka, autorizace, mapy

	/// <summary>Who asks, for which agenda and why.</summary>
	public class ZadostInfoType
	{
		public DateTime CasZadosti { get; set; }
		public string Agenda { get; set; }
		public string AgendovaRole { get; set; }
		public string Ovm { get; set; }
		public int Ais { get; set; }
		public string Uzivatel { get; set; }
		public string DuvodUcel { get; set; }
		public string AgendaZadostId { get; set; }
	}

	/// <summary>The request header as the configuration holds it.</summary>
	public class ZadostInfoIszrType : ZadostInfoType
	{
	}

	public class AutorizaceType1
	{
		public string SeznamUdaju { get; set; }
		public int MaximalniPocetZaznamu { get; set; }
		public bool MaximalniPocetZaznamuSpecified { get; set; }
	}

	public class LokalniAifoType
	{
		public int Value { get; set; }
	}

	/// <summary>One AIFO of the request: the local id used in the request and the AIFO itself.</summary>
	public class PrevodAifoType
	{
		public LokalniAifoType LokalniAifo { get; set; }
		public byte[] GlobalniAifo { get; set; }
		public string agenda { get; set; }
	}

	public class MapaAifoType
	{
		public PrevodAifoType[] Items { get; set; }
		public bool nacistData { get; set; }
		public bool nacistDataSpecified { get; set; }
		public int lokalniAifoOd { get; set; }
	}

	public class LokalniBsiType
	{
		public int Value { get; set; }
	}

	public class GlobalniBsiType
	{
		public string Value { get; set; }
	}

	public class PrevodBsiType
	{
		public LokalniBsiType LokalniBsi { get; set; }
		public GlobalniBsiType GlobalniBsi { get; set; }
	}

	public class MapaBsiType
	{
		public PrevodBsiType[] Items { get; set; }
	}

	public abstract class IszrZadostAbstractType
	{
		public ZadostInfoType ZadostInfo { get; set; }
		public AutorizaceType1 AutorizaceInfo { get; set; }
	}

	public abstract class IszrZadostRAifoAbstractType : IszrZadostAbstractType
	{
		public MapaAifoType MapaAifo { get; set; }
	}

	public abstract class IszrOdpovedAbstractType
	{
		public OdpovedInfoType OdpovedInfo { get; set; }
	}

	public abstract class IszrOdpovedAifoStAbstractType : IszrOdpovedAbstractType
	{
		public MapaAifoType MapaAifo { get; set; }
	}

	public abstract class IszrOdpovedAifoStIdAdrAbstractType : IszrOdpovedAifoStAbstractType
	{
	}

	#endregion

	#region Udaje osoby v ROB

	/// <summary>State and change time that the register gives with a value.</summary>
	public abstract class StavUdajeType
	{
		public StavType stav { get; set; }
		public bool stavSpecified { get; set; }
		public DateTime zmenaCas { get; set; }
		public bool zmenaCasSpecified { get; set; }
	}

	public class TextStavType : StavUdajeType
	{
		public string Value { get; set; }
	}

	public class JmenoStavType : TextStavType
	{
	}

	public class DatumStavType : StavUdajeType
	{
		public DateTime Value { get; set; }
	}

	/// <summary>A coded value (sex, marital status, restriction of legal capacity).</summary>
	public class KodStavType : StavUdajeType
	{
		public short Value { get; set; }
	}

	public class LokalniAifoStavType : StavUdajeType
	{
		public int Value { get; set; }
	}

	/// <summary>Residence: the address point code.</summary>
	public class AdresaPobytuType : StavUdajeType
	{
		public int Value { get; set; }
		public bool adresaUradu { get; set; }
		public bool adresaUraduSpecified { get; set; }
	}

	public class DorucovaciAdresaType : StavUdajeType
	{
		public int AdresaCr { get; set; }
		public string AdresaOstatni { get; set; }
	}

	/// <summary>A place in the country: municipality or district code.</summary>
	public class MistoCrType
	{
		public int Value { get; set; }
		public bool obec { get; set; }
		public bool obecSpecified { get; set; }
	}

	/// <summary>A place abroad: its name and state code.</summary>
	public class MistoSvetType
	{
		public string MistoSvet { get; set; }
		public short Stat { get; set; }
	}

	/// <summary>Item is MistoCrType or MistoSvetType.</summary>
	public class MistoNarozeniType : StavUdajeType
	{
		public object Item { get; set; }
	}

	/// <summary>Item is MistoCrType or MistoSvetType.</summary>
	public class MistoUmrtiType : StavUdajeType
	{
		public object Item { get; set; }
	}

	public class DokladType
	{
		public string Druh { get; set; }
		public string Cislo { get; set; }
	}

	public class DokladStavType : DokladType
	{
		public StavType stav { get; set; }
		public bool stavSpecified { get; set; }
		public DateTime zmenaCas { get; set; }
		public bool zmenaCasSpecified { get; set; }
	}

	/// <summary>Citizenship: the state code.</summary>
	public class ObcanstviStavType : StavUdajeType
	{
		public short Value { get; set; }
	}

	/// <summary>Item is the serial number, a long or its bytes.</summary>
	public class CertifikatStavType : StavUdajeType
	{
		public object Item { get; set; }
		public string Vydavatel { get; set; }
		public DateTime PlatnostDo { get; set; }
		public DateTime OdvolanoOd { get; set; }
		public bool OdvolanoOdSpecified { get; set; }
	}

	/// <summary>
	/// The ROB data of one person, shared by the answers that carry a person (the stand-in's own
	/// base, so one filler serves every ROB answer).
	/// </summary>
	public abstract class RobOsobaType
	{
		public LokalniAifoStavType Aifo { get; set; }
		public AdresaPobytuType AdresaPobytu { get; set; }
		public TextStavType DatovaSchranka { get; set; }
		public DatumStavType DatumNarozeni { get; set; }
		public DatumStavType DatumPravniMociUmrti { get; set; }
		public DatumStavType DatumUmrti { get; set; }
		public DokladStavType[] Doklady { get; set; }
		public DorucovaciAdresaType DorucovaciAdresa { get; set; }
		public JmenoStavType Jmeno { get; set; }
		public MistoNarozeniType MistoNarozeni { get; set; }
		public MistoUmrtiType MistoUmrti { get; set; }
		public ObcanstviStavType[] Obcanstvi { get; set; }
		public JmenoStavType Prijmeni { get; set; }
		public JmenoStavType RodnePrijmeni { get; set; }
		public CertifikatStavType[] Certifikaty { get; set; }
		public TextStavType Email { get; set; }
		public TextStavType Telefon { get; set; }
		public KodStavType Pohlavi { get; set; }
		public KodStavType RodinnyStavPartnerstvi { get; set; }
		public KodStavType OmezeniSvepravnosti { get; set; }
	}

	public class RobCtiAifoDataResponseType : RobOsobaType
	{
		public RobAplikacniStatusType RobAplikacniStatus { get; set; }
	}

	public class RobCtiPodleUdajuDataResponseTypeOsoba : RobOsobaType
	{
	}

	public class RobCtiPodleUdajuDataResponseType
	{
		public RobAplikacniStatusType RobAplikacniStatus { get; set; }
		public RobCtiPodleUdajuDataResponseTypeOsoba[] Osoba { get; set; }
	}

	public class RobCtiHromadneAifoDataResponseTypeOsoba : RobOsobaType
	{
	}

	public class RobCtiHromadneAifoDataResponseType
	{
		public RobAplikacniStatusType RobAplikacniStatus { get; set; }
		public RobCtiHromadneAifoDataResponseTypeOsoba[] Osoba { get; set; }
	}

	#endregion

	#region ROB: cteni podle AIFO

	public class RobCtiAifoDataType
	{
		public LokalniAifoType Aifo { get; set; }
	}

	public class RobCtiAifoTypeZadost
	{
		public RobCtiAifoDataType RobCtiAifoData { get; set; }
	}

	public class RobCtiAifoType : IszrZadostRAifoAbstractType
	{
		public RobCtiAifoTypeZadost Zadost { get; set; }
	}

	public class RobCtiAifoResponseTypeRobOdpoved
	{
		public RobCtiAifoDataResponseType RobCtiAifoDataResponse { get; set; }
	}

	public class RobCtiAifoResponseType : IszrOdpovedAifoStIdAdrAbstractType
	{
		public RobCtiAifoResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	public class RobCtiAifo2TypeZadost
	{
		public RobCtiAifoDataType RobCtiAifo2Data { get; set; }
	}

	public class RobCtiAifo2Type : IszrZadostRAifoAbstractType
	{
		public RobCtiAifo2TypeZadost Zadost { get; set; }
	}

	public class RobCtiAifo2ResponseTypeRobOdpoved
	{
		public RobCtiAifoDataResponseType RobCtiAifo2DataResponse { get; set; }
	}

	public class RobCtiAifo2ResponseType : IszrOdpovedAifoStIdAdrAbstractType
	{
		public RobCtiAifo2ResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	#endregion

	#region eIdentita

	public class IszrEidentitaCtiAifoType : IszrZadostAbstractType
	{
		public MapaBsiType MapaBsi { get; set; }
	}

	public class EidentitaCtiAifoDataResponseType
	{
		public NiaAplikacniStatusType AplikacniStatus { get; set; }
	}

	public class IszrEidentitaCtiAifoResponseTypeEidentitaOdpoved
	{
		public EidentitaCtiAifoDataResponseType EidentitaCtiAifoDataResponse { get; set; }
	}

	public class IszrEidentitaCtiAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public IszrEidentitaCtiAifoResponseTypeEidentitaOdpoved EidentitaOdpoved { get; set; }
	}

	#endregion

	#region ROB: vypis vyuziti a reklamace udaju

	/// <summary>One use or provision of the person's data.</summary>
	public class RobVypisVyuzitiPoskytnutiDataResponseTypeVyuzitiPoskytnuti
	{
		public string VyuzitiPoskytnuti { get; set; }
		public string Agenda { get; set; }
		public string Subjekt { get; set; }
		public string Uzivatel { get; set; }
		public string Ovm { get; set; }
		public DateTime CasVyuziti { get; set; }
		public string DuvodUcel { get; set; }
		public string SeznamUdaju { get; set; }
		public string AgendaZadostId { get; set; }
		public string IszrZadostId { get; set; }
	}

	public class RobVypisVyuzitiPoskytnutiDataResponseType
	{
		public RobAplikacniStatusType RobAplikacniStatus { get; set; }
		public RobVypisVyuzitiPoskytnutiDataResponseTypeVyuzitiPoskytnuti[] VyuzitiPoskytnuti { get; set; }
	}

	public class ObcanstviZmenaType
	{
		public short Novy { get; set; }
		public bool NovySpecified { get; set; }
		public short Puvodni { get; set; }
		public bool PuvodniSpecified { get; set; }
	}

	public class ObcanstviZmenaStavType : ObcanstviZmenaType
	{
	}

	public class DokladZmenaType
	{
		public DokladType Novy { get; set; }
		public DokladType Puvodni { get; set; }
	}

	public class DokladZmenaStavType : DokladZmenaType
	{
	}

	/// <summary>Values proposed in a complaint about the person's data.</summary>
	public class RobZmenObyvateleDataType
	{
		public LokalniAifoStavType Aifo { get; set; }
		public TypOsobyType TypOsoby { get; set; }
		public AdresaPobytuType AdresaPobytu { get; set; }
		public TextStavType DatovaSchranka { get; set; }
		public DatumStavType DatumNarozeni { get; set; }
		public DatumStavType DatumUmrti { get; set; }
		public DatumStavType DatumPravniMociUmrti { get; set; }
		public JmenoStavType Jmeno { get; set; }
		public JmenoStavType Prijmeni { get; set; }
		public DorucovaciAdresaType DorucovaciAdresa { get; set; }
		public MistoNarozeniType MistoNarozeni { get; set; }
		public MistoUmrtiType MistoUmrti { get; set; }
		public DokladZmenaStavType[] Doklady { get; set; }
		public ObcanstviZmenaStavType[] Obcanstvi { get; set; }
	}

	public class RobZmenObyvatele2DataType : RobZmenObyvateleDataType
	{
	}

	public class IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty
	{
		public RobZmenObyvateleDataType RobZmenObyvateleData { get; set; }
	}

	#endregion
}
