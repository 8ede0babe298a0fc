/*
 * Lays out the temporary folders for one run under the system temp path: a shared SOLROTIA root, a
 * per-run folder named by the start stamp, and subfolders beneath them. The constructor creates
 * the root and per-run folders. Each subfolder property creates its folder on every read, so a
 * caller that deleted one gets it back the next time it reads the path.
 */
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.CLI.Business
{
    internal class TempFolderConfiguration
    {
        public const string BackupFolderName = "Backup";
        public const string ConfigFolderName = "Config";
        public const string DBScriptsFolderName = "DBScripts";
        public const string InstallFolderName = "Install";

        public TempFolderConfiguration(string startDateTimeStamp)
        {
            this.StartDateStamp = startDateTimeStamp;
            this.ConfigureTempFolder();
        }

        public string StartDateStamp { get; private set; }

        public string TempBackupConfigDirectory
        {
            get
            {
                var result = FileUtils.Combine(this.TempServerDirectory, ConfigFolderName);
                FileUtils.EnsureDirectoryExists(result);
                return result;
            }
        }

        /// <summary>
        /// Backup and Config sit in the per-run folder, as in %TEMP%\SOLROTIA\&lt;stamp&gt;\Backup.
        /// </summary>
        public string TempBackupDirectory
        {
            get
            {
                var result = FileUtils.Combine(this.TempServerDirectory, BackupFolderName);
                FileUtils.EnsureDirectoryExists(result);
                return result;
            }
        }

        public string TempDBScriptDirectory
        {
            get
            {
                var result = FileUtils.Combine(this.TempInstallationDirectory, DBScriptsFolderName);
                FileUtils.EnsureDirectoryExists(result);
                return result;
            }
        }

        /// <summary>
        /// Install and its DBScripts child sit directly under the shared root, not in the per-run
        /// folder, so every run reuses %TEMP%\SOLROTIA\Install.
        /// </summary>
        public string TempInstallationDirectory
        {
            get
            {
                var result = FileUtils.Combine(this.TempRootServerDirectory, InstallFolderName);
                FileUtils.EnsureDirectoryExists(result);
                return result;
            }
        }

        public string TempRootServerDirectory { get; private set; }

        public string TempServerDirectory { get; private set; }

        /// <summary>
        /// Path.GetFullPath normalises the combined temp path before it is stored as the root.
        /// </summary>
        private void ConfigureTempFolder()
        {
            var root = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "SOLROTIA"));
            FileUtils.EnsureDirectoryExists(root);
            this.TempRootServerDirectory = root;
            // With a stamp such as 2020-05-04-13-07, the per-run folder is
            // %TEMP%\SOLROTIA\2020-05-04-13-07. Two runs started in the same minute share the same
            // folder.
            var temp = Path.Combine(root, this.StartDateStamp);
            FileUtils.EnsureDirectoryExists(temp);
            this.TempServerDirectory = temp;
        }
    }
}
