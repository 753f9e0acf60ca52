// Stand-in for the register system's message types (Telvovio.Iszr.Interface) of the ROB search by
// personal data and the ROB bulk read: the members that the server code uses, and the search values.
using System;

namespace Telvovio.Iszr.Interface
{
	#region ROB: cteni podle udaju

	/// <summary>The personal data to search by; a value left empty (or not Specified) is not searched by.</summary>
	public class RobCtiPodleUdajuDataType
	{
		public string Jmeno { get; set; }
		public string Prijmeni { get; set; }
		public DateTime DatumNarozeni { get; set; }
		public bool DatumNarozeniSpecified { get; set; }
		public string RodneCislo { get; set; }
		/// <summary>Residence: the address point code.</summary>
		public int AdresaPobytu { get; set; }
		public bool AdresaPobytuSpecified { get; set; }
	}

	public class RobCtiPodleUdajuTypeZadost
	{
		public RobCtiPodleUdajuDataType RobCtiPodleUdajuData { get; set; }
	}

	public class RobCtiPodleUdajuType : IszrZadostAbstractType
	{
		public RobCtiPodleUdajuTypeZadost Zadost { get; set; }
	}

	public class RobCtiPodleUdajuResponseTypeRobOdpoved
	{
		public RobCtiPodleUdajuDataResponseType RobCtiPodleUdajuDataResponse { get; set; }
	}

	public class RobCtiPodleUdajuResponseType : IszrOdpovedAifoStIdAdrAbstractType
	{
		public RobCtiPodleUdajuResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	public class RobCtiPodleUdaju2TypeZadost
	{
		public RobCtiPodleUdajuDataType RobCtiPodleUdaju2Data { get; set; }
	}

	public class RobCtiPodleUdaju2Type : IszrZadostAbstractType
	{
		public RobCtiPodleUdaju2TypeZadost Zadost { get; set; }
	}

	public class RobCtiPodleUdaju2ResponseTypeRobOdpoved
	{
		public RobCtiPodleUdajuDataResponseType RobCtiPodleUdaju2DataResponse { get; set; }
	}

	public class RobCtiPodleUdaju2ResponseType : IszrOdpovedAifoStIdAdrAbstractType
	{
		public RobCtiPodleUdaju2ResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	#endregion

	#region ROB: hromadne cteni podle AIFO

	/// <summary>The bulk read asks for the AIFOs of the request's map only.</summary>
	public class RobCtiHromadneAifoDataType
	{
	}

	public class RobCtiHromadneAifoTypeZadost
	{
		public RobCtiHromadneAifoDataType RobCtiHromadneAifoData { get; set; }
	}

	public class RobCtiHromadneAifoType : IszrZadostRAifoAbstractType
	{
		public RobCtiHromadneAifoTypeZadost Zadost { get; set; }
	}

	public class RobCtiHromadneAifoResponseTypeRobOdpoved
	{
		public RobCtiHromadneAifoDataResponseType RobCtiHromadneAifoDataResponse { get; set; }
	}

	public class RobCtiHromadneAifoResponseType : IszrOdpovedAifoStIdAdrAbstractType
	{
		public RobCtiHromadneAifoResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	public class RobCtiHromadneAifo2TypeZadost
	{
		public RobCtiHromadneAifoDataType RobCtiHromadneAifo2Data { get; set; }
	}

	public class RobCtiHromadneAifo2Type : IszrZadostRAifoAbstractType
	{
		public RobCtiHromadneAifo2TypeZadost Zadost { get; set; }
	}

	public class RobCtiHromadneAifo2ResponseTypeRobOdpoved
	{
		public RobCtiHromadneAifoDataResponseType RobCtiHromadneAifo2DataResponse { get; set; }
	}

	public class RobCtiHromadneAifo2ResponseType : IszrOdpovedAifoStIdAdrAbstractType
	{
		public RobCtiHromadneAifo2ResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	#endregion
}
