using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Sada údajů, podle které se hledá osoba v registru ISEO.
	/// </summary>
	public enum TypHledaniAiseo
	{
		/// <summary>Rodné číslo, jméno a příjmení.</summary>
		eRCPrijmeniJmeno,
		/// <summary>Rodné číslo, jméno a rodné příjmení.</summary>
		eJmenoRodPrijRC,
		/// <summary>Jméno, příjmení a datum narození.</summary>
		eJmenoPrijDatNar,
		/// <summary>Jméno, rodné příjmení a datum narození.</summary>
		eJmenoRodPrijDatNar,
		/// <summary>Rodné číslo, jméno, příjmení a datum narození.</summary>
		eRCPrijmeniJmenoDatNar
	}
}
