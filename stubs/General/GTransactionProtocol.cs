// Stand-in for the maker's transaction protocol (Telvovio.General.ApplicationServer): a server class that writes
// one protocol record of an event with its items into vas.ginlprt, in a transaction of its own,
// so that the record stays whatever becomes of the caller's transaction.
using System;
using System.Linq;
using Telvovio.General;
using Telvovio.General.ApplicationServer;

namespace Telvovio.General.ApplicationServer
{
	/// <summary>One item of a protocol record: what it is, its caption, and its value.</summary>
	public class GTransactionProtocolItem
	{
		public GTransactionProtocolItem(string polozka, string popis, GString hodnota, GString zobrazeni, int typ = 1)
		{
			Polozka = polozka;
			Popis = popis;
			Hodnota = hodnota;
			Zobrazeni = zobrazeni;
			Typ = typ;
		}

		public string Polozka { get; private set; }
		public string Popis { get; private set; }
		public GString Hodnota { get; private set; }
		public GString Zobrazeni { get; private set; }
		public int Typ { get; private set; }
	}

	/// <summary>Writes the protocol of events.</summary>
	public class GTransactionProtocol : GAppLogic
	{
		/// <summary>Writes one record of the event ktgEvn with its items, and commits it.</summary>
		public void Write(string proj, GString popis, GInt32 ktgEvn, short nepovinna, GInt16 vaznost, short kanal, GString uclEvn, string provOs, GTransactionProtocolItem[] polozky, bool moznyPopis = false)
		{
			ReinitServerContext();
			try
			{
				new GInsertUpdateBuilder()
					.Add("proj", proj)
					.Add("popis", popis)
					.Add("ktg_evn", ktgEvn)
					.Add("vaznost", vaznost)
					.Add("kanal", kanal)
					.Add("ucl_evn", uclEvn)
					.Add("polozky", string.Join("\n", (polozky ?? new GTransactionProtocolItem[0]).Select(p => p.Popis + ": " + p.Hodnota)))
					.AddDZ()
					.RunInsert(Database, "vas.ginlprt", true);
				Commit();
			}
			finally
			{
				CondDbDisconnect();
			}
		}
	}
}
