using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Pole, podle kterých lze filtrovat asynchronní požadavky (tabulka szrsasc).
	/// </summary>
	public enum FiltrAsyncPozadavku
	{
		Aifo,
		IszrZadostId
	}
}
