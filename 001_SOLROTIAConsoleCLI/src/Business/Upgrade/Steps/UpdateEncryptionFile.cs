/*
 * Generates the encryption file in the installation folder, or updates it when it already exists.
 * The branch below changes only the log message, since GenerateEncryptionFile is called either
 * way.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class UpdateEncryptionFile : UpgradeStep
    {
        public UpdateEncryptionFile(UpgradeConfiguration configuration,
            bool neverFails = false,
            UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            if (!EncryptionConfigManager.EncryptionFileExist(this.Configuration.Instance.InstallationPath))
            {
                this.LogInfo("Generating encryption file...");
            }
            else
            {
                this.LogInfo("Updating encryption file...");
            }

            // This runs after RestoringEncryptionFile in UpgradeAction, so when a backup copy
            // existed, this call updates the restored file.
            EncryptionConfigManager.GenerateEncryptionFile(this.Configuration.Instance.InstallationPath);

            this.LogDone();
            return true;
        }
    }
}
