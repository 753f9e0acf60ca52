using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Kódy chyb a jednotek, se kterými služby hlásí výjimky (GException).
	/// </summary>
	public static class CHybaSluzby
	{
		public const int Hc25600001 = 25600001;
		public const int Hc25600038 = 25600038;
		public const int Hc34200011 = 34200011;
		public const int Hc34200031 = 34200031;
		public const int Hc34200091 = 34200091;
	}
}
