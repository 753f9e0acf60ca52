// Stand-in for the maker's framework attribute (Telvovio.General.ApplicationServer) that gives a
// transaction method its error codes and the exceptions it passes on unwrapped.
using System;

namespace Telvovio.General.ApplicationServer
{
	/// <summary>Error codes of a transaction method and the exception types it rethrows as they are.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class GDefaultTransactionAttribute : Attribute
	{
		public GDefaultTransactionAttribute(int errCode, int unit)
		{
			ErrCode = errCode;
			Unit = unit;
		}

		public int ErrCode { get; private set; }
		public int Unit { get; private set; }
		public Type[] TransactreThrows { get; set; }
	}
}
