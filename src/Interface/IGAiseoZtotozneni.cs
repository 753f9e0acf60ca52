using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Ztotožnění osoby v registru ISEO podle rodného čísla, jména, příjmení a data narození.
	/// </summary>
	public interface IGAiseoZtotozneni
	{
		AiseoZtotozneniResponseType AiseoZtotozneni(GString rc, GString jmeno, GString prijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
