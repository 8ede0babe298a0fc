/*
 * Copies the whole temporary backup directory back over the installation path. A copy failure logs
 * the exception plus the backup location so the files can be restored by hand. The step returns
 * true either way, so the chain goes on.
 */
using Daldevel.Utils;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class RestoreInstallationBackup : TaskChainStep<IUpgradeConfiguration>
    {

        public RestoreInstallationBackup(IUpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<IUpgradeConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Restoring installation files...");

            try
            {
                FileUtils.CopyFiles(Configuration.TempFolder.TempBackupDirectory, Configuration.InstallationPath);
            }
            catch (Exception e)
            {
                // The exception is logged first, then a message that tells the user where the
                // untouched backup is.
                LogError(e);
                LogError($"Unable to restore installation file backup automatically. You will have to manually copy the installation file backup back in place. Your installation backup is located here: {Configuration.TempFolder.TempBackupDirectory}");
            }

            LogDone();

            return true;
        }
    }
}
