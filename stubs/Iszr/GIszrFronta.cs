// Stand-in for the register system: its queue of answers to asynchronous requests, kept in the
// process and keyed by the register's request id.
using System.Collections.Generic;

namespace Telvovio.Iszr.Server
{
	/// <summary>Full answers that wait until their request id is asked for.</summary>
	public static class GIszrFronta
	{
		private static readonly Dictionary<string, object> s_odpovedi = new Dictionary<string, object>();

		/// <summary>Queues the full answer to the request with this id.</summary>
		public static void Uloz(string iszrZadostId, object odpoved)
		{
			lock (s_odpovedi)
			{
				s_odpovedi[iszrZadostId] = odpoved;
			}
		}

		/// <summary>Hands out the answer to the request with this id and removes it; null when none waits.</summary>
		public static object Vydej(string iszrZadostId)
		{
			lock (s_odpovedi)
			{
				object odpoved;
				if (iszrZadostId == null || !s_odpovedi.TryGetValue(iszrZadostId, out odpoved))
				{
					return null;
				}
				s_odpovedi.Remove(iszrZadostId);
				return odpoved;
			}
		}
	}
}
