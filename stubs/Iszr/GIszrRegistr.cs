// Stand-in for the register system: reads the register data file (XML) that the stand-in's clients
// answer from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>
	/// The register data file. Its form:
	/// <code>
	/// &lt;registr&gt;
	///   &lt;osoba aifo="Base64"&gt; one child element per value (jmeno, prijmeni, datumNarozeni,
	///     adresaPobytu kod=…, doklad druh=… cislo=…, obcanstvi stat=…, certifikat …) &lt;/osoba&gt;
	///   &lt;eidentita bsi="…" agenda="…" aifo="Base64"/&gt;
	/// &lt;/registr&gt;
	/// </code>
	/// Any value element (and osoba itself, for its AIFO) may carry stav (a StavType name, spravny
	/// when absent) and zmenaCas (xs:dateTime). The file is read afresh for each call.
	/// </summary>
	public sealed class GIszrRegistr
	{
		private readonly XElement m_koren;

		private GIszrRegistr(XElement koren)
		{
			m_koren = koren;
		}

		/// <summary>Reads the file that the configuration names.</summary>
		public static GIszrRegistr Nacti(string soubor)
		{
			if (string.IsNullOrEmpty(soubor))
			{
				throw new InvalidOperationException("No register data file is set (ISZRConfiguration.RegistrDataSoubor).");
			}
			XElement koren = XDocument.Load(soubor).Root;
			if (koren == null || koren.Name.LocalName != "registr")
			{
				throw new InvalidDataException("The register data file " + soubor + " has no <registr> root.");
			}
			return new GIszrRegistr(koren);
		}

		/// <summary>Every person of the register.</summary>
		public IEnumerable<XElement> Osoby
		{
			get { return m_koren.Elements("osoba"); }
		}

		/// <summary>The person whose AIFO is these bytes, or null.</summary>
		public XElement OsobaPodleAifo(byte[] aifo)
		{
			if (aifo == null)
			{
				return null;
			}
			return Osoby.FirstOrDefault(o => Aifo(o).AsSpan().SequenceEqual(aifo));
		}

		/// <summary>The AIFO that an eIdentity BSI has in an agenda, or null.</summary>
		public byte[] AifoEidentity(string bsi, string agenda)
		{
			XElement eidentita = m_koren.Elements("eidentita")
				.FirstOrDefault(e => (string)e.Attribute("bsi") == bsi && (string)e.Attribute("agenda") == agenda);
			return eidentita == null ? null : Aifo(eidentita);
		}

		/// <summary>The AIFO bytes of an osoba or eidentita element.</summary>
		public static byte[] Aifo(XElement prvek)
		{
			return Convert.FromBase64String(((string)prvek.Attribute("aifo") ?? "").Trim());
		}

		/// <summary>An attribute of the element, or its text when no attribute is named; null when absent.</summary>
		public static string Text(XElement prvek, string atribut = null)
		{
			if (prvek == null)
			{
				return null;
			}
			if (atribut == null)
			{
				return prvek.Value.Trim();
			}
			XAttribute a = prvek.Attribute(atribut);
			return a == null ? null : a.Value.Trim();
		}

		/// <summary>
		/// Whether a register value matches a searched one: a value not searched matches; case and
		/// surrounding spaces do not count.
		/// </summary>
		public static bool Shoduje(string hledane, string udaj)
		{
			return string.IsNullOrWhiteSpace(hledane) || string.Equals(hledane.Trim(), (udaj ?? "").Trim(), StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>A date or date and time (xs:date, xs:dateTime), as Text reads it.</summary>
		public static DateTime? Datum(XElement prvek, string atribut = null)
		{
			string text = Text(prvek, atribut);
			return string.IsNullOrEmpty(text) ? (DateTime?)null : XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
		}

		/// <summary>A whole number, as Text reads it.</summary>
		public static long? Cislo(XElement prvek, string atribut = null)
		{
			string text = Text(prvek, atribut);
			return string.IsNullOrEmpty(text) ? (long?)null : XmlConvert.ToInt64(text);
		}

		/// <summary>A yes/no value (true, false, 1, 0), as Text reads it.</summary>
		public static bool? Ano(XElement prvek, string atribut = null)
		{
			string text = Text(prvek, atribut);
			return string.IsNullOrEmpty(text) ? (bool?)null : XmlConvert.ToBoolean(text);
		}

		/// <summary>The state of the value: its stav attribute, spravny when absent.</summary>
		public static StavType Stav(XElement prvek)
		{
			string text = Text(prvek, "stav");
			return string.IsNullOrEmpty(text) ? StavType.spravny : (StavType)Enum.Parse(typeof(StavType), text);
		}

		/// <summary>The change time of the value: its zmenaCas attribute, null when absent.</summary>
		public static DateTime? ZmenaCas(XElement prvek)
		{
			return Datum(prvek, "zmenaCas");
		}
	}
}
