// Stand-in for the register system: its record of each provision of a person's data, kept in the
// process, from which the usage report is answered.
using System;
using System.Collections.Generic;
using System.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>One provision of a person's data: when, to whom, for what and by which request.</summary>
	public sealed class GIszrPoskytnutiZaznam
	{
		public DateTime Cas { get; set; }
		public string Sluzba { get; set; }
		/// <summary>The person's AIFO, Base64.</summary>
		public string Aifo { get; set; }
		public string Ovm { get; set; }
		public int Ais { get; set; }
		public string Agenda { get; set; }
		public string Uzivatel { get; set; }
		public string DuvodUcel { get; set; }
		public string AgendaZadostId { get; set; }
		public string IszrZadostId { get; set; }
	}

	/// <summary>The provisions served, in the order served.</summary>
	public static class GIszrPoskytnuti
	{
		private static readonly List<GIszrPoskytnutiZaznam> s_zaznamy = new List<GIszrPoskytnutiZaznam>();

		/// <summary>Records that the service gave the data of the person with this AIFO to the request.</summary>
		public static void Zaznamenej(string sluzba, byte[] aifo, ZadostInfoType zadostInfo, OdpovedInfoType odpovedInfo)
		{
			GIszrPoskytnutiZaznam zaznam = new GIszrPoskytnutiZaznam
			{
				Cas = odpovedInfo.CasOdpovedi,
				Sluzba = sluzba,
				Aifo = Convert.ToBase64String(aifo),
				Ovm = zadostInfo.Ovm,
				Ais = zadostInfo.Ais,
				Agenda = zadostInfo.Agenda,
				Uzivatel = zadostInfo.Uzivatel,
				DuvodUcel = zadostInfo.DuvodUcel,
				AgendaZadostId = odpovedInfo.AgendaZadostId,
				IszrZadostId = odpovedInfo.IszrZadostId
			};
			lock (s_zaznamy)
			{
				s_zaznamy.Add(zaznam);
			}
		}

		/// <summary>The provisions of the data of the person with this AIFO (Base64).</summary>
		public static GIszrPoskytnutiZaznam[] Vypis(string aifo)
		{
			lock (s_zaznamy)
			{
				return s_zaznamy.Where(z => z.Aifo == aifo).ToArray();
			}
		}
	}
}
