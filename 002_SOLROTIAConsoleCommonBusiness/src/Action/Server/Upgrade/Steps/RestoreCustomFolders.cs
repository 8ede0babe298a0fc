/*
 * Copies the Custom folder and the nested Templates\Events\Custom folder from the temporary backup
 * into the installation path. Any folder without a backup is skipped, and the step always reports
 * success.
 */
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class RestoreCustomFolders : UpgradeStep
    {
        public RestoreCustomFolders(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Restoring the custom folders...");

            // Each relative path is joined to both the backup directory and the install path. The
            // second entry uses a backslash separator.
            var customFolders = new[] { "Custom", @"Templates\Events\Custom" };
            foreach (var customFolder in customFolders)
            {
                var customBackupPath = Path.Combine(Configuration.TempFolder.TempBackupDirectory, customFolder);
                var customInstallPath = Path.Combine(Configuration.CurrentInstanceInformation.InstallationPath, customFolder);

                if (Directory.Exists(customBackupPath))
                {
                    FileUtils.CopyFiles(customBackupPath, customInstallPath);
                }
            }

            LogDone();

            return true;
        }
    }
}
