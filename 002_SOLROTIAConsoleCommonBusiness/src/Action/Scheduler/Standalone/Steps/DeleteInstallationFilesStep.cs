/*
 * Final uninstall step. It empties the scheduler installation directory but keeps the directory
 * itself. A missing directory counts as success, and a failed delete is logged and returns false.
 */
using SOLROTIA.Console.Common.Business.Action.Steps;
using Daldevel.Utils;
using System;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;

public class DeleteInstallationFilesStep(InstallSchedulerStandaloneConfiguration configuration) : TaskChainStep<InstallSchedulerStandaloneConfiguration>(configuration)
{
    protected override bool Run()
    {
        return DeleteInstallationFile();
    }

    private bool DeleteInstallationFile()
    {
        var installationDirectory = Configuration.InstallationPath;
        if (!Directory.Exists(installationDirectory))
        {
            return true;
        }

        LogInfo("Deleting scheduler installation files...");

        // ignoreMissingDirectory is false because existence was checked just above.
        // doNotDeleteRoot leaves the emptied folder in place.
        if (!FileUtils.DeleteDirectory(installationDirectory, ignoreMissingDirectory: false, doNotDeleteRoot: true))
        {
            LogError("Unable to delete scheduler installation files");
            return false;
        }

        LogDone();
        return true;
    }
}
