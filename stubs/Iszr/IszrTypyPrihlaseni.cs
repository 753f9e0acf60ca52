// Stand-in for the register system's message types of the change subscriptions (ORG by AIFO, AISV
// by id; Telvovio.Iszr.Interface): the members that the server code uses, nothing more.
using System;

namespace Telvovio.Iszr.Interface
{
	#region ORG: prihlaseni a odhlaseni odberu zmen podle AIFO

	/// <summary>The ORG part of the answer (the code reads nothing from it).</summary>
	public class OrgPrihlasAifoMessageOrgOdpovedType
	{
	}

	public class OrgPrihlasAifoResponseType : IszrOdpovedAifoStAbstractType
	{
		public OrgPrihlasAifoMessageOrgOdpovedType OrgOdpoved { get; set; }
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
}
