// Stand-in for the maker's generated table of result codes (Telvovio.General.Resources): the named
// codes that the server code uses in its transaction attributes. The real numbers are not known;
// these are unused numbers of the product's own range (the unit is that of the queue's other calls).
namespace Telvovio.General.Resources
{
	public static class GResult
	{
		/// <summary>Setting the original request's identification from szrsasc failed.</summary>
		public const int NastaveniIdentifikaceAscException = 25600051;

		/// <summary>Unit of an unexpected error in a transaction method.</summary>
		public const int GeneralExceptioninGTransaction2 = 25600007;
	}
}
