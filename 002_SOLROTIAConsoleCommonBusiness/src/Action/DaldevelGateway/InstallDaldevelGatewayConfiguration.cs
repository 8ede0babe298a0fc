using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Task arguments for installing a new Daldevel Gateway service.
/// </summary>
public class InstallDaldevelGatewayConfiguration : InstallMsiDaldevelGatewayConfiguration, IInstallDaldevelGatewayConfiguration
{
    /// <summary>
    /// A random fallback id is created once per configuration, so GatewayId returns the same Guid
    /// every time it is read.
    /// </summary>
    private readonly Guid gatewayId = Guid.NewGuid();
    /// <summary>
    /// This value is parsed on first use and cached. A missing or malformed URL throws
    /// UriFormatException or ArgumentNullException at that point, not in the constructor.
    /// </summary>
    private Uri? gatewayExternalUrl;

    /// <summary>
    /// Creates a new instance of the <see cref="InstallDaldevelGatewayConfiguration" /> class.
    /// </summary>
    /// <param name="arguments">Console arguments provided by the user.</param>
    /// <param name="logger">The logger.</param>
    public InstallDaldevelGatewayConfiguration(InstallDaldevelGatewayArguments arguments, Helper.Log.ILogger logger) : base(arguments, logger)
    {
        Arguments = arguments;
        // Using ticks as the folder name gives each run its own folder, for example
        // %TEMP%\DaldevelGateway\638500000000000000. The base constructor has already created a
        // different folder, and this one replaces it.
        TempFolder = Path.Combine(Path.GetTempPath(), "DaldevelGateway", DateTime.Now.Ticks.ToString());
        FileUtils.EnsureDirectoryExists(TempFolder);
    }

    /// <summary>
    /// Console arguments provided by the user.
    /// </summary>
    public new InstallDaldevelGatewayArguments Arguments { get; }

    /// <summary>
    /// Path to the TLS certificate file for gateway listeners.
    /// </summary>
    public string GatewayCertificateFilePath => Arguments.GatewayCertificateFilePath!;

    /// <summary>
    /// Optional password for the file provided via <see cref="GatewayCertificateFilePath"/>.
    /// </summary>
    public string GatewayCertificatePassword => Arguments.GatewayCertificatePassword!;

    /// <summary>
    /// Path to the TLS certificate private key file.
    /// </summary>
    public string GatewayCertificatePrivateKeyFilePath => Arguments.GatewayCertificatePrivateKeyFilePath!;

    /// <summary>
    /// Source of the certificate (.pfx, Store).
    /// </summary>
    public string GatewayCertificateSource => Arguments.GatewayCertificateSource!;

    /// <summary>
    /// Store location of the certificate (CurrentUser, LocalMachine) in the Windows certificate store.
    /// </summary>
    public string GatewayCertificateStoreLocation => Arguments.GatewayCertificateStoreLocation!;

    /// <summary>
    /// Store name of the certificate (My, Root) in the Windows certificate store.
    /// </summary>
    public string GatewayCertificateStoreName => Arguments.GatewayCertificateStoreName!;

    /// <summary>
    /// Subject name of the certificate provided via <see cref="GatewayCertificateStoreName"/>.
    /// </summary>
    public string GatewayCertificateSubjectName => Arguments.GatewayCertificateSubjectName!;

    /// <summary>
    /// The URL of the gateway.
    /// </summary>
    public Uri GatewayExternalUrl => gatewayExternalUrl ??= new Uri(Arguments.GatewayExternalUrl);

    /// <summary>
    /// The HTTP port the gateway listen on.
    /// </summary>
    public int GatewayHttpListenerPort => Arguments.GatewayHttpListenerPort;

    /// <summary>
    /// The ID to identify the gateway. A random UUID is generated if not specified.
    /// </summary>
    public Guid GatewayId => Guid.TryParse(Arguments.GatewayId!, out var gw) ? gw : gatewayId;

    /// <summary>
    /// Set to true to enable HTTPS listeners.
    /// </summary>
    public bool GatewayListenerEnableHttps => Arguments.GatewayListenerEnableHttps;


    /// <summary>
    /// The full path for verifying MSI file signature.
    /// </summary>
    public string GatewayMsiFilePath => Arguments.GatewayMsiFilePath!;

    /// <summary>
    /// The public key, as a base64-encoded string, to use for token verification.
    /// </summary>
    public string GatewayProvisionerPublicKeyBase64 => Arguments.GatewayProvisionerPublicKeyBase64!;

    /// <summary>
    /// The path to the provisioner public key file.
    /// </summary>
    public string GatewayProvisionerPublicKeyFilePath => Arguments.GatewayProvisionerPublicKeyFilePath!;

    /// <summary>
    /// Path to folder to store the recorded sessions.
    /// </summary>
    public string GatewayRecordingPath => Arguments.GatewayRecordingPath!;

    /// <summary>
    /// Release type for Gateway updates.
    /// </summary>
    public ReleaseType GatewayReleaseType => DaldevelGatewayHelper.ParseGatewayReleaseType(Arguments.GatewayReleaseType!);

    /// <summary>
    /// The TCP port the gateway listen on.
    /// </summary>
    public int GatewayTcpListenerPort => Arguments.GatewayTcpListenerPort;

    /// <summary>
    /// The installation path for the MSI.
    /// </summary>
    public string MsiInstallerPath
    {
        get
        {
            // An empty or whitespace path means the installer is downloaded into TempFolder under
            // a fixed file name.
            if (string.IsNullOrWhiteSpace(Arguments.GatewayMsiFilePath))
            {
                return Path.Combine(TempFolder, "DaldevelGateway.msi");
            }

            // A path supplied by the user is returned unchanged, without being resolved or checked
            // for existence.
            return Arguments.GatewayMsiFilePath;
        }
    }

    /// <summary>
    /// Path to the temp folder to download gateway installer file.
    /// </summary>
    public string TempFolder { get; private set; }
}
