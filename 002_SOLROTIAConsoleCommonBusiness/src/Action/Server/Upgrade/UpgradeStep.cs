/*
 * Gives upgrade steps a common base that fixes their configuration type to UpgradeConfiguration,
 * with the optional never-fails flag and rollback step.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade
{
    internal abstract class UpgradeStep : TaskChainStep<UpgradeConfiguration>
    {
        protected UpgradeStep(UpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<UpgradeConfiguration> rollbackStep = null) 
            : base(configuration, neverFails, rollbackStep)
        {
        }
    }
}
