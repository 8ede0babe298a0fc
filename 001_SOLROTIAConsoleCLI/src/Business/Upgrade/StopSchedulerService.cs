/*
 * Stops the scheduler Windows service named in SchedulerSettings before the upgrade changes files.
 * UpgradeAction gives it StartSchedulerService as its rollback.
 */
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class StopSchedulerService : UpgradeStep
    {
        public StopSchedulerService(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // A missing service is not an error: the step logs how to install it and succeeds. A
            // service that is already stopped is left as it is.
            if (!ServiceUtils.ServiceIsInstalled(this.Configuration.SchedulerSettings.ServiceName))
            {
                this.LogInfo("Scheduler service is not installed. Use the \"scheduler install\" command to install.");
                return true;
            }

            this.LogInfo("Stopping scheduler service...");
            if (ServiceUtils.ServiceIsRunning(this.Configuration.SchedulerSettings.ServiceName))
            {
                if (!ServiceUtils.StopService(this.Configuration.SchedulerSettings.ServiceName))
                {
                    this.LogError("Failed to stop service");
                    // Failing here triggers the StartSchedulerService rollback and then, as the
                    // chain unwinds, StartIIS.
                    return false;
                }
            }

            this.LogDone();
            return true;
        }
    }
}
