using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Parametry, které se při asynchronním volání ukládají k žádosti (tabulka szrsasc,
	/// sloupec podle názvu členu).
	/// </summary>
	public enum ParametryAsyncUlozeni
	{
		Agenda,
		CALL_TYPE,
		Ic,
		KgIdUdalosti,
		KodStavuReklamace,
		Location,
		MAINGID,
		NazevTransakce,
		Pageid,
		ReceiveValue,
		SKDdefErrInfoTxt,
		UdalostOstatni,
		_KodAppData_,
		eEventSource,
		pauAppEvnId,
		pauTypDavky,
		stav
	}
}
