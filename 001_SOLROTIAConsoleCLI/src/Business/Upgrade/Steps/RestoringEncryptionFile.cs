/*
 * Puts the encryption.config saved by BackupConfiguration back into the new installation,
 * overwriting any file the deployed content brought.
 */
using System.IO;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class RestoringEncryptionFile : UpgradeStep
    {
        public RestoringEncryptionFile(UpgradeConfiguration configuration,
            bool neverFails = false,
            UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            var encryptionConfigPath = Path.Combine(this.Configuration.TempFolder.TempBackupConfigDirectory, "encryption.config");
            // With no saved copy, nothing is logged and the step succeeds. UpdateEncryptionFile
            // runs next and generates or updates the file in either case.
            if (File.Exists(encryptionConfigPath))
            {
                this.LogInfo("Restoring the EncryptionConfig file...");
                var destinationPath = EncryptionConfigManager.GetConfigFilePath(this.Configuration.Instance.InstallationPath);
                File.Copy(encryptionConfigPath, destinationPath, true);
                this.LogDone();
            }

            return true;
        }
    }
}
