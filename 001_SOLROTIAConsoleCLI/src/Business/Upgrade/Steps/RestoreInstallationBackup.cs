/*
 * Rollback for BackupInstallation: copies the run's Backup snapshot over the installation folder
 * and always reports success.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class RestoreInstallationBackup : UpgradeStep
    {
        public RestoreInstallationBackup(UpgradeConfiguration configuration,
            bool neverFails = false,
            UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Restoring installation files...");
            // Runs when DeployContent or any later step fails, after the live files may already
            // have been deleted.
            FileUtils.CopyFiles(this.Configuration.TempFolder.TempBackupDirectory, this.Configuration.Instance.InstallationPath);
            this.LogDone();
            return true;
        }
    }
}
