/*
 * Declares versions 1 and 2 of the ISEO aifo query, each returning its raw response. Only version
 * 2 also has a Data form, which fills GSzrAiseoDataSet and returns the reply info and status as
 * out values.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení osoby z registru ISEO podle AIFO.
	/// </summary>
	public interface IGAiseoCtiAifo
	{
		AiseoCtiAifoResponseType AiseoCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		AiseoCtiAifo2ResponseType AiseoCtiAifo2(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrAiseoDataSet AiseoCtiAifo2Data(GString aifo, out OdpovedInfoType odpovedInfo, out AiseoAplikacniStatusType aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
