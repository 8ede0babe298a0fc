/*
 * Install step that binds a certificate to the website's HTTPS binding in IIS, and does nothing
 * when HTTPS is disabled. The certificate is imported from the given file when both a path and a
 * password are set; otherwise a self-signed one is created. In either case its store and hash are
 * recorded on the configuration before the binding is set.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using System.Security.Cryptography.X509Certificates;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps.BasicInstallation
{
    internal class ImportCertificateIIS : InstallStep
    {
        public ImportCertificateIIS(InstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration>? rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            CertificateHelper = new CertificateHelper();
            IISHelper = new IISHelper();
        }

        private CertificateHelper CertificateHelper { get; set; }

        private IISHelper IISHelper { get; set; }

        protected override bool Run()
        {
            // When HTTPS is disabled, the step succeeds without creating, importing or binding
            // anything.
            if (Configuration.Arguments.DisableHttps)
            {
                return true;
            }

            Logger.LogInfo($"Importing certificate in IIS...");
            (byte[] certificateHash, string certificateStore) = GetCertificate();
            // When the website protocol is not https, GetCertificate gives null for both the hash
            // and the store, and those nulls are passed to the binding call.
            IISHelper.SetHttpsBindingCertificate(Configuration.WebsiteName, certificateHash, certificateStore);
            Logger.LogInfo("Certificate imported successfully...");

            return true;
        }

        private (byte[] certificateHash, string certificateStore) CreateSelfSignedCertificate()
        {
            (byte[] certificateHash, string certificateStore, StoreLocation certificateLocation) = CertificateHelper.CreateSelfSignedCertificate();
            // The store and hash are recorded on the configuration; the store location returned by
            // the helper is not used.
            Configuration.NewCertificateStore = certificateStore;
            Configuration.NewCertificateHash = certificateHash;
            return (Configuration.NewCertificateHash, certificateStore);
        }

        private (byte[]? certificateHash, string? certificateStore) GetCertificate()
        {
            // string.Equals is ordinal and case-sensitive, so "HTTPS" or "Https" does not match
            // and no certificate is produced.
            if (!Configuration.WebsiteProtocol.Equals("https"))
            {
                return (null, null);
            }

            // Both a path and a password are required, so a path with a blank password falls
            // through to a self-signed certificate.
            if (!string.IsNullOrWhiteSpace(Configuration.Arguments.CertificatePath) && !string.IsNullOrWhiteSpace(Configuration.Arguments.CertificatePassword))
            {
                return ImportExistingCertificate(Configuration.Arguments.CertificatePath, Configuration.Arguments.CertificatePassword);
            }

            return CreateSelfSignedCertificate();
        }

        private (byte[] certificateHash, string certificateStore) ImportExistingCertificate(string path, string password)
        {
            (byte[] certificateHash, string certificateStore, StoreLocation certificateLocation) = CertificateHelper.ImportExistingCertificate(path, password);
            // Records the imported certificate's store and hash on the configuration in the same
            // way as the self-signed path.
            Configuration.NewCertificateStore = certificateStore;
            Configuration.NewCertificateHash = certificateHash;
            return (Configuration.NewCertificateHash, certificateStore);
        }
    }
}
