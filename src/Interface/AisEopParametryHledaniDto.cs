using System;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>Způsob hledání občanských průkazů podle osobních údajů (vždy se jménem a příjmením).</summary>
	public enum TypHledaniOP
	{
		HledatPodleRCJmenInt,
		HledatPodleJmenDatInt,
		HledatPodleJmenDatNarMNInt,
		HledatPodleJmenDatNarTPInt,
		HledatPodleJmenOPInt
	}

	/// <summary>Osobní údaje, podle kterých se hledají občanské průkazy osoby.</summary>
	public class AisEopParametryHledaniDto
	{
		public TypHledaniOP typHledaniOP { get; set; }
		public GString jmeno { get; set; }
		public GString prijmeni { get; set; }
		public GString rodneCislo { get; set; }
		public GDate datumNarozeni { get; set; }
		/// <summary>Místo narození v ČR; má přednost před místem v cizině.</summary>
		public MistoCrType mistoNarozCr { get; set; }
		public MistoSvetType mistoNarozSvet { get; set; }
		/// <summary>Kód adresního místa trvalého pobytu.</summary>
		public GInt32 trvalyPobyt { get; set; }
		public GString OPCislo { get; set; }
		public GString OpSerie { get; set; }
	}
}
