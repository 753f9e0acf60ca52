// Stand-in for the register system's message types (Telvovio.Iszr.Interface) of the queue of
// asynchronous answers, the ROB usage report and the complaint about ROB data: the members that
// the server code uses.
using System;

namespace Telvovio.Iszr.Interface
{
	#region Fronta asynchronnich odpovedi

	public class IszrAsyncOdpovedZFrontyTypeZadostIszrAsyncOdpovedZFrontyData
	{
		public string IszrZadostId { get; set; }
	}

	public class IszrAsyncOdpovedZFrontyTypeZadost
	{
		public IszrAsyncOdpovedZFrontyTypeZadostIszrAsyncOdpovedZFrontyData IszrAsyncOdpovedZFrontyData { get; set; }
	}

	public class IszrAsyncOdpovedZFrontyType : IszrZadostAbstractType
	{
		public IszrAsyncOdpovedZFrontyTypeZadost Zadost { get; set; }
	}

	public class IszrAsyncOdpovedZFrontyResponseType : IszrOdpovedAbstractType
	{
	}

	/// <summary>The queue's answer: its header and the full answers it handed out, parsed.</summary>
	public class IszrAsyncOdpovedZFrontyResponseTypeGINIS
	{
		public IszrAsyncOdpovedZFrontyResponseType IszrResult { get; set; } = new IszrAsyncOdpovedZFrontyResponseType();
		public object[] ObjectResults { get; set; }
	}

	#endregion

	#region ROB: vypis vyuziti

	public class RobVypisVyuzitiPoskytnutiDataType
	{
		public LokalniAifoType Item { get; set; }
		public DateTime CasOd { get; set; }
		public DateTime CasDo { get; set; }
		public bool CasDoSpecified { get; set; }
	}

	public class RobVypisVyuzitiPoskytnutiTypeZadost
	{
		public RobVypisVyuzitiPoskytnutiDataType RobVypisVyuzitiPoskytnutiData { get; set; }
	}

	public class RobVypisVyuzitiPoskytnutiType : IszrZadostRAifoAbstractType
	{
		public RobVypisVyuzitiPoskytnutiTypeZadost Zadost { get; set; }
	}

	public class RobVypisVyuzitiPoskytnutiResponseTypeRobOdpoved
	{
		public RobVypisVyuzitiPoskytnutiDataResponseType RobVypisVyuzitiPoskytnutiDataResponse { get; set; }
	}

	public class RobVypisVyuzitiPoskytnutiResponseType : IszrOdpovedAifoStAbstractType
	{
		public RobVypisVyuzitiPoskytnutiResponseTypeRobOdpoved RobOdpoved { get; set; }
	}

	#endregion

	#region ROB: reklamace udaju

	public enum TypOsobyType
	{
		F
	}

	public class IszrReklamujUdajeRobDataType1
	{
		public string PopisReklamace { get; set; }
		public string Zduvodneni { get; set; }
		public IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty NavrhovaneHodnoty { get; set; }
	}

	public class IszrReklamujUdajeRobTypeZadost
	{
		public IszrReklamujUdajeRobDataType1 IszrReklamujUdajeRobData { get; set; }
	}

	public class IszrReklamujUdajeRobType : IszrZadostRAifoAbstractType
	{
		public IszrReklamujUdajeRobTypeZadost Zadost { get; set; }
	}

	public class IszrReklamujUdajeRobResponseType : IszrOdpovedAbstractType
	{
	}

	#endregion
}
