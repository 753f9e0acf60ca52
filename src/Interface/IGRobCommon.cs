using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Společná část serverů registru ROB (ukládání osob a asynchronních odpovědí).
	/// </summary>
	public interface IGRobCommon
	{
	}
}
