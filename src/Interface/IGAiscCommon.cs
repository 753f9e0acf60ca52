using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Společná část serverů registru AISC (ukládání cizinců).
	/// </summary>
	public interface IGAiscCommon
	{
	}
}
