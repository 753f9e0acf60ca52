// Typed dataset of one address of a person in the ISEO register (szrsade).
using System;
using System.Data;

namespace Telvovio.SzrRob.Interface {
	/// <summary>
	/// Adresa osoby z registru ISEO daného typu a pořadí (tabulka szrsade).
	/// </summary>
	public class GSzrAiseoDetAdeDataSet : DataSet {

		private GSzrAiseoDataSet.SzrsadeDataTable m_szrsade;

		public GSzrAiseoDetAdeDataSet() {
			DataSetName = "GSzrAiseoDetAdeDataSet";
			m_szrsade = new GSzrAiseoDataSet.SzrsadeDataTable();
			Tables.Add(m_szrsade);
		}

		/// <summary>
		/// Adresy osoby.
		/// </summary>
		public GSzrAiseoDataSet.SzrsadeDataTable Szrsade {
			get { return m_szrsade; }
		}
	}
}
