/*
 * Declares one aifo media query in two shapes: the raw response type, or a MediaDataDto list with
 * the reply info and both an AIS and an AISC status as out values.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení fotografií a podpisů osoby podle AIFO ze zdroje EOP, ECD nebo AISC.
	/// </summary>
	public interface IGAgendaMediaDataCtiAifo
	{
		/// <summary>
		/// datumOd, datumDo and paramAsync default to null, so callers may omit them.
		/// </summary>
		AgendaMediaDataCtiAifoResponseType AgendaMediaDataCtiAifo(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, GDate datumOd = null, GDate datumDo = null, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		List<MediaDataDto> AgendaMediaDataCtiAifoData(GString aifo, AgendaZdrojMediaDataType zdrojDat, string certHash, out OdpovedInfoType odpovedInfo, out AisAplikacniStatusType1 aisAplikacniStatus, out AiscAplikacniStatusType2 aiscAplikacniStatus, GDate datumOd = null, GDate datumDo = null, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
