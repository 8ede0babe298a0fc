namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;

/// <summary>
/// Downloads the installer of the latest gateway release of the chosen release type to
/// MsiInstallerPath. The rollback step given by the caller removes the download if a later step
/// fails.
/// </summary>
internal class DownloadMsiStep : InstallMsiDaldevelGatewayStep
{
    public DownloadMsiStep(IInstallMsiDaldevelGatewayConfiguration configuration, TaskChainStep<IInstallMsiDaldevelGatewayConfiguration> rollbackStep = null) : base(configuration, false, rollbackStep)
    {
    }

    protected override bool Run()
    {
        var latestVersion = Configuration.GatewayLatestVersion;
        if (latestVersion == null)
        {
            LogError("No Daldevel Gateway version is available for download.");
            return false;
        }

        LogInfo($"Downloading Daldevel Gateway {latestVersion.Version}...");
        latestVersion.DownloadMsiFile(Configuration.MsiInstallerPath);
        LogDone();

        return true;
    }
}
