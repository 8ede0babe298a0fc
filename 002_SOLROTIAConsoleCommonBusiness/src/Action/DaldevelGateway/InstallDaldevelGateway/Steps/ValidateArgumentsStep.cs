using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;

/// <summary>
/// Checks the gateway settings before anything is downloaded or changed: the files given exist,
/// the external URL is absolute and the listener ports are valid and distinct. An invalid
/// argument throws <see cref="InvalidCommandArgumentException"/> naming it.
/// </summary>
internal class ValidateArgumentsStep : InstallDaldevelGatewayStep
{
    public ValidateArgumentsStep(IInstallDaldevelGatewayConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Validating Arguments...");

        ValidateOptionalFile(nameof(Configuration.GatewayMsiFilePath), Configuration.GatewayMsiFilePath);
        ValidateExternalUrl();
        ValidatePort(nameof(Configuration.GatewayHttpListenerPort), Configuration.GatewayHttpListenerPort);
        ValidatePort(nameof(Configuration.GatewayTcpListenerPort), Configuration.GatewayTcpListenerPort);
        if (Configuration.GatewayHttpListenerPort == Configuration.GatewayTcpListenerPort)
        {
            throw new InvalidCommandArgumentException(nameof(Configuration.GatewayTcpListenerPort), $"The HTTP and TCP listeners can't share port {Configuration.GatewayTcpListenerPort}.");
        }

        ValidateOptionalFile(nameof(Configuration.GatewayProvisionerPublicKeyFilePath), Configuration.GatewayProvisionerPublicKeyFilePath);
        if (Configuration.GatewayListenerEnableHttps)
        {
            ValidateCertificate();
        }

        LogDone();
        return true;
    }

    private static void ValidateOptionalFile(string argumentName, string filePath)
    {
        if (!string.IsNullOrEmpty(filePath) && !File.Exists(filePath))
        {
            throw new InvalidCommandArgumentException(argumentName, $"{argumentName} doesn't exists: {filePath}");
        }
    }

    private static void ValidatePort(string argumentName, int port)
    {
        if (port < 1 || port > 65535)
        {
            throw new InvalidCommandArgumentException(argumentName, $"{argumentName} must be between 1 and 65535: {port}");
        }
    }

    private void ValidateCertificate()
    {
        if (string.Equals(Configuration.GatewayCertificateSource, GatewayCertificateSource.WindowsStore.ToString(), StringComparison.OrdinalIgnoreCase))
        {
            if (string.IsNullOrWhiteSpace(Configuration.GatewayCertificateSubjectName))
            {
                throw new InvalidCommandArgumentException(nameof(Configuration.GatewayCertificateSubjectName), "A certificate subject name is required with a Windows store certificate.");
            }

            return;
        }

        if (string.IsNullOrEmpty(Configuration.GatewayCertificateFilePath))
        {
            throw new InvalidCommandArgumentException(nameof(Configuration.GatewayCertificateFilePath), "A certificate file is required when HTTPS is enabled.");
        }

        ValidateOptionalFile(nameof(Configuration.GatewayCertificateFilePath), Configuration.GatewayCertificateFilePath);
        ValidateOptionalFile(nameof(Configuration.GatewayCertificatePrivateKeyFilePath), Configuration.GatewayCertificatePrivateKeyFilePath);
    }

    private void ValidateExternalUrl()
    {
        Uri url;
        try
        {
            url = Configuration.GatewayExternalUrl;
        }
        catch (Exception ex) when (ex is UriFormatException || ex is ArgumentNullException)
        {
            throw new InvalidCommandArgumentException(nameof(Configuration.GatewayExternalUrl), $"{nameof(Configuration.GatewayExternalUrl)} is not a valid URL: {ex.Message}");
        }

        if (url == null || !url.IsAbsoluteUri)
        {
            throw new InvalidCommandArgumentException(nameof(Configuration.GatewayExternalUrl), $"{nameof(Configuration.GatewayExternalUrl)} must be an absolute URL.");
        }
    }
}
