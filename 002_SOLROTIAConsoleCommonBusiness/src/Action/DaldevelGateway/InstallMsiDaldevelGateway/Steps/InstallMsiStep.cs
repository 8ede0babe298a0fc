using System;
using System.Diagnostics;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway.Steps;

internal class InstallMsiStep : TaskChainStep<IInstallMsiDaldevelGatewayConfiguration>
{
    public InstallMsiStep(IInstallMsiDaldevelGatewayConfiguration config) : base(config)
    {
    }

    /// <summary>
    /// Always reports success; the msiexec exit code is not read.
    /// </summary>
    protected override bool Run()
    {
        LogInfo("Installing Daldevel Gateway...");
        InstallMsi(Configuration.MsiInstallerPath);
        LogDone();

        return true;
    }

    private void InstallMsi(string msiPath)
    {
        Process process = new Process()
        {
            StartInfo = { FileName = "msiexec", WorkingDirectory = Configuration.TempFolder }
        };

        // /qn installs with no UI; quotes keep paths with spaces as one argument.
        process.StartInfo.Arguments = String.Format(" /qn /i \"{0}\"", msiPath);
        process.Start();
        // Blocks with no timeout until msiexec exits.
        process.WaitForExit();
    }
}
