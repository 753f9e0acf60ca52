// Stand-in for the maker's framework attribute (Telvovio.General.GeneratedBy) that registers a server
// class with the application server (its code, framework version, recovery mode and project).
using System;

namespace Telvovio.General.GeneratedBy
{
	public enum GFrameworkVersion
	{
		V132
	}

	public enum GRecoveryMode
	{
		None
	}

	/// <summary>Registration data of a server class; the stand-in's host creates classes without it.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class GenServerAttribute : Attribute
	{
		public GenServerAttribute(string kod, bool priznak1, GFrameworkVersion verze, GRecoveryMode obnova, bool priznak2, string projekt)
		{
		}
	}
}
