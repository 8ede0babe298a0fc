/*
 * Base for upgrade steps. It takes its logger from the configuration, exposes the configuration to
 * subclasses, and adds a rollback notice to OnFail, which runs only when Run returns false and not
 * when it throws.
 */
using SOLROTIA.Console.Common.Business;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal abstract class UpgradeStep : TaskChainStep
    {
        protected UpgradeStep(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration.Logger, neverFails, rollbackStep)
        {
            this.Configuration = configuration;
        }

        protected UpgradeConfiguration Configuration { get; private set; }

        protected override void OnFail()
        {
            base.OnFail();
            this.LogInfo("Upgrade failed. Initiating rollback...");
        }
    }
}
