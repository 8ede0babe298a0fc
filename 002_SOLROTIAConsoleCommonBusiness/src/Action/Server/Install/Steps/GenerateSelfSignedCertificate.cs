/*
 * Creates a self-signed HTTPS certificate on request, trusts it on the machine and records its
 * thumbprint in the Kestrel arguments. Run does nothing and succeeds when HTTPS is disabled or no
 * certificate generation was asked for.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using System.Security.Cryptography.X509Certificates;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class GenerateSelfSignedCertificate : InstallStep
{
    private CertificateHelper CertificateHelper { get; set; }
    private readonly KestrelAdvancedInstallArguments kestrelArguments;

    public GenerateSelfSignedCertificate(KestrelInstallConfiguration configuration, bool neverFails = false, TaskChainStep<InstallConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
        CertificateHelper = new CertificateHelper();
        kestrelArguments = configuration.KestrelArguments;
    }

    protected override bool Run()
    {
        // Either switch alone skips the step and reports success, so no certificate is made and
        // any thumbprint already given stays as it is.
        if (Configuration.Arguments.DisableHttps || !kestrelArguments.GenerateSelfSignedCertificate)
        {
            return true;
        }
        LogInfo("Create self signed certificate...");

        var certificate = CertificateHelper.CreateCustomSelfSignedCertificate($"CN={kestrelArguments.StoreCertificateSubject}", $"{kestrelArguments.SOLROTIAServerName} (Self-Signed Certificate)");
        string thumbprint = certificate.Item1;
        X509Certificate2 certificateFile = certificate.certificate;

        // A null thumbprint signals failure, and the certificate is then neither trusted nor
        // recorded.
        if (thumbprint == null)
        {
            LogError($"Error when trying to generate self-signed certificate.");
            return false;
        }

        CertificateHelper.AddCertificateToTrustedRootStore(certificateFile);

        // This writes into the same arguments object that the configuration holds, so anything
        // that later reads StoreCertificateThumbprint gets the new certificate.
        kestrelArguments.StoreCertificateThumbprint = thumbprint;

        LogDone();
        return true;
    }
}
