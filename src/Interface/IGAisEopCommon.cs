using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Společná část serverů občanských průkazů (převod odpovědi AIS EOP na seznam průkazů).
	/// </summary>
	public interface IGAisEopCommon
	{
	}
}
