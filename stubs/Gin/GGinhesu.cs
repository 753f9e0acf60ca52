// Stand-in for the maker's history of changes (Telvovio.Gin.Server): records a change made on
// behalf of a subject (IČ) and by which operator, in vas.ginlhes, in a transaction of its own (the
// history keeps what the register has already done, and its callers may run outside any call).
using System;
using Telvovio.General;
using Telvovio.General.ApplicationServer;

namespace Telvovio.Gin.Server
{
	public class GGinhesu : GAppLogic
	{
		/// <summary>Records a change of the register data for the subject ic, made by the operator provozovatel.</summary>
		public void PridejZmenuDoHistorieSzr(GString ic, GInt16 provozovatel)
		{
			ReinitServerContext();
			try
			{
				new GInsertUpdateBuilder()
					.Add("ic", ic)
					.Add("provozovatel", provozovatel)
					.AddDZ()
					.RunInsert(Database, "vas.ginlhes", true);
				Commit();
			}
			finally
			{
				CondDbDisconnect();
			}
		}
	}
}
