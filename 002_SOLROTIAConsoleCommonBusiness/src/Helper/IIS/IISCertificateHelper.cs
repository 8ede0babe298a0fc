/*
 * Finds, creates, imports and removes certificates in the local machine's My and WebHosting
 * stores. Store contents are loaded once, on first use of Certificates, and cached for the life of
 * the instance; lookups and uninstall search that cached array, so certificates added or removed
 * later are not seen by it. New certificates are installed through CertificateHelper and
 * identified by their hash and store.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper.IIS
{
    public class IISCertificateHelper
    {
        public const string CertificateDistinguishedName = "cn=localhost";
        public const string CertificateFriendlyName = "Daldevel Server SSL Self-Signed Certificate";

        private readonly Lazy<(StoreLocation, string, X509Certificate2)[]> certificates;

        private static readonly (string, StoreLocation)[] STORES =
        {
            ("My", StoreLocation.LocalMachine),
            ("WebHosting", StoreLocation.LocalMachine)
        };

        public IISCertificateHelper()
        {
            this.certificates = new Lazy<(StoreLocation, string, X509Certificate2)[]>(() =>
                new CertificateHelper().LoadCertificates(STORES).ToArray()
            );
        }

        public (StoreLocation, string, X509Certificate2)[] Certificates
        {
            get
            {
                return this.certificates.Value;
            }
        }

        /// <summary>
        /// Creates a cn=localhost certificate and installs it into LocalMachine\My; the returned
        /// store name and location are those the install call reports.
        /// </summary>
        public (byte[] certificateHash, string storeName, StoreLocation location) CreateSelfSignedCertificate()
        {
            CertificateHelper helper = new CertificateHelper();
            X509Certificate2 certificate = helper.CreateSelfSignedCertificate(CertificateDistinguishedName, CertificateFriendlyName);
            var (location, storeName) = helper.InstallCertificate(certificate, StoreName.My, StoreLocation.LocalMachine);
            return (certificate.GetCertHash(), storeName, location);
        }

        /// <summary>
        /// Loads the file as exportable with its password, names it after the file
        /// ("C:\certs\site.pfx" becomes "site"), installs it and returns its hash; the loaded
        /// object is disposed when the method ends.
        /// </summary>
        public (byte[] certificateHash, string storeName, StoreLocation location) ImportExistingCertificate(string path, string password)
        {
            CertificateHelper helper = new CertificateHelper();

            using X509Certificate2 certificate = new X509Certificate2(path, password, X509KeyStorageFlags.Exportable);
            certificate.FriendlyName = Path.GetFileNameWithoutExtension(path);

            var (location, storeName) = helper.InstallCertificate(certificate, password);
            return (certificate.GetCertHash(), storeName, location);
        }

        /// <summary>
        /// A null or empty hash yields (null, null) without searching; otherwise the first cached
        /// certificate whose hash matches byte for byte, or (null, null) if none does.
        /// </summary>
        public (string StoreName, X509Certificate2 Certificate) GetCertificate(byte[] certificateHash)
        {
            return ArrayUtils.IsNullOrEmpty(certificateHash)
                ? (StoreName: null, Certificate: null)
                : this.Find(p => p.Item2.GetCertHash().SequenceEqual(certificateHash));
        }

        /// <summary>
        /// Compares thumbprints ignoring case; a blank argument or no match gives (null, null).
        /// </summary>
        public (string StoreName, X509Certificate2 Certificate) GetCertificate(string thumbprint)
        {
            return string.IsNullOrWhiteSpace(thumbprint)
                ? (StoreName: null, Certificate: null)
                : this.Find(p => p.Item2.Thumbprint?.Equals(thumbprint, StringComparison.OrdinalIgnoreCase) ?? false);
        }

        /// <summary>
        /// Matches the store name ignoring case and the hash exactly, then uninstalls from the
        /// location where the cached entry was found.
        /// </summary>
        public void UninstallCertificate(string storeName, byte[] hash)
        {
            var data = this.Find(p =>
                p.Item2.Equals(storeName, StringComparison.OrdinalIgnoreCase) &&
                p.Item3.GetCertHash().SequenceEqual(hash));
            var (location, name, _) = data;
            X509Certificate2 certificate = data.Item3;
            new CertificateHelper().UninstallCertificate(certificate, name, location);
        }

        /// <summary>
        /// Both Find overloads return the first match or a default tuple; this one keeps the store
        /// location.
        /// </summary>
        private (StoreLocation, string, X509Certificate2) Find(
            Predicate<(StoreLocation Location, string Name, X509Certificate2 Certificate)> predicate)
        {
            return this.Certificates.FirstOrDefault(c => predicate(c));
        }

        private (string Name, X509Certificate2 Certificate) Find(Predicate<(string Name, X509Certificate2 Certificate)> predicate)
        {
            return this.Certificates.Select(c => (c.Item2, c.Item3)).FirstOrDefault(c => predicate(c));
        }
    }
}
