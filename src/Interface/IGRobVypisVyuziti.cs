using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Výpis využití a poskytnutí údajů osoby z registru ROB za období.
	/// </summary>
	public interface IGRobVypisVyuziti
	{
		RobVypisVyuzitiPoskytnutiResponseType RobVypisVyuziti(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null, GDateTime casOd = null, GDateTime casDo = null);
	}
}
