using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Server
{
	/// <summary>
	/// Textová podoba žádostí a odpovědí ISZR pro protokol transakcí: položky "název: hodnota"
	/// oddělené středníkem, prázdné položky se vynechávají.
	/// </summary>
	public static class GSzrRobUtils
	{
		/// <summary>
		/// Žádost o čtení osoby podle AIFO (lokální AIFO v žádosti).
		/// </summary>
		public static string RobCtiAifoData(RobCtiAifoTypeZadost zadost)
		{
			return Spoj(("Aifo", zadost?.RobCtiAifoData?.Aifo?.Value.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// Hlavička žádosti: kdo, v jaké agendě a proč se ptá.
		/// </summary>
		public static string FormatZadostInfo(ZadostInfoType zadostInfo)
		{
			if (zadostInfo == null)
				return "";
			return Spoj(("Agenda", zadostInfo.Agenda), ("AgendovaRole", zadostInfo.AgendovaRole), ("Ovm", zadostInfo.Ovm),
				("Ais", zadostInfo.Ais.ToString(CultureInfo.InvariantCulture)), ("Uzivatel", zadostInfo.Uzivatel),
				("DuvodUcel", zadostInfo.DuvodUcel), ("AgendaZadostId", zadostInfo.AgendaZadostId));
		}

		/// <summary>
		/// Stav odpovědi: výsledný kód a podrobnosti.
		/// </summary>
		public static string FormatStatusType(StatusType status)
		{
			if (status == null)
				return "";
			string detail = status.VysledekDetail == null ? null
				: string.Join(", ", status.VysledekDetail.Where(d => d != null).Select(d => d.VysledekSubKod + " " + d.VysledekPopis));
			return Spoj(("VysledekKod", status.VysledekKod.ToString()), ("VysledekDetail", detail));
		}

		/// <summary>
		/// Údaje osoby z odpovědi ROB.
		/// </summary>
		public static string FormatRobCtiAifoDataResponseType(RobCtiAifoDataResponseType odpoved)
		{
			if (odpoved == null)
				return "";
			return Spoj(("Jmeno", odpoved.Jmeno?.Value), ("Prijmeni", odpoved.Prijmeni?.Value),
				("DatumNarozeni", odpoved.DatumNarozeni?.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
				("AdresaPobytu", odpoved.AdresaPobytu?.Value.ToString(CultureInfo.InvariantCulture)),
				("RobAplikacniStatus", odpoved.RobAplikacniStatus?.VysledekRobKodType.ToString()));
		}

		/// <summary>
		/// Žádost o vyhledání osoby podle údajů (zadané údaje).
		/// </summary>
		public static string FormatRobCtiPodleUdajuTypeZadost(RobCtiPodleUdajuTypeZadost zadost)
		{
			RobCtiPodleUdajuDataType data = zadost?.RobCtiPodleUdajuData;
			if (data == null)
				return "";
			return Spoj(("Jmeno", data.Jmeno), ("Prijmeni", data.Prijmeni),
				("DatumNarozeni", data.DatumNarozeniSpecified ? data.DatumNarozeni.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null),
				("RodneCislo", data.RodneCislo),
				("AdresaPobytu", data.AdresaPobytuSpecified ? data.AdresaPobytu.ToString(CultureInfo.InvariantCulture) : null));
		}

		/// <summary>
		/// Osoby nalezené podle údajů (jméno a příjmení) a stav odpovědi ROB.
		/// </summary>
		public static string FormatRobCtiPodleUdajuDataResponseType(RobCtiPodleUdajuDataResponseType odpoved)
		{
			if (odpoved == null)
				return "";
			string osoby = odpoved.Osoba == null ? null
				: string.Join(", ", odpoved.Osoba.Where(o => o != null).Select(o => (o.Jmeno?.Value + " " + o.Prijmeni?.Value).Trim()));
			return Spoj(("Osoby", osoby), ("RobAplikacniStatus", odpoved.RobAplikacniStatus?.VysledekRobKodType.ToString()));
		}

		private static string Spoj(params (string Nazev, string Hodnota)[] polozky)
		{
			return string.Join("; ", polozky.Where(p => !string.IsNullOrEmpty(p.Hodnota)).Select(p => p.Nazev + ": " + p.Hodnota));
		}
	}
}
