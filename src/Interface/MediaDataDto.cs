using System;
using Telvovio.General;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>Druh média.</summary>
	public enum MediaType
	{
		FOTOGRAFIE,
		PODPIS
	}

	/// <summary>Jedna dešifrovaná fotografie nebo jeden podpis osoby pro klienta.</summary>
	public class MediaDataDto
	{
		public MediaType typMedia { get; set; }
		public GDateTime datumVydani { get; set; }
		/// <summary>Fotografie (u podpisu prázdné).</summary>
		public byte[] foto { get; set; }
		/// <summary>Podpis (u fotografie prázdné).</summary>
		public byte[] podpis { get; set; }
		/// <summary>AIFO osoby (Base64), je-li v odpovědi.</summary>
		public GString aifo { get; set; }
	}
}
