// Stand-in for the maker's text helpers (Telvovio.General): the test for a missing text that the
// server code calls on plain strings.
namespace Telvovio.General
{
	public static class GStringExtensions
	{
		/// <summary>True when the text is null or empty.</summary>
		public static bool IsNullOrEmpty(this string value)
		{
			return string.IsNullOrEmpty(value);
		}
	}
}
