using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Společná část serverů registru ISEO (ukládání osob, vazeb a adres).
	/// </summary>
	public interface IGAiseoCommon
	{
	}
}
