// Stand-in for the maker's application interface (Telvovio.Gin.ApplicationInterface): the marker of
// classes made by the server generator, as the files that import this namespace name it.
using System;

namespace Telvovio.Gin.ApplicationInterface
{
	public static class GeneratedBy
	{
		/// <summary>A server class made by the generator (GeneratedBy.GALServerGenerator482).</summary>
		public interface GALServerGenerator482 : global::Telvovio.General.GeneratedBy.GALServerGenerator482
		{
		}
	}
}
