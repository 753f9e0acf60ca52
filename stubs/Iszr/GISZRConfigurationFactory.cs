// Stand-in for the register system's configuration factory (Telvovio.Iszr.Interface): makes the
// installation's register settings, which the host gives once at start.
using System;

namespace Telvovio.Iszr.Interface
{
	/// <summary>Makes register settings from the installation's settings.</summary>
	public class GISZRConfigurationFactory
	{
		/// <summary>The installation's register settings, as the host gives them.</summary>
		public static ISZRConfiguration Instalace { get; set; }

		/// <summary>A new copy of the installation's settings, which the caller may change.</summary>
		public ISZRConfiguration CreateISZRGINISConfiguration()
		{
			ISZRConfiguration instalace = Instalace;
			if (instalace == null)
			{
				throw new InvalidOperationException("The host gave no installation register settings (GISZRConfigurationFactory.Instalace).");
			}
			ZadostInfoIszrType z = instalace.ISZR_ZadostInfoIszr ?? new ZadostInfoIszrType();
			return new ISZRConfiguration
			{
				WS_SyncMode = instalace.WS_SyncMode,
				RegistrDataSoubor = instalace.RegistrDataSoubor,
				ISZR_ZadostInfoIszr = new ZadostInfoIszrType
				{
					Agenda = z.Agenda,
					AgendovaRole = z.AgendovaRole,
					Ovm = z.Ovm,
					Ais = z.Ais,
					Uzivatel = z.Uzivatel,
					DuvodUcel = z.DuvodUcel
				}
			};
		}
	}
}
