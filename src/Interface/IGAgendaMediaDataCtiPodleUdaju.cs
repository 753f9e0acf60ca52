/*
 * Declares a media search by personal data in three shapes: a raw response; a MediaDataDto list
 * with out reply info and AIS status; and an Iszr variant that takes no paramAsync.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení fotografií a podpisů osoby podle osobních údajů ze zdroje EOP nebo ECD.
	/// </summary>
	public interface IGAgendaMediaDataCtiPodleUdaju
	{
		AgendaMediaDataCtiPodleUdajuResponseType AgendaMediaDataCtiPodleUdaju(AgendaZdrojMediaDataType1 zdrojDat, AgendaMediaParametryHledaniDto hledaniDto, string certHash, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// Unlike the aifo query, this returns only an AIS status, and its out values come before
		/// hledaniDto in the parameter list.
		/// </summary>
		List<MediaDataDto> AgendaMediaDataCtiPodleUdajuData(AgendaZdrojMediaDataType1 zdrojDat, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, AgendaMediaParametryHledaniDto hledaniDto, string certHash, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		AgendaMediaDataCtiPodleUdajuResponseType AgendaMediaDataCtiPodleUdajuIszr(AgendaZdrojMediaDataType1 zdrojDat, AgendaMediaParametryHledaniDto hledaniDto, string certHash);
	}
}
