/*
 * Creates, installs, finds, exports and removes X.509 certificates in LocalMachine stores. Lookups
 * run over a snapshot of the "My" and "WebHosting" stores, taken once per instance the first time
 * Certificates is read. Certificates added or removed later through the same instance therefore do
 * not show up in that snapshot. InstallCertificate re-imports a PFX copy with persisted machine
 * keys before adding it. Callers get back the store location and name, plus a hash or thumbprint
 * to find the certificate again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Crypto;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public class CertificateHelper
    {
        private readonly Lazy<(StoreLocation location, string name, X509Certificate2 certificate)[]> certificates;

        public CertificateHelper()
        {
            // ToArray inside the Lazy enumerates both stores fully on first access and reuses that
            // array afterwards.
            certificates = new(() => LoadCertificates(STORES).ToArray());
        }

        public (StoreLocation location, string name, X509Certificate2 certificate)[] Certificates => certificates.Value;

        public const string CertificateDistinguishedName = "cn=localhost";
        public const string CertificateFriendlyName = "Password Server SSL Self-Signed Certificate";

        public void AddCertificateToTrustedRootStore(X509Certificate2 certificate)
        {
            using (var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(certificate);
            }
        }

        public (string, string name, StoreLocation location, X509Certificate2 certificate) CreateCustomSelfSignedCertificate(string certificateDistinguishedName, string certificateFriendlyName)
        {
            X509Certificate2 certificate = this.CreateSelfSignedCertificate(certificateDistinguishedName, certificateFriendlyName);
            (StoreLocation location, string name) = this.InstallCertificate(certificate);

            return (certificate.Thumbprint, name, location, certificate);
        }

        public (byte[] hash, string name, StoreLocation location) CreateSelfSignedCertificate()
        {
            X509Certificate2 certificate = this.CreateSelfSignedCertificate(CertificateDistinguishedName, CertificateFriendlyName);
            (StoreLocation location, string name) x = this.InstallCertificate(certificate);

            // GetCertHash returns the SHA-1 hash, which is what UninstallCertificate and the
            // byte[] GetCertificate overload compare against.
            return (certificate.GetCertHash(), x.name, x.location);
        }

        /// <summary>
        /// Writes the certificate with its private key to a PFX file protected by the password.
        /// </summary>
        public void ExportCertificate(X509Certificate2 certificate, string path, SecureString password)
        {
            File.WriteAllBytes(path, certificate.Export(X509ContentType.Pfx, password));
        }

        public (string thumbprint, X509Certificate2 certificate) GetCertificate(byte[] certificateHash)
        {
            if (!certificateHash.IsNullOrEmpty())
            {
                // Matches the raw hash byte by byte; a null or empty hash skips the search and
                // returns a pair of nulls.
                return Find(((string thumbprint, X509Certificate2 certificate) p) => p.certificate.GetCertHash()!.SequenceEqual(certificateHash));
            }

            return (null, null);
        }

        public (string thumbprint, X509Certificate2 certificate) GetCertificate(string thumbprint)
        {
            if (!string.IsNullOrWhiteSpace(thumbprint))
            {
                // Thumbprints are compared ignoring case, so lowercase hex input still matches.
                return Find(((string thumbprint, X509Certificate2 certificate) p) => p.certificate.Thumbprint != null && p.certificate.Thumbprint.Equals(thumbprint, StringComparison.OrdinalIgnoreCase));
            }

            return (null, null);
        }

        public (StoreLocation storeLocation, string name, X509Certificate2 certificate) GetCertificate(string store, string subject)
        {
            // A bare subject such as "localhost" becomes "CN=localhost". The whole Subject must
            // then equal it ignoring case, and the store name must match too, e.g. "My" or
            // "WebHosting".
            if (!subject.StartsWith("CN="))
            {
                subject = "CN=" + subject;
            }

            return Find(p =>
                p.name != null
                && p.certificate.Subject != null
                && p.certificate.Subject.Equals(subject, StringComparison.OrdinalIgnoreCase)
                && p.name.Equals(store, StringComparison.OrdinalIgnoreCase));
        }

        public (string thumbprint, X509Certificate2 certificate) GetCertificateByHashString(string certificateHashString)
        {
            if (!String.IsNullOrEmpty(certificateHashString))
            {
                // GetCertHashString with SHA256 yields a hex string; the ordinal comparison means
                // the input must use the same letter case.
                return Find(((string thumbprint, X509Certificate2 certificate) p) => p.certificate.GetCertHashString(System.Security.Cryptography.HashAlgorithmName.SHA256).Equals(certificateHashString, StringComparison.Ordinal));
            }

            return (null, null);
        }

        public (byte[] hash, string name, StoreLocation location) ImportExistingCertificate(string path, string password)
        {
            // Exportable is needed because InstallCertificate exports the loaded certificate to
            // PFX again before adding it.
            using (var cert = new X509Certificate2(path, password, X509KeyStorageFlags.Exportable))
            {
                // The friendly name comes from the file name, e.g. "C:\certs\portal.pfx" gives
                // "portal".
                cert.FriendlyName = Path.GetFileNameWithoutExtension(path);

                (var storeLocation, var storeName) = InstallCertificate(cert, password);

                return (cert.GetCertHash(), storeName, storeLocation);
            }
        }

        public void UninstallCertificate(string storeName, byte[] hash)
        {
            // Both the store name and the SHA-1 hash must match an entry in the cached snapshot;
            // that entry's store name and location then select the store to remove from.
            var (storeLocation, name, certificate) = Find(p => p.name.Equals(storeName, StringComparison.OrdinalIgnoreCase) && p.certificate.GetCertHash().SequenceEqual(hash));

            this.UninstallCertificate(certificate, name, storeLocation);
        }

        /// <summary>
        /// Stores read by LoadCertificates for the snapshot, both under the local machine.
        /// </summary>
        private static readonly (string name, StoreLocation location)[] STORES = [("My", StoreLocation.LocalMachine), ("WebHosting", StoreLocation.LocalMachine)];

        public X509Certificate2 CreateSelfSignedCertificate(string distinguishedName, string friendlyName)
        {
            // The context is opened before the request. The key is requested as exportable so
            // InstallCertificate can export the certificate to PFX later, and the friendly name is
            // set afterwards.
            using (CryptContext cryptContext = new())
            {
                cryptContext.Open();
                var csp = cryptContext.CreateSelfSignedCertificate(new SelfSignedCertProperties()
                {
                    Name = new X500DistinguishedName(distinguishedName),
                    IsPrivateKeyExportable = true
                });
                csp.FriendlyName = friendlyName;

                return csp;
            }
        }

        private (StoreLocation, string, X509Certificate2) Find(Predicate<(StoreLocation location, string name, X509Certificate2 certificate)> predicate)
        {
            // Returns the first matching entry, or a default tuple with a null store name and
            // certificate when nothing matches.
            return Certificates.FirstOrDefault(c => predicate.Invoke(c));
        }

        private (string, X509Certificate2) Find(Predicate<(string thumbprint, X509Certificate2 certificate)> predicate)
        {
            // Projects each entry to its store name and certificate before testing; with no match
            // both are null.
            return Certificates.Select(c => (c.name, c.certificate)).FirstOrDefault(c => predicate.Invoke(c));
        }

        internal (StoreLocation location, string name) InstallCertificate(X509Certificate2 certificate, string password)
        {
            return InstallCertificate(certificate, StoreName.My, StoreLocation.LocalMachine, password);
        }

        internal (StoreLocation location, string name) InstallCertificate(X509Certificate2 certificate, StoreName storeName = StoreName.My, StoreLocation storeLocation = StoreLocation.LocalMachine, string password = null)
        {
            if (certificate == null)
            {
                throw new ArgumentNullException(nameof(certificate));
            }

            // The PFX round trip yields a copy whose key lives in the machine key set and is
            // persisted, so it stays available after this object is disposed; the friendly name is
            // copied over explicitly.
            X509Certificate2 csp = new X509Certificate2(certificate.Export(X509ContentType.Pfx, password), password, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            csp.FriendlyName = certificate.FriendlyName;

            using (var store = new X509Store(storeName, storeLocation))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(csp);
                // The store's own location and name are returned, e.g. "My" for StoreName.My, so
                // callers can find the certificate in that store later.
                return (store.Location, store.Name);
            }
        }

        internal IEnumerable<(StoreLocation location, string name, X509Certificate2 certificate)> LoadCertificates((string name, StoreLocation location)[] stores)
        {
            foreach (var store in stores)
            {
                var (name, location) = store;
                // Each store is opened read-only and disposed once its certificates have been
                // yielded; the yielded certificate objects remain usable after that.
                using (var x509store = new X509Store(name, location))
                {
                    x509store.Open(OpenFlags.ReadOnly);
                    var certs = x509store.Certificates;
                    var storeName = x509store.Name;
                    foreach (var cert in certs)
                    {
                        yield return (location, storeName, cert);
                    }
                }
            }
        }

        internal void UninstallCertificate(X509Certificate2 target, string storeName = "My", StoreLocation location = StoreLocation.LocalMachine)
        {
            using (var store = new X509Store(storeName, location))
            {
                store.Open(OpenFlags.ReadWrite);

                foreach (var cert in store.Certificates)
                {
                    // Matches by thumbprint and removes only the first match before returning;
                    // with no match the store is left unchanged.
                    if (cert.Thumbprint == target.Thumbprint)
                    {
                        store.Remove(cert);
                        return;
                    }
                }
            }
        }
    }
}
