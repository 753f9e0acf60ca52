using System;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Filtry seznamů pro převod odběru změn na AISV (převod filtruje jen podmínkami svého výběru).
	/// </summary>
	public enum GAisvFilter
	{
	}

	/// <summary>
	/// Řádek tabulky szrsakt (aktivita agendy v registru).
	/// </summary>
	public class GSzrsaktDto
	{
		public GInt16 typ_registr { get; set; }
		public GString ovm { get; set; }
		public GInt32 ais { get; set; }
		public GString agenda { get; set; }
		public GInt16 s_trans { get; set; }
		public GInt32 ixs_lpc { get; set; }
	}

	/// <summary>
	/// Osoba z tabulky szrsrob s jejím přihlášením k odběru změn.
	/// </summary>
	public class GSzrsrobDto
	{
		public GString aifo { get; set; }
		public GString agenda { get; set; }
		public GInt16 aktivita { get; set; }
		public GInt16 prihlaseni_zmen { get; set; }
	}
}
