using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    /// <summary>
    /// Generates the keys the encryption file lacks (all of them when there is no file) with the
    /// default secure mode; existence only changes the log message.
    /// </summary>
    class UpdateEncryptionFile : TaskChainStep<IUpgradeConfiguration>
    {
        public UpdateEncryptionFile(IUpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<IUpgradeConfiguration> rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            bool encryptionFileExist = EncryptionConfigManager.EncryptionFileExist(Configuration.InstallationPath);
            if (!encryptionFileExist)
            {
                LogInfo("Generating encryption file...");
            }
            else
            {
                LogInfo("Updating encryption file...");
            }

            EncryptionConfigManager.GenerateEncryptionFile(Configuration.InstallationPath, EncryptionConfigSecureModeHelper.DefaultMode);

            LogDone();

            return true;
        }
    }
}
