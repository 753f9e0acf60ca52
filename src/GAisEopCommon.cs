/*
 * Converts one person's full identity-card register data into a list of EopDto objects to hand to
 * the client side, one entry per card that has a card number. Each card starts as valid and is
 * switched to invalid when its number, parsed as an integer, is a key in the supplied dictionary
 * of invalid cards, whose entry then travels with it. Card-specific fields come from the card
 * itself. Name, birth data, the given aifo, birth number, legal-capacity dates and address are
 * taken from the person-level data and copied into every entry. The class inherits the IsZR
 * configuration and database helpers of GSzrCommon.
 */
using Telvovio.General;
using Telvovio.Iszr.Interface;
using Telvovio.SzrRob.Interface;
using System.Collections.Generic;

namespace Telvovio.SzrRob.Server {
	/// <summary>
	/// Třída obsahuje kód tzv. sdíleného serveru AISEOP. Jsou zde deklarovány / definovány
	/// metody implementující komunikace s SZR+IS aneb využité metody webových služeb.
	/// </summary>
	public class GAisEopCommon : GSzrCommon, IGAisEopCommon {

		/// <summary>
		/// Metoda vrací pole OP objekt pro předání na klientskou stranu.
		/// </summary>
		/// <param name="kompletniUdaje"></param>
		public static List<EopDto> VratListOP(KompletniUdajeOPType kompletniUdaje, Dictionary<int, neplatnyOpDto> neplatneOP, GString aifo) {
			// The list keeps the order of kompletniUdaje.ObcanskyPrukaz and is empty when no card
			// there has a number.
			List<EopDto> opListArray = new List<EopDto>();

			foreach (KompletniUdajeOPTypeObcanskyPrukaz op in kompletniUdaje.ObcanskyPrukaz) {
				// Null entries and cards without an OPCislo are skipped, so they never reach the
				// client.
				if (op != null && op.OPCislo != null) {

					// OP není v seznamu neplatných, odeslat data o OP jako "normálně"
					platnostOP opPlatnost = platnostOP.OPplatne;

					// Odeslat jako neplatný doklad, pokud je v platnost v seznamu neplatných dokladů
					neplatnyOpDto detailNeplatnyOP = new neplatnyOpDto();

					// The parse result is ignored: a non-numeric card number leaves cisloOP at 0,
					// and 0 is then looked up like any other key.
					int.TryParse(op.OPCislo.Value, out int cisloOP);
					// Keys are compared as integers, so a card number "000123" matches the
					// dictionary key 123.
					if (neplatneOP.ContainsKey(cisloOP)) {
						opPlatnost = platnostOP.OPneplatne;
						detailNeplatnyOP = neplatneOP[cisloOP];
					}

					// Valid cards carry an empty neplatnyOpDto in detailNeplatnyOP, not null.
					EopDto eOP = new EopDto {
						platnostOP = opPlatnost,
						detailNeplatnyOP = detailNeplatnyOP
					};

					if (op.OPCislo != null) { eOP.opCislo = op.OPCislo.Value; }
					if (op.OPSerie != null) { eOP.opSerie = op.OPSerie.Value; }

					// Without an issuing office, all three office fields keep their EopDto
					// defaults.
					if (op.UradVydal != null) { eOP.uradKod = op.UradVydal.Kod; }
					if (op.UradVydal != null) { eOP.uradKodCsu = op.UradVydal.KodCsu; }
					if (op.UradVydal != null) { eOP.uradNazev = op.UradVydal.Nazev; }

					if (op.StavDokladuText != null) { eOP.stavDokladuText = op.StavDokladuText; }

					// Each date is copied only when present; otherwise the EopDto default remains.
					if (op.DatumVydani != null) { eOP.datVydani = op.DatumVydani.Value; }
					if (op.DatumPrevzeti != null) { eOP.datPrevzeti = op.DatumPrevzeti.Value; }
					if (op.DatumUkonceniPlatnosti != null) { eOP.datUkonceniPlatnosti = op.DatumUkonceniPlatnosti.Value; }
					if (op.DatumPlatnosti != null) { eOP.datPlatnosti = op.DatumPlatnosti.Value; }

					// Person-level values are identical for every card, so each list entry repeats
					// them; a missing name or surname becomes an empty string.
					eOP.jmeno = kompletniUdaje.Jmeno != null && kompletniUdaje.Jmeno.Value != null ? kompletniUdaje.Jmeno.Value : "";
					eOP.prijmeni = kompletniUdaje.Prijmeni != null && kompletniUdaje.Prijmeni.Value != null ? kompletniUdaje.Prijmeni.Value : "";

					// A missing birth date becomes GDateTime.Null rather than a default date.
					eOP.datNar = kompletniUdaje.DatumNarozeni != null ? new GDateTime(kompletniUdaje.DatumNarozeni.Value) : GDateTime.Null;
					eOP.aifo = aifo;

					eOP.rc = kompletniUdaje.RodneCislo != null && kompletniUdaje.RodneCislo.Value != null ? kompletniUdaje.RodneCislo.Value : "";

					eOP.omezeniSvpDo = kompletniUdaje.Svepravnost != null && kompletniUdaje.Svepravnost.Omezeni != null && kompletniUdaje.Svepravnost.Omezeni.Datum != null
						? new GDateTime(kompletniUdaje.Svepravnost.Omezeni.Datum)
						: GDateTime.Null;

					eOP.omezeniSvpDo = kompletniUdaje.Svepravnost != null && kompletniUdaje.Svepravnost.UkonceniOmezeni != null && kompletniUdaje.Svepravnost.UkonceniOmezeni.Datum != null
						? new GDateTime(kompletniUdaje.Svepravnost.UkonceniOmezeni.Datum)
						: GDateTime.Null;


					// The address object is created first so the following lines can fill it;
					// uredniAdresa is false when the person has no address.
					eOP.adresa = new adresaDto {
						uredniAdresa = kompletniUdaje.Adresa != null ? kompletniUdaje.Adresa.UredniAdresa : false
					};
					// Without an address or a value, numeric parts become GInt32.Null and text
					// parts an empty GString.
					eOP.adresa.cd = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.CisloDomu != null ? new GInt32(kompletniUdaje.Adresa.CisloDomu) : GInt32.Null;
					eOP.adresa.dcd = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.CisloDomuDruh != null ? new GString(kompletniUdaje.Adresa.CisloDomuDruh) : new GString("");
					eOP.adresa.cor = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.CisloOrientacni != null ? new GInt32(kompletniUdaje.Adresa.CisloOrientacni) : GInt32.Null;
					eOP.adresa.psc = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.PSC != null ? new GInt32(kompletniUdaje.Adresa.PSC) : GInt32.Null;
					eOP.adresa.uliceTxt = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.UliceTxt != null ? new GString(kompletniUdaje.Adresa.UliceTxt) : new GString("");
					eOP.adresa.castObceTxt = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.CObecTxt != null ? new GString(kompletniUdaje.Adresa.CObecTxt) : new GString("");
					eOP.adresa.mCast = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.MCObecTxt != null ? new GString(kompletniUdaje.Adresa.MCObecTxt) : new GString("");
					eOP.adresa.obecTxt = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.ObecTxt != null ? new GString(kompletniUdaje.Adresa.ObecTxt) : new GString("");
					eOP.adresa.okresTxt = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.OkresTxt != null ? new GString(kompletniUdaje.Adresa.OkresTxt) : new GString("");
					eOP.adresa.sprObecTxt = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.SpObecTxt != null ? new GString(kompletniUdaje.Adresa.SpObecTxt) : new GString("");
					eOP.adresa.typPobytuTxt = kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.TypPobytuTxt != null ? new GString(kompletniUdaje.Adresa.TypPobytuTxt) : new GString("");

					// Residence dates are built as GDateTime, with GDateTime.Null when missing,
					// and then cast to GDate for the address DTO.
					eOP.adresa.pobytOd = (GDate)(kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.TypPobytuOd != null ? new GDateTime(kompletniUdaje.Adresa.TypPobytuOd) : GDateTime.Null);
					eOP.adresa.pobytDo = (GDate)(kompletniUdaje.Adresa != null && kompletniUdaje.Adresa.TypPobytuDo != null ? new GDateTime(kompletniUdaje.Adresa.TypPobytuDo) : GDateTime.Null);

					opListArray.Add(eOP);
				}
			}

			return opListArray;
		}

	}
}
