/*
 * Declares two versions of the AISC aifo query, each as a raw response and as a Data form that
 * fills GSzrAiscDataSet. The Data forms differ in their status type: AiscAplikacniStatusType
 * against AiscAplikacniStatusType2.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení cizince z registru AISC podle AIFO (jen s licencí).
	/// </summary>
	public interface IGAiscCtiAifo
	{
		AiscCtiAifoResponseType AiscCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrAiscDataSet AiscCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		AiscCtiAifo2ResponseType1 AiscCtiAifo2(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// The out status is named aisAplikacniStatus even though its type is an AISC status.
		/// </summary>
		GSzrAiscDataSet AiscCtiAifo2Data(GString aifo, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType2 aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
