/*
 * Starts the scheduler Windows service named in SchedulerSettings. UpgradeAction runs it near the
 * end and as StopSchedulerService's rollback, both times with NeverFails set.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class StartSchedulerService : UpgradeStep
    {
        public StartSchedulerService(UpgradeConfiguration configuration,
            bool neverFails = false,
            UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // An uninstalled service succeeds without logging, and an already running one is left
            // as it is.
            if (!ServiceUtils.ServiceIsInstalled(this.Configuration.SchedulerSettings.ServiceName))
            {
                return true;
            }

            this.LogInfo("Starting scheduler service...");
            if (!ServiceUtils.ServiceIsRunning(this.Configuration.SchedulerSettings.ServiceName))
            {
                if (!ServiceUtils.StartService(this.Configuration.SchedulerSettings.ServiceName))
                {
                    this.LogError("Failed to start service");
                    // Under NeverFails this false is turned into success, so OnFail is not called
                    // and the chain continues.
                    return false;
                }
            }

            this.LogDone();
            return true;
        }
    }
}
