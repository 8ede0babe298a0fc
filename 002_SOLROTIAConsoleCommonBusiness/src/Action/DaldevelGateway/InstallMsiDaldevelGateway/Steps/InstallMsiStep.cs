/*
 * Runs msiexec with no UI to install the MSI at MsiInstallerPath from the temp folder. It waits
 * for msiexec to exit with no timeout and stores whether the exit code counts as success.
 */
using System;
using System.Diagnostics;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;

internal class InstallMsiStep : TaskChainStep<IInstallMsiDaldevelGatewayConfiguration>
{
    /// <summary>
    /// Set only by InstallMsi, so Run must call InstallMsi before reading it.
    /// </summary>
    private bool _installSucceeded;

    public InstallMsiStep(IInstallMsiDaldevelGatewayConfiguration config) : base(config)
    {
    }

    /// <summary>
    /// Reports success only when msiexec exits with a success code.
    /// </summary>
    protected override bool Run()
    {
        LogInfo("Installing Daldevel Gateway...");
        InstallMsi(Configuration.MsiInstallerPath);
        if (!_installSucceeded)
        {
            // A failed install returns false without logging an error or calling LogDone.
            return false;
        }
        LogDone();

        return true;
    }

    private void InstallMsi(string msiPath)
    {
        Process process = new Process()
        {
            StartInfo = { FileName = "msiexec", WorkingDirectory = Configuration.TempFolder }
        };

        // Quoting the path keeps a path that contains spaces as one argument.
        process.StartInfo.Arguments = String.Format(" /qn /i \"{0}\"", msiPath);
        process.Start();
        process.WaitForExit();
        // 0 = success, 3010 = success with reboot required, 1641 = success with reboot initiated.
        _installSucceeded = process.ExitCode == 0 || process.ExitCode == 3010 || process.ExitCode == 1641;
    }
}
