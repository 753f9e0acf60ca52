// Stand-in for the maker's framework exceptions and attributes (Telvovio.General,
// Telvovio.General.ApplicationServer, Telvovio.General.GeneratedBy): an error carries its error
// code and its unit code; the message names both.
using System;

namespace Telvovio.General
{
	/// <summary>An error of the application with its error code and unit code.</summary>
	public class GException : Exception
	{
		public GException(int errCode, int unit, Exception innerException, params object[] args)
			: base(Text(errCode, unit, innerException, args), innerException)
		{
			ErrCode = errCode;
			Unit = unit;
			Args = args;
		}

		public GException(int errCode, int unit, params object[] args)
			: this(errCode, unit, null, args)
		{
		}

		/// <summary>The error code.</summary>
		public int ErrCode { get; private set; }

		/// <summary>The code of the unit that raised the error.</summary>
		public int Unit { get; private set; }

		/// <summary>The values that the error text names.</summary>
		public object[] Args { get; private set; }

		private static string Text(int errCode, int unit, Exception innerException, object[] args)
		{
			string text = "Chyba " + errCode + " (" + unit + ")";
			if (args != null && args.Length > 0)
				text += ": " + string.Join(", ", args);
			if (innerException != null)
				text += " - " + innerException.Message;
			return text;
		}
	}

	/// <summary>An error that the caller may recover from; it passes through the layers as it is.</summary>
	public class GNonFatalException : GException
	{
		public GNonFatalException(int errCode, int unit, params object[] args)
			: base(errCode, unit, null, args)
		{
		}
	}

	/// <summary>A required argument is missing.</summary>
	public class GArgumentNullException : GException
	{
		public GArgumentNullException(int errCode, string paramName)
			: base(errCode, errCode, null, paramName)
		{
			ParamName = paramName;
		}

		/// <summary>A missing argument told by its error code and unit code alone.</summary>
		public GArgumentNullException(int errCode, int unit)
			: base(errCode, unit, (Exception)null)
		{
		}

		public string ParamName { get; private set; }
	}
}

namespace Telvovio.General.ApplicationServer
{
	/// <summary>Error codes under which a transaction method wraps an unexpected error.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class GTransactionExceptionAttribute : Attribute
	{
		public GTransactionExceptionAttribute(int errCode, int unit, Type exceptionType)
		{
			ErrCode = errCode;
			Unit = unit;
			ExceptionType = exceptionType;
		}

		public GTransactionExceptionAttribute(int errCode, int unit)
			: this(errCode, unit, typeof(GException))
		{
		}

		public int ErrCode { get; private set; }
		public int Unit { get; private set; }
		public Type ExceptionType { get; private set; }
	}
}

namespace Telvovio.General.GeneratedBy
{
	/// <summary>Marks a class whose transaction wrappers are generated.</summary>
	public interface GALServerGenerator482
	{
	}
}

namespace Telvovio.General.ApplicationInterface
{
	/// <summary>A server class as the host sees it.</summary>
	public interface IGAppLogic
	{
	}
}

namespace Telvovio.General
{
	/// <summary>An object of the application.</summary>
	public interface IGObject
	{
	}
}
