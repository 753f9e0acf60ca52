/*
 * Declares the database-side ROB contract: reads mostly keyed by AIFO that return typed data sets,
 * journal lookups by AIFO or request id, listing and restating async requests, and a stored date
 * per register type, office, AIS and agenda.
 */
using System;
using System.Data;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení a nastavení údajů registru ROB uložených v databázi.
	/// </summary>
	public interface IGRobBase
	{
		GSzrsdokDataSet RobDokladyData(GString aifo);
		GSzrsoboDataSet RobObcanstviData(GString aifo);
		GSzrsrobDataSet RobCtiAifoDataDb(GString aifo);
		GString VratSeznamUdajuDleRole(GString agenda, GString role);
		GSzrlrobDataSet ZurnalDotazuRobAifo(GString aifo, bool jenAkt);
		GSzrlrobDataSet ZurnalDotazuRobIszrZadostId(GString iszrZadostId);
		GDateTime VratRobCasZmeny(GString aifo);
		GSzrsascDataSet SeznamAsyncPozadavku(GFilter<FiltrAsyncPozadavku>[] filters);
		GBoolean StavRobPrihlaseniZmen(GString aifo);
		GInt16 StavAdresaUradu(GString aifo);
		/// <summary>
		/// Marked obsolete in favour of ZmenStavAsyncZadostId, which also takes the async state to
		/// set.
		/// </summary>
		[Obsolete("Použij ZmenStavAsyncZadostId")]
		void SmazUzivatelemZadostId(GString iszrZadostId);
		void ZmenStavAsyncZadostId(GString iszrZadostId, GInt16 stavAsync);
		GBoolean AifoJeCizinec(GString aifo);
		GSzrsrobDataSet SeznamRobPrihlaseni(GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni);
		DataTable SeznamTestovaciDat();
		void AktualizujRobDleAifo(GString aifo, OdpovedInfoType odpovedInfo);
		/// <summary>
		/// Reads the date that NastavSzrsakt below writes; both take the same four keys in the same
		/// order.
		/// </summary>
		GDateTime VratSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda);
		void NastavSzrsakt(GInt16 typRegistr, GString ovm, GInt32 ais, GString agenda, GDateTime datumOvereni);
	}
}
