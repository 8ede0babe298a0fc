using System;
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    /// <summary>
    /// Creates the SOLROTIA temp root and its per-run subfolder as soon as it is constructed, so both
    /// paths exist before any property is read.
    /// </summary>
    class TempFolderConfiguration
    {
        public string StartDateStamp { get; private set; }
        public const string BackupFolderName = "Backup";
        public const string ConfigFolderName = "Config";
        public const string DBScriptsFolderName = "DBScripts";
        public const string InstallFolderName = "Install";

        public TempFolderConfiguration(string startDateTimeStamp)
        {
            StartDateStamp = startDateTimeStamp;
            ConfigureTempFolder();
        }

        /// <summary>
        /// Config and Backup sit under the per-run folder, and each getter creates its folder on
        /// every read.
        /// </summary>
        public string TempBackupConfigDirectory
        {
            get
            {
                var tempConfigPath = FileUtils.Combine(TempServerDirectory, ConfigFolderName);
                FileUtils.EnsureDirectoryExists(tempConfigPath);
                return tempConfigPath;
            }
        }

        public string TempBackupDirectory
        {
            get
            {
                var tempBackupPath = FileUtils.Combine(TempServerDirectory, BackupFolderName);
                FileUtils.EnsureDirectoryExists(tempBackupPath);
                return tempBackupPath;
            }
        }

        /// <summary>
        /// DBScripts goes under Install, which is shared by all runs under the SOLROTIA root rather than
        /// kept per run.
        /// </summary>
        public string TempDBScriptDirectory
        {
            get
            {
                var tempDBScriptPath = FileUtils.Combine(TempInstallationDirectory, DBScriptsFolderName);
                FileUtils.EnsureDirectoryExists(tempDBScriptPath);
                return tempDBScriptPath;
            }
        }

        public string TempInstallationDirectory
        {
            get
            {
                var tempInstallPath = FileUtils.Combine(TempRootServerDirectory, InstallFolderName);
                FileUtils.EnsureDirectoryExists(tempInstallPath);
                return tempInstallPath;
            }
        }

        public string TempRootServerDirectory { get; private set; }
        public string TempServerDirectory { get; private set; }

        /// <summary>
        /// StartDateStamp must be set before this runs, because it names the per-run subfolder, for
        /// example %TEMP%\SOLROTIA\&lt;stamp&gt;.
        /// </summary>
        private void ConfigureTempFolder()
        {
            var tempRootServerPath = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "SOLROTIA"));
            FileUtils.EnsureDirectoryExists(tempRootServerPath);
            TempRootServerDirectory = tempRootServerPath;
            var tempServerPath = Path.Combine(tempRootServerPath, StartDateStamp);
            FileUtils.EnsureDirectoryExists(tempServerPath);
            TempServerDirectory = tempServerPath;
        }
    }
}
