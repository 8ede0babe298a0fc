/*
 * Produces the collector certificate unless both a certificate path and a password were passed as
 * arguments. It creates a self-signed certificate and exports it as a PFX with a random password
 * into the collector service folder. It then records the path and password in the configuration,
 * from which the collector configuration step writes them out.
 */
using System;
using System.IO;
using System.Security;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Step for creating the collector certificate
    /// </summary>
    internal class CreateCertificate : InstallRecordingServerStep
    {
        private const string CertificateName = "CollectorCertificate";
        private readonly string certificateDistinguishedName = $"CN={CertificateName}";

        public CreateCertificate(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep = null)
            : base(config, false, rollbackStep)
        { }

        /// <summary>
        /// Create the certificate
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            // Both arguments are needed to skip; a path without a password still generates a new
            // certificate, whose path then replaces the argument in CertificatePath.
            if (!string.IsNullOrWhiteSpace(Configuration.Arguments.CertificatePath) &&
                !StringUtils.IsNullOrEmpty(Configuration.Arguments.CertificatePassword))
            {
                return true;
            }

            LogInfo("Creating certificate...");

            try
            {
                var lHelper = new CertificateHelper();
                var certificate = lHelper.CreateSelfSignedCertificate(certificateDistinguishedName, CertificateName);
                // Two 36-character GUID strings are concatenated into a 72-character random
                // password.
                var password = (Guid.NewGuid().ToString() + Guid.NewGuid()).ToSecureString();
                string certificatePath = Path.Combine(Configuration.CollectorServicePath, "CollectorCertificate.pfx");
                lHelper.ExportCertificate(certificate, certificatePath, password);
                Configuration.CertificatePath = certificatePath;
                Configuration.CertificatePassword = password;
            }
            catch (Exception e)
            {
                // Any failure from creation or export is logged in full and reported as a failed
                // step rather than thrown.
                LogError(e.ToString());
                return false;
            }

            LogDone();
            return true;
        }
    }
}
