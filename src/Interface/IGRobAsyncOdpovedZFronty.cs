/*
 * Declares three calls keyed by iszrZadostId: the raw queue response, a Data form that fills the
 * four-table GSzrsrobDataSet, and a call that returns a GDateTime. The Szrsasc and Szrlrob tables
 * each have an iszr_zadost_id column.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Vyzvednutí odpovědi na asynchronní požadavek z fronty ISZR a její uložení.
	/// </summary>
	public interface IGRobAsyncOdpovedZFronty
	{
		IszrAsyncOdpovedZFrontyResponseTypeGINIS OdpovedZFronty(GString iszrZadostId, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrsrobDataSet OdpovedZFrontyData(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// Returns a GDateTime instead of a dataset, with the same out reply info and ROB status as
		/// the Data form.
		/// </summary>
		GDateTime OdpovedZFrontyVypisVyuziti(GString iszrZadostId, out OdpovedInfoType odpovedInfo, out RobAplikacniStatusType robAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
