/*
 * Finds the installed product's id from its display name, then runs msiexec quietly with /x on
 * that id. If no id is found, the step fails before msiexec runs.
 */
using System;
using System.Diagnostics;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway.Steps;

internal class UninstallMsiStep : UninstallDaldevelGatewayStep
{
    public UninstallMsiStep(UninstallDaldevelGatewayConfiguration config) : base(config, false)
    {
    }

    protected override bool Run()
    {
        LogInfo("Uninstalling Daldevel Gateway...");

        string productId = RegistryHelper.GetApplicationId("Daldevel Gateway");
        if (productId == null)
        {
            LogError("Daldevel Gateway server is not installed, it can't be uninstalled.");
            return false;
        }

        int uninstallExitCode = UninstallMsi(productId);

        // Only exit code 0 counts as success here, so the reboot-pending codes accepted by the
        // install step fail this step.
        if (uninstallExitCode != 0)
        {
            LogError($"MSI uninstall failed with exit code {uninstallExitCode}.");
            return false;
        }

        LogDone();
        return true;
    }

    /// <summary>
    /// 120000 ms, which is two minutes, before the uninstall is treated as hung.
    /// </summary>
    private const int MsiUninstallTimeoutMs = 120000;

    private int UninstallMsi(string productId)
    {
        using (Process process = new Process())
        {
            process.StartInfo.FileName = "msiexec";
            process.StartInfo.Arguments = String.Format(" /q /x {0}", productId);

            process.Start();

            // If the wait times out, the process tree is killed, a short wait follows, and -1 is
            // returned. Run then logs it as a failed exit code after the timeout message.
            if (!process.WaitForExit(MsiUninstallTimeoutMs))
            {
                LogError($"MSI uninstall timed out after {MsiUninstallTimeoutMs} ms.");
                try
                {
                    // Killing the entire tree also ends any child processes that msiexec started.
                    process.Kill(entireProcessTree: true);
                    process.WaitForExit(5000);
                }
                catch (InvalidOperationException)
                {
                    // Process already exited between the WaitForExit and Kill.
                }
                return -1;
            }

            return process.ExitCode;
        }
    }
}
