using System;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení údajů cizinců z AISC uložených v databázi.
	/// </summary>
	public interface IGAiscBase
	{
		GSzrAiscDataSet AiscData(GString aifo);
		GSzrAiscDataSet.SzrladcDataTable AiscAdresyData(GString aifo, bool newTransaction = true);
		GSzrAiscDataSet.SzrloczDataTable AiscObcanstviData(GString aifo, bool newTransaction = true);
		GSzrAiscDataSet.SzrszakDataTable AiscZastupciData(GString aifo, bool newTransaction = true);
	}
}
