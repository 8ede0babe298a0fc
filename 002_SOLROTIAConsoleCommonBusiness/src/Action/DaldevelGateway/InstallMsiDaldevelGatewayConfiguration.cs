using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Task arguments for installing new Daldevel Gateway.
/// </summary>
public class InstallMsiDaldevelGatewayConfiguration : IInstallMsiDaldevelGatewayConfiguration
{
    /// <summary>
    /// The latest version is resolved lazily, so the repository is queried only when the installer
    /// is downloaded. A local MSI path avoids that lookup.
    /// </summary>
    private readonly Lazy<GatewayProductVersion> latestVersion;

    /// <summary>
    /// Creates a new instance of the <see cref="InstallMsiDaldevelGatewayConfiguration" /> class.
    /// </summary>
    /// <param name="arguments">Console arguments provided by the user.</param>
    /// <param name="logger">The logger.</param>
    public InstallMsiDaldevelGatewayConfiguration(InstallMsiDaldevelGatewayArguments arguments, Helper.Log.ILogger logger)
    {
        Arguments = arguments;
        Logger = logger;
        // Each run gets a tick-stamped folder, so downloads from separate runs never overwrite
        // each other.
        TempFolder = Path.Combine(Path.GetTempPath(), "DaldevelGateway", DateTime.Now.Ticks.ToString());
        FileUtils.EnsureDirectoryExists(TempFolder);
        // The release type is read when the value is first needed. An invalid release type
        // therefore fails at that point, not during construction.
        latestVersion = new Lazy<GatewayProductVersion>(() => GatewayVersionRepository.GetLatestVersion(GatewayReleaseType));
    }

    /// <summary>
    /// Console arguments provided by the user.
    /// </summary>
    public InstallMsiDaldevelGatewayArguments Arguments { get; }

    /// <summary>
    /// Information about the latest available Daldevel Gateway update version.
    /// </summary>
    public GatewayProductVersion GatewayLatestVersion => latestVersion.Value;

    /// <summary>
    /// The full path for verifying MSI file signature.
    /// </summary>
    public string GatewayMsiFilePath => Arguments.GatewayMsiFilePath!;

    /// <summary>
    /// Release type for Gateway updates.
    /// </summary>
    public ReleaseType GatewayReleaseType => DaldevelGatewayHelper.ParseGatewayReleaseType(Arguments.GatewayReleaseType!);

    /// <summary>
    /// The log.
    /// </summary>
    public Helper.Log.ILogger Logger { get; }

    /// <summary>
    /// The installation path for the MSI.
    /// </summary>
    public string MsiInstallerPath
    {
        get
        {
            if (string.IsNullOrWhiteSpace(Arguments.GatewayMsiFilePath))
            {
                return Path.Combine(TempFolder, "DaldevelGateway.msi");
            }

            return Arguments.GatewayMsiFilePath;
        }
    }

    /// <summary>
    /// Path to the temp folder to download gateway installer file.
    /// </summary>
    public string TempFolder { get; private set; }

    /// <summary>
    /// This explicit implementation exposes the typed arguments through the base interface.
    /// </summary>
    SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;
}
