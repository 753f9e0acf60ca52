using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Základ serverů občanských průkazů (AIS EOP); vlastní metody nemá.
	/// </summary>
	public interface IGAisEopBase
	{
	}
}
