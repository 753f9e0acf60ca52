// Stand-in for the maker's resource texts (Telvovio.General): the Czech text of a message code with
// its arguments filled in. Only the codes that the server code asks for are in the table.
using System.Collections.Generic;
using System.Globalization;

namespace Telvovio.General
{
	public static class GResources
	{
		private static readonly Dictionary<int, string> s_texty = new Dictionary<int, string>
		{
			{ 25600056, "Agenda {0} není aktivní, odhlášení z odběru změn se neprovedlo." },
			{ 34200088, "Agenda {0} není aktivní, odhlášení z odběru změn AISV se neprovedlo." }
		};

		/// <summary>The text of the code with the arguments in place of {0}, {1}…; a code without text gives its number and the arguments.</summary>
		public static string GetResourceText(int kod, params object[] args)
		{
			if (!s_texty.TryGetValue(kod, out string text))
			{
				return "Text " + kod + (args == null || args.Length == 0 ? "" : ": " + string.Join(", ", args));
			}
			return string.Format(CultureInfo.InvariantCulture, text, args ?? new object[0]);
		}
	}
}
