/*
 * Defines the upgrade as a fixed list of steps that share one UpgradeConfiguration.
 */
using SOLROTIA.Console.CLI.Business.Upgrade;
using SOLROTIA.Console.CLI.Business.Upgrade.Steps;

namespace SOLROTIA.Console.CLI.Business
{
    internal class UpgradeAction : BaseAction<UpgradeConfiguration>
    {
        internal UpgradeAction(UpgradeConfiguration configuration) : base(configuration)
        {
        }

        protected override TaskChainStep[] CreateSteps(UpgradeConfiguration configuration)
        {
            // The order carries the dependencies: services stop before files change,
            // BackupInstallation precedes DeployContent, which deletes the live files, and the
            // restores run after deployment. Only StopIIS, StopSchedulerService and
            // BackupInstallation have rollbacks, so a failure in DeployContent or UpgradeDatabase
            // restores the files, then restarts the scheduler and IIS. After UpgradeDatabase,
            // every step except PamUpdateEncryptionKey is NeverFails, so from that point only the
            // PAM step can still trigger a rollback.
            return new TaskChainStep[]
            {
                new Start(configuration),
                new CheckWritePermission(configuration),
                new ValidateSecurityProvider(configuration),
                new StopIIS(configuration, rollbackStep: new StartIIS(configuration, neverFails: true)),
                new UpgradeAppPool(configuration),
                new StopSchedulerService(configuration,
                    rollbackStep: new StartSchedulerService(configuration, neverFails: true)),
                new BackupConfiguration(configuration),
                new BackupInstallation(configuration, rollbackStep: new RestoreInstallationBackup(configuration, true)),
                new DeployContent(configuration),
                new UpgradeDatabase(configuration),
                new RestoreCustomFolders(configuration, true),
                new MergingOldConfigWithNewInstall(configuration, true),
                new RestoringEncryptionFile(configuration, true),
                new UpdateEncryptionFile(configuration, true),
                new PamUpdateEncryptionKey(configuration),
                new StartSchedulerService(configuration, true),
                new StartIIS(configuration, true),
            };
        }
    }
}
