using System;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Čtení údajů osob registru ISEO uložených v databázi.
	/// </summary>
	public interface IGAiseoBase
	{
		GSzrAiseoDataSet AiseoData(GString aifo);
		GSzrAiseoSezDataSet AiseoVazbyAifo(GString aifo);
		GSzrAiseoDetAdeDataSet AiseoDetailAdresyData(GString aifo, GInt16 typAde, GInt16 porCislo);
	}
}
