using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Přihlášení a odhlášení osoby k odběru změn v ISZR (ORG, podle AIFO).
	/// </summary>
	public interface IGOrgPrihlasAifo
	{
		OrgPrihlasAifoResponseType OrgPrihlasZmeny(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		OrgOdhlasAifoResponseType OrgOdhlasZmeny(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
