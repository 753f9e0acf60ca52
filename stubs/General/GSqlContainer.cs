// Stand-in for the maker's SQL constants (Telvovio.General.ApplicationServer): the comparison
// operators that conditions name through GSqlContainer.
using System;

namespace Telvovio.General.ApplicationServer
{
	public static class GSqlContainer
	{
		/// <summary>Column equals the value.</summary>
		public const OperatorEnum OperatorSequal = OperatorEnum.Equal;
	}
}
