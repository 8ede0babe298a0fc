/*
 * Generates the new key set for the installation and keeps the keys that were in effect beforehand
 * for the re-encryption steps.
 */
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal class CreateNewConfig : TaskChainStep<RegenerateKeysConfiguration>
    {
        public CreateNewConfig(RegenerateKeysConfiguration configuration, TaskChainStep<RegenerateKeysConfiguration> rollbackStep = null)
            : base(configuration, rollbackStep: rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Creating new encryption config...");

            // The current config must be captured before regenerating, because the re-encryption
            // steps decrypt with it.
            Configuration.CurrentEncryptionConfig = Configuration.EncryptionConfig;
            // The new keys use the default secure mode.
            Configuration.NewEncryptionConfig = EncryptionConfigManager.RegenerateKeys(Configuration.CurrentInstanceInformation.InstallationPath, Helper.EncryptionConfigSecureModeHelper.DefaultMode);
            return true;
        }
    }
}
