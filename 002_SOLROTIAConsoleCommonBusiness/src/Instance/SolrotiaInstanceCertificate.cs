/*
 * Links an instance's IIS HTTPS binding to certificates in the local machine's My and WebHosting
 * stores. The certificates are loaded once per object and cached. GetInstalledCertificate finds
 * the certificate whose hash equals the instance's current hash. SetCertificate finds a
 * certificate by thumbprint and writes its hash and store into the site's HTTPS binding in
 * applicationhost.config.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using SOLROTIA.Console.Common.Business.Helper;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Instance
{
    internal class SolrotiaInstanceCertificate
    {
        public const string CERTIFICATE_FRIENDLY_NAME = "Daldevel Password Server SSL Self-Signed Certificate";

        private static readonly (string Name, StoreLocation Location)[] STORES = 
        {
            ("My", StoreLocation.LocalMachine),
            ("WebHosting", StoreLocation.LocalMachine)
        };

        private readonly SolrotiaInstance instance;

        /// <summary>
        /// Null until Certificates is first read, then a fixed array. Certificates added to the
        /// stores after that are not seen by this object.
        /// </summary>
        private IEnumerable<(string Store, X509Certificate2 Certificate)> certificates;

        public SolrotiaInstanceCertificate(SolrotiaInstance instance)
        {
            this.instance = instance;
            this.CertificateHelper = new CertificateHelper();
        }

        private CertificateHelper CertificateHelper { get; }

        private IEnumerable<(string Store, X509Certificate2 Certificate)> Certificates
        {
            get
            {
                if (certificates == null)
                {
                    certificates = CertificateHelper.LoadCertificates(STORES).ToArray();
                }

                return certificates;
            }
        }

        public (string Store, X509Certificate2 Certificate) GetInstalledCertificate()
        {
            byte[] instanceCertificateHash = instance.GetCertificateHash();
            if (instanceCertificateHash != null)
            {
                // Bytes are compared in order, so only an identical hash matches. With no match,
                // FirstOrDefault yields the default tuple (null, null).
                return Find(p => p.Certificate.GetCertHash().SequenceEqual(instanceCertificateHash));
            }

            return (null, null);
        }

        public void SetCertificate(string certificateName)
        {
            (string Store, X509Certificate2 Certificate) certificate =
                Find(p => p.Certificate.Thumbprint.Equals(certificateName, StringComparison.OrdinalIgnoreCase));

            // An unknown thumbprint gives a null certificate and a null store, so the private
            // overload returns without touching IIS.
            SetCertificate(certificate.Certificate?.GetCertHash(), certificate.Store);
        }

        private (string Store, X509Certificate2 Certificate) Find(Predicate<(string Store, X509Certificate2 Certificate)> predicate)
        {
            return Certificates.FirstOrDefault(c => predicate(c));
        }

        private void SetCertificate(byte[] certHash, string certStoreName)
        {
            if (certHash == null || certHash.Length == 0 || string.IsNullOrEmpty(certStoreName))
            {
                return;
            }

            using (ServerManager serverManager = new ServerManager(@"%windir%\system32\inetsrv\config\applicationhost.config"))
            {
                // The site is matched by name, ignoring case. A missing site ends the method with
                // nothing changed.
                Site site = serverManager.Sites.FirstOrDefault(s =>
                    string.Equals(s.Name, instance.InstanceInformation.WebSiteName,
                        StringComparison.CurrentCultureIgnoreCase));

                if (site == null)
                {
                    return;
                }

                // Only the first https binding is updated; any further https bindings keep their
                // certificates.
                Binding httpsBinding = site.Bindings.FirstOrDefault(b => b.Protocol == "https");

                if (httpsBinding == null)
                {
                    // The binding information "*:443:" means all addresses, port 443 and no host
                    // name.
                    site.Bindings.Add("*:443:", certHash, certStoreName);
                }
                else
                {
                    httpsBinding.CertificateHash = certHash;
                    httpsBinding.CertificateStoreName = certStoreName;
                }

                // Nothing is written to the configuration until this call. The early returns above
                // leave it unchanged.
                serverManager.CommitChanges();
            }
        }
    }
}
