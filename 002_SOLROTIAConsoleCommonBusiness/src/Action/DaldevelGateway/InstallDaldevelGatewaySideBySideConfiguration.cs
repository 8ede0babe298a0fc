using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Task arguments for installing a gateway beside the server instance found at SOLROTIAPath. The
/// gateway listens in plain HTTP behind the instance's web server, is reached through the
/// instance's access URI and trusts the instance's gateway public key.
/// </summary>
public class InstallDaldevelGatewaySideBySideConfiguration : SOLROTIAServerConfiguration<InstallDaldevelGatewaySideBySideArguments>,
    IInstallDaldevelGatewaySideBySideConfiguration, IInstallDaldevelGatewayConfiguration, IInstallMsiDaldevelGatewayConfiguration
{
    /// <summary>
    /// Created once per configuration, so every step reads the same id.
    /// </summary>
    private readonly Guid gatewayId = Guid.NewGuid();
    private readonly Lazy<GatewayProductVersion> latestVersion;

    /// <summary>
    /// Creates a new instance of the <see cref="InstallDaldevelGatewaySideBySideConfiguration" /> class.
    /// </summary>
    /// <param name="arguments">Console arguments provided by the user.</param>
    /// <param name="logger">The logger.</param>
    public InstallDaldevelGatewaySideBySideConfiguration(InstallDaldevelGatewaySideBySideArguments arguments, ILogger logger) : base(arguments, logger)
    {
        // Each run gets its own download folder, named after the current ticks.
        TempFolder = Path.Combine(Path.GetTempPath(), "DaldevelGateway", DateTime.Now.Ticks.ToString());
        FileUtils.EnsureDirectoryExists(TempFolder);
        latestVersion = new Lazy<GatewayProductVersion>(() => GatewayVersionRepository.GetLatestVersion(GatewayReleaseType));
    }

    public string GatewayCertificateFilePath => null;

    public string GatewayCertificatePassword => null;

    public string GatewayCertificatePrivateKeyFilePath => null;

    public string GatewayCertificateSource => null;

    public string GatewayCertificateStoreLocation => null;

    public string GatewayCertificateStoreName => null;

    public string GatewayCertificateSubjectName => null;

    /// <summary>
    /// The instance's access URI; reading it needs the instance's settings.
    /// </summary>
    public Uri GatewayExternalUrl => new Uri(CurrentInstanceInformation.AppSettings.AccessUri);

    public int GatewayHttpListenerPort => Arguments.GatewayHttpListenerPort;

    public Guid GatewayId => gatewayId;

    public GatewayProductVersion GatewayLatestVersion => latestVersion.Value;

    public bool GatewayListenerEnableHttps => false;

    public string GatewayMsiFilePath => Arguments.GatewayMsiFilePath;

    public string GatewayProvisionerPublicKeyBase64 => RsaKeyHelper.PemtoBase64Format(CurrentInstanceInformation.AppSettings.GatewayPublicKey, "PUBLIC KEY");

    public string GatewayProvisionerPublicKeyFilePath => null;

    public string GatewayRecordingPath => Arguments.GatewayRecordingPath;

    public ReleaseType GatewayReleaseType => DaldevelGatewayHelper.ParseGatewayReleaseType(Arguments.GatewayReleaseType);

    public string GatewayServerDescription => Arguments.GatewayServerDescription;

    public string GatewayServerName => Arguments.GatewayServerName;

    public int GatewayTcpListenerPort => Arguments.GatewayTcpListenerPort;

    /// <summary>
    /// The downloaded installer in TempFolder, or the installer given by the user as is.
    /// </summary>
    public string MsiInstallerPath => string.IsNullOrWhiteSpace(Arguments.GatewayMsiFilePath) ? Path.Combine(TempFolder, "DaldevelGateway.msi") : Arguments.GatewayMsiFilePath;

    public string TempFolder { get; }
}
