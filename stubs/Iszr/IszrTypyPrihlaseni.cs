// Stand-in for the register system's message types of the change subscriptions (ORG by AIFO, AISV
// by id; Telvovio.Iszr.Interface): the members that the server code uses, nothing more.
using System;

namespace Telvovio.Iszr.Interface
{
	#region ORG: prihlaseni a odhlaseni odberu zmen podle AIFO

	public class OrgPrihlasAifoType : IszrZadostRAifoAbstractType
	{
	}

	/// <summary>The ORG part of the answer (the code reads nothing from it).</summary>
	public class OrgPrihlasAifoMessageOrgOdpovedType
	{
	}

	public class OrgPrihlasAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public OrgPrihlasAifoMessageOrgOdpovedType OrgOdpoved { get; set; }
	}

	public class OrgOdhlasAifoType : IszrZadostRAifoAbstractType
	{
	}

	/// <summary>The ORG part of the answer (the code reads nothing from it).</summary>
	public class OrgOdhlasAifoMessageOrgOdpovedType
	{
	}

	public class OrgOdhlasAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public OrgOdhlasAifoMessageOrgOdpovedType OrgOdpoved { get; set; }
	}

	#endregion

	#region AISV: prihlaseni a odhlaseni odberu zmen podle id

	/// <summary>The id that the subscription is kept under; Item is the LokalniAifoType of the request's map.</summary>
	public class PaisIdType
	{
		public object Item { get; set; }
	}

	public class AisvPrihlasIdDataType
	{
		public PaisIdType[] PaisId { get; set; }
	}

	public class AisvPrihlasIdTypeZadost
	{
		public AisvPrihlasIdDataType AisvPrihlasIdData { get; set; }
	}

	public class AisvPrihlasIdType : IszrZadostRAifoAbstractType
	{
		public AisvPrihlasIdTypeZadost Zadost { get; set; }
	}

	public class AisvPrihlasIdResponseType : IszrOdpovedAifoStAbstractType
	{
	}

	public class AisvOdhlasIdDataType
	{
		public PaisIdType[] PaisId { get; set; }
	}

	public class AisvOdhlasIdTypeZadost
	{
		public AisvOdhlasIdDataType AisvOdhlasIdData { get; set; }
	}

	public class AisvOdhlasIdType : IszrZadostRAifoAbstractType
	{
		public AisvOdhlasIdTypeZadost Zadost { get; set; }
	}

	public class AisvOdhlasIdResponseType : IszrOdpovedAifoStAbstractType
	{
	}

	#endregion
}
