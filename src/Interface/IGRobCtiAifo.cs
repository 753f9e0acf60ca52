/*
 * Declares reads of one person from ROB by AIFO in two versions, plus a BSI lookup; every call
 * takes optional async-storage parameters keyed by ParametryAsyncUlozeni.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení osoby z registru ROB podle AIFO a převod BSI na AIFO.
	/// </summary>
	public interface IGRobCtiAifo
	{
		RobCtiAifoResponseType RobCtiAifo(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// The Data forms return a data set and give the register's answer info and application
		/// status back through out parameters.
		/// </summary>
		GSzrsrobDataSet RobCtiAifoData(GString aifo, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		RobCtiAifo2ResponseType RobCtiAifo2(GString aifo, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrsrobDataSet RobCtiAifo2Data(GString aifo, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GString EidentitaCtiAifoData(GString bsi, out OdpovedInfoType odpovedInfo, out NiaAplikacniStatusType niaAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
