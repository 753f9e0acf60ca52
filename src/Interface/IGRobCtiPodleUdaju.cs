/*
 * Declares ROB searches by personal details in two versions, each with its own parameter type,
 * offered as a response object or a data set.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Vyhledání osob v registru ROB podle údajů.
	/// </summary>
	public interface IGRobCtiPodleUdaju
	{
		RobCtiPodleUdajuResponseType RobCtiPodleUdaju(RobCtiPodleUdajuType parametry, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// Returns rows as a data set, with the register's answer info and application status given
		/// back through out parameters.
		/// </summary>
		GSzrsrobDataSet RobCtiPodleUdajuData(RobCtiPodleUdajuType parametry, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		RobCtiPodleUdaju2ResponseType RobCtiPodleUdaju2(RobCtiPodleUdaju2Type parametry, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrsrobDataSet RobCtiPodleUdaju2Data(RobCtiPodleUdaju2Type parametry, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
