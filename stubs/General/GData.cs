// Stand-in for the maker's framework data constants (Telvovio.General.ApplicationServer): the
// comparison operators under the names that the server code gives them.
namespace Telvovio.General.ApplicationServer
{
	/// <summary>Constants of conditions.</summary>
	public static class GData
	{
		/// <summary>The column equals the value.</summary>
		public const OperatorEnum Equal = OperatorEnum.Equal;
	}
}
