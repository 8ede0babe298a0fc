/*
 * Copies the encryption config and the listed configuration files into the temporary backup config
 * directory. It works on the IUpgradeConfiguration interface rather than UpgradeStep, so it
 * depends only on the paths that interface exposes. Files that do not exist are skipped without
 * error, and existing backups are overwritten.
 */
using SOLROTIA.Console.Common.Business.Models;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class BackupConfiguration : TaskChainStep<IUpgradeConfiguration>
{
    public BackupConfiguration(IUpgradeConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Backing up the configuration...");

        if (SOLROTIA.Common.Manager.EncryptionConfigManager.EncryptionFileExist(Configuration.InstallationPath))
        {
            var encryptionConfigFilePath = SOLROTIA.Common.Manager.EncryptionConfigManager.GetConfigFilePath(Configuration.InstallationPath);
            var backupEncryptionConfigFilePath = Path.Combine(Configuration.TempFolder.TempBackupConfigDirectory, "encryption.config");
            // The manager's existence check is followed by a direct file check, and the copy runs
            // only when both pass.
            if (File.Exists(encryptionConfigFilePath))
            {
                File.Copy(encryptionConfigFilePath, backupEncryptionConfigFilePath, true);
            }
        }

        // Each entry pairs a source path with its backup path, and missing sources are filtered
        // out first. Copies overwrite, so rerunning the step refreshes the backup.
        foreach (var configFile in Configuration.ConfigurationBackupFiles.Where(file => File.Exists(file.ConfigurationFileName)))
        {
            File.Copy(configFile.ConfigurationFileName, configFile.BackupConfigurationFileName, true);
        }

        LogDone();
        return true;
    }   
}
