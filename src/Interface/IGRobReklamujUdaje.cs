/*
 * Declares one call that files a complaint about a person's ROB data, with description, reasoning,
 * proposed values and optional async-storage parameters.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Reklamace údajů osoby v registru ROB.
	/// </summary>
	public interface IGRobReklamujUdaje
	{
		IszrReklamujUdajeRobResponseType ReklamujUdajeRob(GString aifo, GString popisReklamace, GString zduvodneni, IszrReklamujUdajeRobDataTypeNavrhovaneHodnoty navrhovaneHodnoty, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
