/*
 * Looks up certificates by hash or thumbprint among those loaded from the LocalMachine "My" and
 * "WebHosting" stores, returning each with the name of its store. The stores are read on the first
 * lookup and cached for the instance's lifetime.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;

namespace SOLROTIA.Console.Common.Business.Instance.InstanceDetail
{
    class InstanceCertificate
    {
        private static readonly (string name, StoreLocation location)[] STORES =
        {
            ("My", StoreLocation.LocalMachine),
            ("WebHosting", StoreLocation.LocalMachine)
        };
        private readonly Lazy<(string storeName, X509Certificate2 cert)[]> certificates;

        public InstanceCertificate()
        {
            // Lazy defers opening the stores until a lookup needs them; later lookups reuse the
            // same array.
            this.certificates = new Lazy<(string storeName, X509Certificate2 cert)[]>(
                    () => new CertificateHelper().LoadCertificates(STORES).Select(c => (c.name, c.certificate)).ToArray());
        }

        private (string storeName, X509Certificate2 cert)[] Certificates => this.certificates.Value;

        public (string storeName, X509Certificate2 cert) GetCertificate(byte[] certificateHash)
        {
            return this.Find(p => p.cert.GetCertHash().SequenceEqual(certificateHash));
        }

        public (string storeName, X509Certificate2 cert) GetCertificate(string thumbprint)
        {
            return this.Find(p => p.cert.Thumbprint.Equals(thumbprint, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Returns the first match in loaded order, or a default tuple with both items null when
        /// nothing matches.
        /// </summary>
        private (string, X509Certificate2) Find(Predicate<(string scope, X509Certificate2 cert)> predicate)
        {
            return this.Certificates.FirstOrDefault(c => predicate(c));
        }
    }
}
