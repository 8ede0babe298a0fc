using Daldevel.Crypto;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace SOLROTIA.Console.Common.Business.BusinessManagerServices
{
    /// <summary>
    /// Static helpers to find, generate, install and export certificates. Lookups by thumbprint are
    /// cached for the life of the process.
    /// </summary>
    public static class CertificateManager
    {
        /// <summary>
        /// Certificate cache.
        /// </summary>
        private static readonly Hashtable certificateCache = new Hashtable();

        #region Methods

        /// <summary>
        /// The whole lookup runs under a lock on the cache, so concurrent callers serialize and the
        /// Hashtable is never read while being written.
        /// </summary>
        public static X509Certificate2 FindCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            lock (certificateCache)
            {
                try
                {
                    // The cache key is the thumbprint alone, so a hit returns the cached
                    // certificate even when a different store name or location is requested.
                    if (certificateCache.ContainsKey(thumbprint))
                    {
                        return certificateCache[thumbprint] as X509Certificate2;
                    }

                    var store = new X509Store(storeName, storeLocation);
                    store.Open(OpenFlags.ReadOnly);
                    X509Certificate2Collection col = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
                    store.Close();

                    if (col.Count > 0)
                    {
                        // Only found certificates are cached; misses are looked up in the store
                        // again on every call.
                        certificateCache[thumbprint] = col[0];
                        return col[0];
                    }

                    return null;
                }
                catch (Exception ex)
                {
                    // Store errors are logged silently and reported as null, the same result as
                    // "not found".
                    BusinessManager.LogService.LogSilentError(ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Unlike the thumbprint overload, this lookup is uncached and takes the store name as a
        /// string; a null or empty name returns null without touching any store.
        /// </summary>
        public static X509Certificate2 FindCertificate(X509FindType findType, object findValue, string storeName, StoreLocation storeLocation)
        {
            if (string.IsNullOrEmpty(storeName))
                return null;

            try
            {
                var webHostClientStore = new X509Store(storeName, storeLocation);
                webHostClientStore.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection webHostCerts = webHostClientStore.Certificates.Find(findType, findValue, false);
                webHostClientStore.Close();

                if (webHostCerts.Count > 0)
                {
                    return webHostCerts[0];
                }
            }
            catch (Exception ex)
            {
                BusinessManager.LogService.LogSilentError(ex);
            }

            return null;
        }

        /// <summary>
        /// The crypto context is disposed on return, but the created certificate is returned to the
        /// caller and remains usable.
        /// </summary>
        public static X509Certificate2 Generate(SelfSignedCertProperties properties)
        {
            using (Daldevel.Crypto.CryptContext ctx = new Daldevel.Crypto.CryptContext())
            {
                ctx.Open();
                X509Certificate2 certificate = ctx.CreateSelfSignedCertificate(properties);
                return certificate;
            }
        }

        /// <summary>
        /// Gets all certificates from a store.
        /// </summary>
        /// <param name="storeName">The store name to retrieve the certificates from.</param>
        /// <param name="storeLocation">The location of the store.</param>
        /// <returns>All certificates from a store.</returns>
        public static X509Certificate2Collection GetAllCertificatesFromStore(string storeName, StoreLocation storeLocation = StoreLocation.LocalMachine)
        {
            // A null or empty store name gives an empty collection rather than an exception.
            if (string.IsNullOrEmpty(storeName))
                return new X509Certificate2Collection();

            var store = new X509Store(storeName, storeLocation);

            try
            {
                // Any failure to open the store also yields an empty collection. The store is
                // closed in every case, including after a successful read.
                store.Open(OpenFlags.ReadOnly);
                return store.Certificates;
            }
            catch
            {
                return new X509Certificate2Collection();
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// Returns all well known stores.
        /// </summary>
        public static X509Store[] GetAllStores()
        {
            // Builds one unopened X509Store for every StoreLocation and StoreName combination;
            // callers must open each store themselves.
            List<X509Store> stores = new List<X509Store>();
            Array storeLocations = Enum.GetValues(typeof(StoreLocation));
            Array storeNames = Enum.GetValues(typeof(StoreName));

            foreach (StoreLocation location in storeLocations)
            {
                foreach (StoreName name in storeNames)
                    stores.Add(new X509Store(name, location));
            }

            return stores.ToArray();
        }

        public static X509Certificate2 InstallCertificate(X509Certificate2 certificate, StoreName storeName, StoreLocation storeLocation)
        {
            var store = new X509Store(storeName, storeLocation);
            store.Open(OpenFlags.ReadWrite);
            // The certificate is re-imported from a PFX export as a persisted, exportable machine
            // key, so the private key outlives this process and is usable machine-wide. The added
            // copy is returned, not the input.
            certificate = new X509Certificate2(certificate.Export(X509ContentType.Pfx), (string)null, X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            store.Add(certificate);
            store.Close();
            return certificate;
        }

        /// <summary>
        /// Checks if a certificate has a private key.
        /// </summary>
        /// <param name="thumbprint">The certificate thumbprint.</param>
        /// <param name="storeName">The store name to check the certificate.</param>
        /// <param name="storeLocation">The location of the store.</param>
        /// <returns>True if certificate has a private key.</returns>
        public static bool IsCertificateHasPrivateKey(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            // Only an empty or null thumbprint is rejected; the lookup goes through the cached
            // FindCertificate.
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
                return false;

            X509Certificate2 certficate = FindCertificate(thumbprint, storeName, storeLocation);

            return certficate != null && certficate.HasPrivateKey;
        }

        /// <summary>
        /// Checks if a certificate exists.
        /// </summary>
        /// <param name="thumbprint">The certificate thumbprint.</param>
        /// <param name="storeName">The store name to check the certificate.</param>
        /// <param name="storeLocation">The location of the store.</param>
        /// <returns>True if certificate has been found.</returns>
        public static bool IsValidateCertificate(string thumbprint, StoreName storeName, StoreLocation storeLocation)
        {
            // A true result means the certificate was found, possibly from the cache, not that its
            // chain or dates were checked.
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
                return false;

            return FindCertificate(thumbprint, storeName, storeLocation) != null;
        }

        /// <summary>
        /// Converts the key size in an integer.
        /// </summary>
        /// <param name="value">The key size to convert.</param>
        /// <returns>The demanded key size.</returns>
        public static int KeySizeToInt(CertificateKeySize value)
        {
            // Unknown values and CNG4096 both map to 4096, so 4096 is the fallback size.
            switch (value)
            {
                case CertificateKeySize.CNG384:
                    return 384;
                case CertificateKeySize.CNG512:
                    return 512;
                case CertificateKeySize.CNG1024:
                    return 1024;
                case CertificateKeySize.CNG2048:
                    return 2048;
                case CertificateKeySize.CNG8192:
                    return 8192;
                case CertificateKeySize.CNG16384:
                    return 16384;
                case CertificateKeySize.CNG4096:
                default:
                    return 4096;
            }
        }

        /// <summary>
        /// Saves a certificate to a PFX file.
        /// </summary>
        /// <param name="certificate">The certificate to save.</param>
        /// <param name="fileName">The file name where the certificate will be exported.</param>
        /// <param name="password">The certificate password.</param>
        public static void SaveToPfx(X509Certificate2 certificate, string fileName, string password)
        {
            // A missing file name or certificate is silently ignored and writes nothing.
            if (string.IsNullOrEmpty(fileName) || certificate == null)
                return;

            // An empty password is turned into null so the PFX is exported with no password rather
            // than an empty one.
            if (password == string.Empty)
                password = null;

            // Create PFX (PKCS #12) with private key
            using (Stream fs = File.Create(fileName))
            {
                // The private key is included only if the certificate has one and it is
                // exportable.
                byte[] pkcs12 = certificate.Export(X509ContentType.Pfx, password);
                fs.Write(pkcs12, 0, pkcs12.Length);
                fs.Close();
            }
        }

        #endregion Methods
    }
}
