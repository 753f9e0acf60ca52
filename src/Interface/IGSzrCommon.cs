using System;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Společné nastavení komunikace s ISZR. Volání přes rozhraní běží ve vlastní transakci.
	/// </summary>
	public interface IGSzrCommon
	{
		/// <summary>Stavový text posledního volání ISZR.</summary>
		string ErrInfoTxt { get; }
		GBoolean JePovolenoNacitaniFotekADokladu();
		GInt16 VratPocetDotazuAsync(GString iszrZadostId, bool newTransaction = true);
		GString VratSeznamUdajuISEO(GString agenda, GString role, bool newTransaction = true);
		GString VratSeznamUdajuAisEop(GString agenda, GString role, bool newTransaction = true);
		GString VratSeznamUdajuDleRole(GString agenda, GString role, bool newTransaction = true);
		GString VratSeznamUdajuAISC(GString agenda, GString role, bool newTransaction = true);
		GInt16 VratAktivituAgendy(GString agenda, bool newTransaction = true);
	}
}
