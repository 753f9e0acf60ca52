// Stand-in for the register system: its ROB clients, which read the person whose AIFO the request
// maps from the register data file.
using System;
using System.Linq;
using System.Xml.Linq;
using Telvovio.Iszr.Interface;

namespace Telvovio.Iszr.Server
{
	/// <summary>Reads a person by AIFO.</summary>
	public class GIszrRobCtiAifo : GIszrWsAppLogic
	{
		public RobCtiAifoResponseType IszrRobCtiAifo(RobCtiAifoType parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobCtiAifoResponseType odpoved = new RobCtiAifoResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			byte[] aifo = GlobalniAifo(parametry.MapaAifo, parametry.Zadost?.RobCtiAifoData?.Aifo);
			odpoved.RobOdpoved = new RobCtiAifoResponseTypeRobOdpoved
			{
				RobCtiAifoDataResponse = GIszrRobData.CtiAifo(Registr(), aifo, parametry.Zadost?.RobCtiAifoData?.Aifo, "RobCtiAifo", zadostInfo, odpoved.OdpovedInfo)
			};
			return Odpovez(odpoved);
		}
	}

	/// <summary>Reads a person by AIFO through the second service.</summary>
	public class GIszrRobCtiAifo2 : GIszrWsAppLogic
	{
		public RobCtiAifo2ResponseType IszrRobCtiAifo2(RobCtiAifo2Type parametry)
		{
			ZadostInfoType zadostInfo = PripravZadostInfo(parametry);
			RobCtiAifo2ResponseType odpoved = new RobCtiAifo2ResponseType
			{
				OdpovedInfo = NovaOdpovedInfo(zadostInfo),
				MapaAifo = parametry.MapaAifo
			};
			byte[] aifo = GlobalniAifo(parametry.MapaAifo, parametry.Zadost?.RobCtiAifo2Data?.Aifo);
			odpoved.RobOdpoved = new RobCtiAifo2ResponseTypeRobOdpoved
			{
				RobCtiAifo2DataResponse = GIszrRobData.CtiAifo(Registr(), aifo, parametry.Zadost?.RobCtiAifo2Data?.Aifo, "RobCtiAifo2", zadostInfo, odpoved.OdpovedInfo)
			};
			return Odpovez(odpoved);
		}
	}

	/// <summary>The ROB answers built from the register data.</summary>
	internal static class GIszrRobData
	{
		/// <summary>
		/// The ROB answer for one AIFO: the person with status OK, or status Item1 with a detail
		/// when the register holds no such person. A person given out is recorded (GIszrPoskytnuti).
		/// </summary>
		internal static RobCtiAifoDataResponseType CtiAifo(GIszrRegistr registr, byte[] aifo, LokalniAifoType lokalni, string sluzba, ZadostInfoType zadostInfo, OdpovedInfoType odpovedInfo)
		{
			RobCtiAifoDataResponseType data = new RobCtiAifoDataResponseType();
			odpovedInfo.RegOdpovedId = Guid.NewGuid().ToString();
			XElement osoba = registr.OsobaPodleAifo(aifo);
			if (osoba == null)
			{
				data.RobAplikacniStatus = Nenalezeno(aifo == null
					? "Žádost nemapuje AIFO pro lokální AIFO " + (lokalni == null ? "" : lokalni.Value.ToString()) + "."
					: "Osoba s AIFO " + Convert.ToBase64String(aifo) + " není v registru obyvatel.");
				return data;
			}
			NaplnOsobu(osoba, data, lokalni == null ? 0 : lokalni.Value);
			data.RobAplikacniStatus = new RobAplikacniStatusType { VysledekRobKodType = VysledekKodType.OK };
			GIszrPoskytnuti.Zaznamenej(sluzba, aifo, zadostInfo, odpovedInfo);
			return data;
		}

		/// <summary>The ROB status for a person that the register does not hold.</summary>
		internal static RobAplikacniStatusType Nenalezeno(string popis)
		{
			return new RobAplikacniStatusType
			{
				VysledekRobKodType = VysledekKodType.Item1,
				VysledekDetail = new[] { new VysledekDetailRobType { VysledekSubKod = VysledekSubKodRobType.Item1, VysledekPopis = popis } }
			};
		}

		/// <summary>Fills the ROB data of a person from its osoba element; absent values stay null.</summary>
		internal static void NaplnOsobu(XElement osoba, RobOsobaType cil, int lokalniAifo)
		{
			cil.Aifo = Stav(new LokalniAifoStavType { Value = lokalniAifo }, osoba);
			cil.Jmeno = Text<JmenoStavType>(osoba, "jmeno");
			cil.Prijmeni = Text<JmenoStavType>(osoba, "prijmeni");
			cil.RodnePrijmeni = Text<JmenoStavType>(osoba, "rodnePrijmeni");
			cil.DatumNarozeni = Datum(osoba, "datumNarozeni");
			cil.DatumUmrti = Datum(osoba, "datumUmrti");
			cil.DatumPravniMociUmrti = Datum(osoba, "datumPravniMociUmrti");
			cil.DatovaSchranka = Text<TextStavType>(osoba, "datovaSchranka");
			cil.Email = Text<TextStavType>(osoba, "email");
			cil.Telefon = Text<TextStavType>(osoba, "telefon");
			cil.Pohlavi = Kod(osoba, "pohlavi");
			cil.RodinnyStavPartnerstvi = Kod(osoba, "rodinnyStavPartnerstvi");
			cil.OmezeniSvepravnosti = Kod(osoba, "omezeniSvepravnosti");

			XElement e = osoba.Element("adresaPobytu");
			if (e != null)
			{
				bool? uradu = GIszrRegistr.Ano(e, "adresaUradu");
				cil.AdresaPobytu = Stav(new AdresaPobytuType
				{
					Value = (int)(GIszrRegistr.Cislo(e, "kod") ?? 0),
					adresaUradu = uradu ?? false,
					adresaUraduSpecified = uradu.HasValue
				}, e);
			}

			e = osoba.Element("dorucovaciAdresa");
			if (e != null)
			{
				cil.DorucovaciAdresa = Stav(new DorucovaciAdresaType
				{
					AdresaCr = (int)(GIszrRegistr.Cislo(e, "kod") ?? 0),
					AdresaOstatni = GIszrRegistr.Text(e, "ostatni")
				}, e);
			}

			e = osoba.Element("mistoNarozeni");
			if (e != null)
			{
				cil.MistoNarozeni = Stav(new MistoNarozeniType { Item = Misto(e) }, e);
			}

			e = osoba.Element("mistoUmrti");
			if (e != null)
			{
				cil.MistoUmrti = Stav(new MistoUmrtiType { Item = Misto(e) }, e);
			}

			if (osoba.Elements("doklad").Any())
			{
				cil.Doklady = osoba.Elements("doklad").Select(d =>
				{
					DateTime? zmena = GIszrRegistr.ZmenaCas(d);
					return new DokladStavType
					{
						Druh = GIszrRegistr.Text(d, "druh"),
						Cislo = GIszrRegistr.Text(d, "cislo"),
						stav = GIszrRegistr.Stav(d),
						stavSpecified = true,
						zmenaCas = zmena ?? default(DateTime),
						zmenaCasSpecified = zmena.HasValue
					};
				}).ToArray();
			}

			if (osoba.Elements("obcanstvi").Any())
			{
				cil.Obcanstvi = osoba.Elements("obcanstvi")
					.Select(o => Stav(new ObcanstviStavType { Value = (short)GIszrRegistr.Cislo(o, "stat").Value }, o))
					.ToArray();
			}

			if (osoba.Elements("certifikat").Any())
			{
				cil.Certifikaty = osoba.Elements("certifikat").Select(c =>
				{
					DateTime? odvolano = GIszrRegistr.Datum(c, "odvolanoOd");
					return Stav(new CertifikatStavType
					{
						Item = GIszrRegistr.Cislo(c, "serioveCislo").Value,
						Vydavatel = GIszrRegistr.Text(c, "vydavatel"),
						PlatnostDo = GIszrRegistr.Datum(c, "platnostDo").Value,
						OdvolanoOd = odvolano ?? default(DateTime),
						OdvolanoOdSpecified = odvolano.HasValue
					}, c);
				}).ToArray();
			}
		}

		/// <summary>A place: kod (and obec) for one in the country, stat and misto for one abroad.</summary>
		private static object Misto(XElement e)
		{
			long? kod = GIszrRegistr.Cislo(e, "kod");
			if (kod.HasValue)
			{
				bool? obec = GIszrRegistr.Ano(e, "obec");
				return new MistoCrType { Value = (int)kod.Value, obec = obec ?? false, obecSpecified = obec.HasValue };
			}
			return new MistoSvetType { MistoSvet = GIszrRegistr.Text(e, "misto"), Stat = (short)(GIszrRegistr.Cislo(e, "stat") ?? 0) };
		}

		private static T Stav<T>(T udaj, XElement e) where T : StavUdajeType
		{
			DateTime? zmena = GIszrRegistr.ZmenaCas(e);
			udaj.stav = GIszrRegistr.Stav(e);
			udaj.stavSpecified = true;
			udaj.zmenaCas = zmena ?? default(DateTime);
			udaj.zmenaCasSpecified = zmena.HasValue;
			return udaj;
		}

		private static T Text<T>(XElement osoba, string nazev) where T : TextStavType, new()
		{
			XElement e = osoba.Element(nazev);
			return e == null ? null : Stav(new T { Value = GIszrRegistr.Text(e) }, e);
		}

		private static DatumStavType Datum(XElement osoba, string nazev)
		{
			XElement e = osoba.Element(nazev);
			return e == null ? null : Stav(new DatumStavType { Value = GIszrRegistr.Datum(e).Value }, e);
		}

		private static KodStavType Kod(XElement osoba, string nazev)
		{
			XElement e = osoba.Element(nazev);
			return e == null ? null : Stav(new KodStavType { Value = (short)GIszrRegistr.Cislo(e).Value }, e);
		}
	}
}
