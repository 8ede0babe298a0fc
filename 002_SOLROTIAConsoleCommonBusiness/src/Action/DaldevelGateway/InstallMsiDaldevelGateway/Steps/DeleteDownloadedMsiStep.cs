/*
 * Deletes the installer file at MsiInstallerPath if it exists. If the file is missing, the step
 * logs nothing and still returns true.
 */
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;

internal class DeleteDownloadedMsiStep : InstallMsiDaldevelGatewayStep
{
    public DeleteDownloadedMsiStep(IInstallMsiDaldevelGatewayConfiguration config) : base(config)
    {
    }

    protected override bool Run()
    {
        if (File.Exists(Configuration.MsiInstallerPath))
        {
            LogInfo("Deleting downloaded files...");
            File.Delete(Configuration.MsiInstallerPath);
            LogDone();
        }

        return true;
    }
}
