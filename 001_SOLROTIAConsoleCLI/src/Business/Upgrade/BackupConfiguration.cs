/*
 * Copies the installation's web.config, and its encryption.config when one exists, into the run's
 * Config temp folder so that later steps can restore them.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class BackupConfiguration : UpgradeStep
    {
        public BackupConfiguration(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Backing up the configuration...");

            if (EncryptionConfigManager.EncryptionFileExist(this.Configuration.Instance.InstallationPath))
            {
                var encryptionConfigPath =
                    EncryptionConfigManager.GetConfigFilePath(this.Configuration.Instance.InstallationPath);
                var destinationPath =
                    Path.Combine(this.Configuration.TempFolder.TempBackupConfigDirectory, "encryption.config");
                if (File.Exists(encryptionConfigPath))
                {
                    File.Copy(encryptionConfigPath, destinationPath, true);
                }
            }

            // File.Copy throws if web.config is missing. This step is not NeverFails, so that
            // exception fails the chain and the rollbacks of earlier steps, such as restarting
            // IIS, run.
            File.Copy(this.Configuration.ConfigFileName, this.Configuration.BackupConfigFileName, true);

            this.LogDone();
            return true;
        }
    }
}
