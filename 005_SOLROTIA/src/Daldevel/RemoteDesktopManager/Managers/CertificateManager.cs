/*
 * Finds, lists, installs and exports X.509 certificates in Windows certificate stores. The
 * thumbprint overload of FindCertificate keeps found certificates in a static Hashtable under a
 * lock. IsCertificateHasPrivateKey and IsValidateCertificate both go through that overload, so
 * they see cached results, while the other lookups open a store on each call. Lookup failures are
 * passed to IServiceExtensions.Instance.LogSilentError and become a null result, whereas
 * InstallCertificate and SaveToPfx let exceptions reach the caller.
 */
namespace Daldevel.RemoteDesktopManager.Managers
{
    public static class CertificateManager
    {
        #region Methods

        /// <summary>
        /// Maps thumbprint strings to certificates; only successful lookups are stored, and nothing
        /// in this class removes an entry.
        /// </summary>
        private static readonly System.Collections.Hashtable certificateCache = new System.Collections.Hashtable();

        public static System.Security.Cryptography.X509Certificates.X509Certificate2 FindCertificate(string thumbprint, System.Security.Cryptography.X509Certificates.StoreName storeName, System.Security.Cryptography.X509Certificates.StoreLocation storeLocation)
        {
            // The whole lookup, store access included, runs under the cache lock, so concurrent
            // callers are served one at a time.
            lock (certificateCache)
            {
                try
                {
                    // A cached thumbprint is answered without opening any store, even when a
                    // different store name or location is asked for.
                    if (certificateCache.ContainsKey(thumbprint))
                    {
                        return certificateCache[thumbprint] as System.Security.Cryptography.X509Certificates.X509Certificate2;
                    }
                    else if (!string.IsNullOrEmpty(thumbprint))
                    {
                        System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(storeName, storeLocation);
                        store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

                        // validOnly is false, so expired or untrusted certificates are returned as
                        // well; the first match is used.
                        var col = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindByThumbprint, thumbprint, false);

                        store.Close();

                        // A miss is not cached, so a certificate installed later is found by the
                        // next call.
                        if (col.Count > 0)
                        {
                            certificateCache[thumbprint] = col[0];
                            return col[0];
                        }
                    }
                }
                catch (System.Exception err)
                {
                    // Errors are logged and the method falls through to return null; a null
                    // thumbprint also ends here, because Hashtable.ContainsKey throws on a null
                    // key.
                    IServiceExtensions.Instance.LogSilentError(err);
                }
                return null;
            }
        }

        public static System.Security.Cryptography.X509Certificates.X509Certificate2 FindCertificate(System.Security.Cryptography.X509Certificates.X509FindType findType, object findValue, string storeName, System.Security.Cryptography.X509Certificates.StoreLocation storeLocation)
        {
            // Takes the store name as a string, so custom store names work; null or empty returns
            // null without touching any store.
            if (string.IsNullOrEmpty(storeName))
            {
                return null;
            }

            try
            {
                System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(storeName, storeLocation);
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

                // Uncached; as in the thumbprint overload, invalid certificates are not filtered
                // out and the first match wins.
                var col = store.Certificates.Find(findType, findValue, false);

                store.Close();

                if (col.Count > 0)
                {
                    return col[0];
                }
            }
            catch (System.Exception err)
            {
                IServiceExtensions.Instance.LogSilentError(err);
            }
            return null;
        }

        public static System.Security.Cryptography.X509Certificates.X509Certificate2Collection GetAllCertificatesFromStore(string storeName, System.Security.Cryptography.X509Certificates.StoreLocation storeLocation = System.Security.Cryptography.X509Certificates.StoreLocation.LocalMachine)
        {
            if (string.IsNullOrEmpty(storeName))
            {
                return new System.Security.Cryptography.X509Certificates.X509Certificate2Collection();
            }

            var store = new System.Security.Cryptography.X509Certificates.X509Store(storeName, storeLocation);

            // A store that fails to open yields an empty collection; the finally block closes the
            // store after the collection has been taken from it.
            try
            {
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);
                return store.Certificates;
            }
            catch
            {
                return new System.Security.Cryptography.X509Certificates.X509Certificate2Collection();
            }
            finally
            {
                store.Close();
            }
        }

        public static System.Security.Cryptography.X509Certificates.X509Store[] GetAllStores()
        {
            System.Collections.Generic.List<System.Security.Cryptography.X509Certificates.X509Store> stores = new System.Collections.Generic.List<System.Security.Cryptography.X509Certificates.X509Store>();
            // Builds one unopened X509Store for every pairing of StoreLocation and StoreName
            // values; callers must open them before reading.
            foreach (System.Security.Cryptography.X509Certificates.StoreLocation location in System.Enum.GetValues(typeof(System.Security.Cryptography.X509Certificates.StoreLocation)))
            {
                foreach (System.Security.Cryptography.X509Certificates.StoreName name in System.Enum.GetValues(typeof(System.Security.Cryptography.X509Certificates.StoreName)))
                {
                    stores.Add(new System.Security.Cryptography.X509Certificates.X509Store(name, location));
                }
            }

            return stores.ToArray();
        }

        public static System.Security.Cryptography.X509Certificates.X509Certificate2 InstallCertificate(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, System.Security.Cryptography.X509Certificates.StoreName storeName, System.Security.Cryptography.X509Certificates.StoreLocation storeLocation)
        {
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(storeName, storeLocation);

            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);

            // Round-trips the certificate through PFX bytes so it is reloaded with MachineKeySet,
            // Exportable and PersistKeySet, persisting any private key in the machine key set once
            // added; the reloaded instance, not the argument, is returned.
            byte[] pfxData = certificate.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Pfx);
            certificate = System.Security.Cryptography.X509Certificates.X509CertificateLoader.LoadPkcs12(pfxData,
                string.Empty,
                System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.MachineKeySet | System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable | System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.PersistKeySet,
                null);
            store.Add(certificate);

            store.Close();

            return certificate;
        }

        public static bool IsCertificateHasPrivateKey(string thumbprint, System.Security.Cryptography.X509Certificates.StoreName storeName, System.Security.Cryptography.X509Certificates.StoreLocation storeLocation)
        {
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
            {
                return false;
            }

            var certif = FindCertificate(thumbprint, storeName, storeLocation);
            // True only when the certificate is found, from the cache or the store, and carries a
            // private key.
            return certif != null && certif.HasPrivateKey;
        }

        public static bool IsValidateCertificate(string thumbprint, System.Security.Cryptography.X509Certificates.StoreName storeName, System.Security.Cryptography.X509Certificates.StoreLocation storeLocation)
        {
            if (string.IsNullOrEmpty(thumbprint) || string.IsNullOrEmpty(thumbprint))
            {
                return false;
            }

            // Only checks that the thumbprint is found in the cache or store; no chain, date or
            // trust check is made here.
            return null != FindCertificate(thumbprint, storeName, storeLocation);
        }

        public static int KeySizeToInt(CertificateKeySize value)
        {
            switch (value)
            {
                case CertificateKeySize.X384:
                    return 384;
                case CertificateKeySize.X512:
                    return 512;
                case CertificateKeySize.X1024:
                    return 1024;
                case CertificateKeySize.X2048:
                    return 2048;
                case CertificateKeySize.X4096:
                    return 4096;
                case CertificateKeySize.X8192:
                    return 8192;
                case CertificateKeySize.X16384:
                    return 16384;
                // Any other value, undefined ones included, maps to 4096.
                default:
                    return 4096;
            }
        }

        public static void SaveToPfx(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, string fileName, string password)
        {
            if (string.IsNullOrEmpty(fileName) || certificate == null)
            {
                return;
            }

            // An empty password becomes null so Export writes the PFX without a password.
            if (string.IsNullOrEmpty(password))
            {
                password = null;
            }

            // File.Create overwrites an existing file; a null or empty fileName or a null
            // certificate returns earlier without writing.
            using (System.IO.Stream stream = System.IO.File.Create(fileName))
            {
                byte[] bytes = certificate.Export(System.Security.Cryptography.X509Certificates.X509ContentType.Pfx, password);
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
            }
        }

        #endregion Methods
    }
}
