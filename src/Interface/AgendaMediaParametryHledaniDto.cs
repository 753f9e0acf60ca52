using System;
using Telvovio.General;
using Telvovio.Iszr.Interface;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>Způsob hledání fotografií a podpisů podle osobních údajů (vždy se jménem a příjmením).</summary>
	public enum TypHledaniMedia
	{
		JmPrijRc,
		JmPrijDatNar,
		JmPrijDatNarMN,
		JmPrijDatNarTP,
		JmPrijDoklad
	}

	/// <summary>Osobní údaje, podle kterých se hledají fotografie a podpisy osoby, a období vydání.</summary>
	public class AgendaMediaParametryHledaniDto
	{
		public TypHledaniMedia typHledani { get; set; }
		public GString jmeno { get; set; }
		public GString prijmeni { get; set; }
		public GString rodneCislo { get; set; }
		public GDate datumNarozeni { get; set; }
		/// <summary>Místo narození v ČR (s určenou obcí); má přednost před místem v cizině.</summary>
		public MistoCrType mistoNarozCr { get; set; }
		public MistoSvetType mistoNarozSvet { get; set; }
		/// <summary>Kód adresního místa trvalého pobytu.</summary>
		public GInt32 trvalyPobyt { get; set; }
		/// <summary>Občanský průkaz; cestovní doklad (cd) má přednost.</summary>
		public OpDokladType op { get; set; }
		public CdDokladType cd { get; set; }
		/// <summary>Vydáno od (včetně); prázdné neomezuje.</summary>
		public GDate datumOd { get; set; }
		/// <summary>Vydáno do (včetně); prázdné neomezuje.</summary>
		public GDate datumDo { get; set; }
	}
}
