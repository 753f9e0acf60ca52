using System;
using System.Security.Cryptography.X509Certificates;

namespace Telvovio.SzrRob.Interface
{
	/// <summary>
	/// Společná část serverů agendových médií: certifikát, pro který registr média šifruje.
	/// </summary>
	public interface IGMediaCommon
	{
		X509Certificate GetCertificateFromStore(string certHash);
	}
}
