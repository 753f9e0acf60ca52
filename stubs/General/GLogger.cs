// Stand-in for the maker's logger (Telvovio.General): a logger per class that writes each message,
// formatted with its values, with the time, level and class to the trace listeners.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Telvovio.General
{
	/// <summary>A logger of one class.</summary>
	public interface IGLogger
	{
		void Info(string format, params object[] args);
		void Warn(string format, params object[] args);
	}

	public static class GLogManager
	{
		/// <summary>The logger of the class whose code calls this (in a static field: the class itself).</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IGLogger CurrentClassLogger()
		{
			MethodBase volajici = new StackFrame(1, false).GetMethod();
			return new GLogger(volajici == null || volajici.DeclaringType == null ? "" : volajici.DeclaringType.FullName);
		}
	}

	internal sealed class GLogger : IGLogger
	{
		private readonly string m_trida;

		internal GLogger(string trida)
		{
			m_trida = trida;
		}

		public void Info(string format, params object[] args)
		{
			Zapis("INFO", format, args);
		}

		public void Warn(string format, params object[] args)
		{
			Zapis("WARN", format, args);
		}

		private void Zapis(string uroven, string format, object[] args)
		{
			string zprava = args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
			Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + uroven + " " + m_trida + ": " + zprava);
		}
	}
}
