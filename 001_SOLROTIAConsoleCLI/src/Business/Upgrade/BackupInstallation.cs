/*
 * Snapshots the whole installation folder into the run's Backup temp folder, which
 * RestoreInstallationBackup copies back on rollback.
 */
using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class BackupInstallation : UpgradeStep
    {
        public BackupInstallation(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Backing up files...");
            // Clearing the folder first keeps files from an earlier run in the same minute out of
            // the snapshot; the property read on the next line recreates the folder.
            FileUtils.DeleteDirectory(this.Configuration.TempFolder.TempBackupDirectory);

            FileUtils.CopyFiles(this.Configuration.Instance.InstallationPath, this.Configuration.TempFolder.TempBackupDirectory);
            this.LogDone();
            return true;
        }
    }
}
