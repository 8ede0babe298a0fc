/*
 * Copies the Custom and Templates\Events\Custom folders from the run's Backup snapshot into the
 * freshly deployed installation, so those folders survive DeployContent's delete.
 */
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class RestoreCustomFolders : UpgradeStep
    {
        public RestoreCustomFolders(UpgradeConfiguration configuration,
            bool neverFails = false,
            UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Restoring the custom folders...");

            var foldersToRestore = new[]
            {
                "Custom",
                @"Templates\Events\Custom",
            };
            foreach (var folder in foldersToRestore)
            {
                string source = Path.Combine(this.Configuration.TempFolder.TempBackupDirectory, folder);
                string destination = Path.Combine(this.Configuration.Instance.InstallationPath, folder);
                // A folder missing from the backup is skipped. Each path is relative to both the
                // backup and installation roots, so the tree is copied back to the same place.
                if (Directory.Exists(source))
                {
                    FileUtils.CopyFiles(source, destination);
                }
            }

            this.LogDone();
            return true;
        }
    }
}
