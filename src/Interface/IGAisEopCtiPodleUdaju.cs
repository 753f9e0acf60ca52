using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení občanských průkazů osoby z AIS EOP podle osobních údajů.
	/// </summary>
	public interface IGAisEopCtiPodleUdaju
	{
		EopCtiPodleUdajuResponseType AisEopCtiPodleUdaju(AisEopParametryHledaniDto hledaniDto, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		List<EopDto> AisEopCtiPodleUdajuData(AisEopParametryHledaniDto hledaniDto, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
