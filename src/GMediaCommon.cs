/*
 * Decrypts PKCS#7 enveloped media with a given certificate and finds certificates by hash in the
 * personal certificate stores. Both methods turn any failure into a GException with their own
 * codes, so callers only ever see that type. The class-wide logger records progress and lookup
 * results.
 */
using System;
using System.Linq;
using Telvovio.General.GeneratedBy;
using Telvovio.General;
using Telvovio.General.ApplicationServer;
using Telvovio.SzrRob.Interface;
using System.CodeDom.Compiler;
using Telvovio.Gin.ApplicationInterface;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography;

namespace Telvovio.SzrRob.Server
{
	public class GMediaCommon : GSzrCommon, IGMediaCommon, GeneratedBy.GALServerGenerator482
	{
		// vytvoreni dataove casti loggeru
		private static readonly IGLogger LOG = GLogManager.CurrentClassLogger();

		/// <summary>
		/// Null data or a null certificate is rejected before any work, each with its own code.
		/// </summary>
		protected byte[] DesifrujMedia(byte[] encryptedDataFile, X509Certificate cert)
		{
			if (encryptedDataFile == null)
			{
				throw new GArgumentNullException(34200073, 34200073);
			}

			if (cert == null)
			{
				throw new GArgumentNullException(34200074, 34200074);
			}

			try
			{
				LOG.Info("Dešifrování média započato cerifikátem:{0}", cert.Subject);
				// Decode parses the envelope first. Decrypt then gets a collection holding only
				// the passed certificate, as an extra store for finding the recipient's key.
				EnvelopedCms pkcs7 = new EnvelopedCms();
				pkcs7.Decode(encryptedDataFile);
				X509Certificate2Collection col = new X509Certificate2Collection();
				col.Add(cert);
				pkcs7.Decrypt(col);
				return pkcs7.Encode();
			}
			catch (Exception ex)
			{
				throw new GException(34200079, 34200080, ex);
			}

		}
		/// <summary>
		/// Searches the current user's personal store first and falls back to the local machine's
		/// store. The hash match ignores case, so upper- or lower-case hex both match.
		/// </summary>
		public X509Certificate GetCertificateFromStore(string certHash)
		{
			try
			{
				LOG.Info("Získávám certifikát: {0} z úložiště", certHash);
				// Get the certificate store for the current user.
				X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
				store.Open(OpenFlags.ReadOnly);

				// Place all certificates in an X509Certificate2Collection object.
				X509CertificateCollection certCollection = store.Certificates;

				LOG.Info("Nalezeno: {0} certifikátů v uživatelském úložišti", certCollection.Count);

				for (int i = 0; i < certCollection.Count; i++)
				{
					if (String.Compare(certCollection[i].GetCertHashString(), certHash, true) == 0)
					{
						LOG.Info("Nalezen certifikát: {0} certifikátů v uživatelském úložišti", certCollection[i].Subject);
						return certCollection[i];
					}
				}

				// If the store is not found than try local machine, e.g. sign by web
				store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
				store.Open(OpenFlags.ReadOnly);

				// Place all certificates in an X509Certificate2Collection object.
				certCollection = store.Certificates;

				LOG.Info("Nalezeno: {0} certifikátů v lokálním úložišti", certCollection.Count);

				for (int i = 0; i < certCollection.Count; i++)
				{
					if (String.Compare(certCollection[i].GetCertHashString(), certHash, true) == 0)
					{
						LOG.Info("Nalezen certifikát: {0} certifikátů v uživatelském úložišti", certCollection[i].Subject);
						return certCollection[i];
					}
				}

				LOG.Warn("Nenalezen žádný certifikát");

				// This is thrown inside the try, so the catch below wraps it again. Any failure
				// reaches the caller as code 34200056 with the hash, or with the text null when no
				// hash was given.
				throw new GException(34200080, 34200081 );
			}
			catch (Exception ex)
			{
				throw new GException(34200056, 34200056, ex, certHash ?? "null");
			}

		}

	}

}
