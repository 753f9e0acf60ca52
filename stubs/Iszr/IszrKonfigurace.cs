// Stand-in for the register system's client configuration (Telvovio.Iszr.Interface): the settings
// that the host hands to each server class and that the register clients read.
using System;

namespace Telvovio.Iszr.Interface
{
	/// <summary>Settings of the calls to the register system, given by the host.</summary>
	public class ISZRConfiguration
	{
		/// <summary>True: the register answers at once; false: it queues the answer.</summary>
		public bool WS_SyncMode { get; set; } = true;

		/// <summary>Who asks, for which agenda and why: the header of every request.</summary>
		public ZadostInfoIszrType ISZR_ZadostInfoIszr { get; set; } = new ZadostInfoIszrType();

		/// <summary>Path of the register data file (XML) that the stand-in answers from.</summary>
		public string RegistrDataSoubor { get; set; }
	}

	/// <summary>Logging settings of the register calls.</summary>
	public class ISZRCallLogInformation
	{
	}

	/// <summary>A server class that takes the register settings from its host.</summary>
	public interface IGISZRConfigurable
	{
		void SetConfig(ISZRConfiguration iszrConfig);
		ISZRConfiguration GetConfig();
		void SetCallLogConfig(ISZRCallLogInformation callLogInformation);
		ISZRCallLogInformation GetCallLogConfig();
	}
}
