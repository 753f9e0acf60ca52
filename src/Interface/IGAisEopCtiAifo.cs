using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení občanských průkazů osoby z AIS EOP podle AIFO.
	/// </summary>
	public interface IGAisEopCtiAifo
	{
		EopCtiAifoResponseType AisEopCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		List<EopDto> AisEopCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
