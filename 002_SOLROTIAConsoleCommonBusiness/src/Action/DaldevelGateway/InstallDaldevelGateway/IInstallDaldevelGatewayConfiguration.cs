namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;

/// <summary>
/// A gateway installation, from a package given by the user when GatewayMsiFilePath is set.
/// </summary>
public interface IInstallDaldevelGatewayConfiguration : IActionConfiguration
{
    /// <summary>
    /// Where the gateway's TLS certificate comes from, and its file, key file, password or
    /// store entry; all null when the listener does not use HTTPS.
    /// </summary>
    string GatewayCertificateFilePath { get; }

    string GatewayCertificatePassword { get; }

    string GatewayCertificatePrivateKeyFilePath { get; }

    string GatewayCertificateSource { get; }

    string GatewayCertificateStoreLocation { get; }

    string GatewayCertificateStoreName { get; }

    string GatewayCertificateSubjectName { get; }

    Uri GatewayExternalUrl { get; }

    int GatewayHttpListenerPort { get; }

    Guid GatewayId { get; }

    bool GatewayListenerEnableHttps { get; }

    string GatewayMsiFilePath { get; }

    /// <summary>
    /// The provisioner's public key, given inline (base64) or as a PEM file.
    /// </summary>
    string GatewayProvisionerPublicKeyBase64 { get; }

    string GatewayProvisionerPublicKeyFilePath { get; }

    string GatewayRecordingPath { get; }

    int GatewayTcpListenerPort { get; }
}
