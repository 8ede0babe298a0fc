/*
 * Fails the upgrade early when the current user cannot write to the installation path of the
 * instance being upgraded. The test itself is done by InstallationHelper, and this step only logs
 * and turns its boolean into the step result.
 */
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Models;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class CheckWritePermission : UpgradeStep
{
    public CheckWritePermission(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        LogInfo("Checking write permission...");
        
        var installationHelper = new InstallationHelper();
        var checkPermissionResult = installationHelper.CheckWritePermission(Configuration.CurrentInstanceInformation.InstallationPath);

        if (checkPermissionResult)
        {
            LogDone();
            return true;
        }

        // Returning false stops the chain before any backup or file replacement is tried.
        LogError("...You don't have write permission");
        return false;
    }
}
