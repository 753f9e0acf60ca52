using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Hromadné čtení osob z registru ROB podle seznamu AIFO.
	/// </summary>
	public interface IGRobCtiHromadneAifo
	{
		RobCtiHromadneAifoResponseType RobCtiHromadneAifo(List<GString> aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		RobCtiHromadneAifo2ResponseType RobCtiHromadneAifo2(List<GString> aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
