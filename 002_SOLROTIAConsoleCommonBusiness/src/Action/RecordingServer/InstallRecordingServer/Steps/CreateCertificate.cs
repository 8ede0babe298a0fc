/*
 * Produces a self-signed certificate unless both a certificate path and a password were passed as
 * arguments. The certificate is exported as a password-protected PFX into the collector service
 * folder. Its path and password are then stored on the configuration for the collector
 * configuration step to read. Any exception is logged and turns into a failed step.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateCertificate : InstallRecordingServerStep
    {
        private const string CertificateName = "CollectorCertificate";
        private readonly string certificateDistinguishedName = $"CN={CertificateName}";

        public CreateCertificate(
            InstallRecordingServerConfiguration config,
            InstallRecordingServerStep rollbackStep = null) : base(config, false, rollbackStep)
        {
        }


        protected override bool Run()
        {
            // Both arguments are needed to skip. If only one was given, a new certificate is
            // created and its path and password override that argument through the setters.
            if (!string.IsNullOrWhiteSpace(Configuration.Arguments.CertificatePath) && !string.IsNullOrWhiteSpace(Configuration.Arguments.CertificatePassword))
            {
                return true; // Skip certificate creation if credentials are provided
            }

            LogInfo("Creating certificate...");

            try
            {
                CertificateHelper certHelper = new();
                X509Certificate2 certificate =
                    certHelper.CreateSelfSignedCertificate(certificateDistinguishedName, CertificateName);
                // Two concatenated GUID strings of 36 characters each give a 72-character random
                // password.
                string passwordString = Guid.NewGuid().ToString() + Guid.NewGuid().ToString();
                string certificatePath = Path.Combine(Configuration.CollectorServicePath, "CollectorCertificate.pfx");

                certHelper.ExportCertificate(certificate, certificatePath, passwordString.ToSecureString());

                Configuration.CertificatePath = certificatePath;
                Configuration.CertificatePassword = passwordString;
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
                return false;
            }

            LogDone();
            return true;
        }
    }
}
