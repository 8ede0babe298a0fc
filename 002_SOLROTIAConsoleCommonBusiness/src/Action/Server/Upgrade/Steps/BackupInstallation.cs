/*
 * Snapshots the whole installation directory into the temporary backup directory before the
 * upgrade changes anything.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class BackupInstallation : TaskChainStep<IUpgradeConfiguration>
{
    public BackupInstallation(IUpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<IUpgradeConfiguration> rollbackStep = null) 
        : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        LogInfo("Backing up files...");

        // Clearing the target first stops files left by an earlier backup from mixing with this
        // snapshot.
        FileUtils.DeleteDirectory(Configuration.TempFolder.TempBackupDirectory, false);
        FileUtils.CopyFiles(Configuration.InstallationPath, Configuration.TempFolder.TempBackupDirectory);

        LogDone();
        return true;
    }
}
