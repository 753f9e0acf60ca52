using System;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Základ serverů agendových médií (fotografie a podpisy); vlastní metody nemá.
	/// </summary>
	public interface IGMediaBase
	{
	}
}
