/*
 * Opens Windows Explorer with the recovery kit path selected. Any failure to start the process is
 * ignored, so this step always succeeds.
 */
using System;
using System.Diagnostics;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit.Steps;

internal class OpenFolder : TaskChainStep<DownloadRecoveryKitConfiguration>
{
    public OpenFolder(DownloadRecoveryKitConfiguration configuration) : base(configuration, false, null)
    {
    }

    protected override bool Run()
    {
        LogInfo("Opening folder");
        try
        {
            Process.Start("explorer.exe", "/select, " + this.Configuration.RecoveryKitPath);
        }
        catch
        {
            /* ignored */
        }

        return true;
    }
}
