using System;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Přihlášení a odhlášení osoby k odběru změn AISV (podle id), převod přihlášených z ORG na AISV
	/// a převod seznamu údajů na kódy.
	/// </summary>
	public interface IGAisvPrihlasId
	{
		void MigrujNaAisv();
		AisvPrihlasIdResponseType AisvPrihlasId(GString aifo);
		AisvOdhlasIdResponseType AisvOdhlasId(GString aifo);
		GString PrevedSeznamUdajuStrNaRPP(GString seznamUdaju);
	}
}
