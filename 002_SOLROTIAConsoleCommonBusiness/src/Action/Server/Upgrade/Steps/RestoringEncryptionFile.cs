/*
 * Restores encryption.config from the temporary config backup folder to the path the encryption
 * manager gives for the install path. If no backup exists it does nothing and still succeeds.
 */
using SOLROTIA.Common.Manager;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class RestoringEncryptionFile : TaskChainStep<IUpgradeConfiguration>
    {
        public RestoringEncryptionFile(IUpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<IUpgradeConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            string backupFile = Path.Combine(Configuration.TempFolder.TempBackupConfigDirectory, "encryption.config");
            if (File.Exists(backupFile))
            {
                LogInfo("Restoring the EncryptionConfig file...");
                string encryptionConfigFilePath = EncryptionConfigManager.GetConfigFilePath(Configuration.InstallationPath);
                // Its folder went with the previous content; made again as the install makes it.
                Directory.CreateDirectory(Path.GetDirectoryName(encryptionConfigFilePath));
                // The overwrite flag lets the backup replace a file already at that path instead
                // of throwing.
                File.Copy(backupFile, encryptionConfigFilePath, true);

                LogDone();
            }

            return true;
        }
    }
}
