/*
 * Declares two versions of the AISC search, each raw and as a Data form into GSzrAiscDataSet. All
 * four methods take the same five search values: rodneCislo, jmeno, prijmeni, rodnePrijmeni and
 * datumNarozeni.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Vyhledání cizinců v registru AISC podle osobních údajů.
	/// </summary>
	public interface IGAiscCtiPodleUdaju
	{
		AiscCtiPodleUdajuResponseType AiscCtiPodleUdaju(GString rodneCislo, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// The Data forms place the out reply info and status between the search values and the
		/// optional paramAsync. Version 1 returns AiscAplikacniStatusType and version 2 returns
		/// AiscAplikacniStatusType2.
		/// </summary>
		GSzrAiscDataSet AiscCtiPodleUdajuData(GString rodneCislo, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType aiscAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		AiscCtiPodleUdaju2ResponseType AiscCtiPodleUdaju2(GString rodneCislo, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrAiscDataSet AiscCtiPodleUdaju2Data(GString rodneCislo, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, out OdpovedInfoType odpovedInfo, out AiscAplikacniStatusType2 aiscAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
	}
}
