/*
 * Declares version 2 of the ISEO search by personal data in raw and Data forms, each overloaded
 * with and without a TypPorovnaniType3. It also declares a save method that takes the raw
 * response.
 */
using System;
using System.Collections.Generic;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Hledání osoby v registru ISEO podle údajů.
	/// </summary>
	public interface IGAiseoCtiPodleUdaju
	{
		AiseoCtiPodleUdaju2ResponseType1 AiseoCtiPodleUdaju2(TypHledaniAiseo typHledaniAiseo, GString rc, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// This overload adds typPorovnani ahead of the search values; its other parameters are the
		/// same as in the overload above.
		/// </summary>
		AiseoCtiPodleUdaju2ResponseType1 AiseoCtiPodleUdaju2(TypHledaniAiseo typHledaniAiseo, TypPorovnaniType3 typPorovnani, GString rc, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrAiseoDataSet AiseoCtiPodleUdaju2Data(TypHledaniAiseo typHledaniAiseo, GString rc, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, out OdpovedInfoType odpovedInfo, out AiseoAplikacniStatusType aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		GSzrAiseoDataSet AiseoCtiPodleUdaju2Data(TypHledaniAiseo typHledaniAiseo, TypPorovnaniType3 typPorovnani, GString rc, GString jmeno, GString prijmeni, GString rodnePrijmeni, GDate datumNarozeni, out OdpovedInfoType odpovedInfo, out AiseoAplikacniStatusType aisAplikacniStatus, Dictionary<ParametryAsyncUlozeni, GString> paramAsync = null);
		/// <summary>
		/// Takes the AiseoCtiPodleUdaju2ResponseType1 that AiseoCtiPodleUdaju2 returns, so a caller
		/// searches first and then passes that result here; newTransaction defaults to true.
		/// </summary>
		void AiseoUlozOsobuPodleUdaju(AiseoCtiPodleUdaju2ResponseType1 parametry, bool newTransaction = true);
	}
}
