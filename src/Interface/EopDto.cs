using System;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>Platnost občanského průkazu.</summary>
	public enum platnostOP
	{
		OPplatne,
		OPneplatne
	}

	/// <summary>
	/// Jeden občanský průkaz osoby pro klienta: údaje průkazu, osoby a její adresy, platnost.
	/// </summary>
	public class EopDto
	{
		public platnostOP platnostOP { get; set; }
		/// <summary>Důvod a datum neplatnosti; u platného průkazu prázdný.</summary>
		public neplatnyOpDto detailNeplatnyOP { get; set; }
		public GString opCislo { get; set; }
		public GString opSerie { get; set; }
		public GString uradKod { get; set; }
		public GString uradKodCsu { get; set; }
		public GString uradNazev { get; set; }
		public GString stavDokladuText { get; set; }
		public GDateTime datVydani { get; set; }
		public GDateTime datPrevzeti { get; set; }
		public GDateTime datUkonceniPlatnosti { get; set; }
		public GDateTime datPlatnosti { get; set; }
		public GString jmeno { get; set; }
		public GString prijmeni { get; set; }
		public GDateTime datNar { get; set; }
		public GString aifo { get; set; }
		public GString rc { get; set; }
		public GDateTime omezeniSvpDo { get; set; }
		public adresaDto adresa { get; set; }
	}

	/// <summary>Adresa pobytu osoby, jak ji vede AIS EOP.</summary>
	public class adresaDto
	{
		public bool uredniAdresa { get; set; }
		public GInt32 cd { get; set; }
		public GString dcd { get; set; }
		public GInt32 cor { get; set; }
		public GInt32 psc { get; set; }
		public GString uliceTxt { get; set; }
		public GString castObceTxt { get; set; }
		public GString mCast { get; set; }
		public GString obecTxt { get; set; }
		public GString okresTxt { get; set; }
		public GString sprObecTxt { get; set; }
		public GString typPobytuTxt { get; set; }
		public GDate pobytOd { get; set; }
		public GDate pobytDo { get; set; }
	}

	/// <summary>Neplatný občanský průkaz: číslo, stav dokladu, důvod a datum neplatnosti.</summary>
	public class neplatnyOpDto
	{
		public GString OPCislo { get; set; }
		public GString OPSerie { get; set; }
		public GString StavDokladuKod { get; set; }
		public GString StavDokladuText { get; set; }
		public GString duvodNeplatnosti { get; set; }
		public GDateTime datumNeplatnosti { get; set; }
	}
}
