/*
 * Upgrade step that stops the scheduler service named in the scheduler settings. If the service is
 * not installed, it logs a hint about the install command and succeeds. If it is installed but not
 * running, it only logs done. Only a failed stop fails the step.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class StopSchedulerService : UpgradeStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StopSchedulerService" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public StopSchedulerService(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        /// <summary>
        /// Runs this step.
        /// </summary>
        protected override bool Run()
        {
            if (!ServiceUtils.ServiceIsInstalled(Configuration.SchedulerSettings.ServiceName()))
            {
                // Returning true lets a machine without the scheduler pass this step.
                LogInfo("Scheduler service is not installed. Use the \"scheduler install\" command to install.");
                return true;
            }

            LogInfo("Stopping scheduler service...");
            // A stop is attempted only while the service is running.
            if (ServiceUtils.ServiceIsRunning(Configuration.SchedulerSettings.ServiceName()))
            {
                if (!ServiceUtils.StopService(Configuration.SchedulerSettings.ServiceName()))
                {
                    LogError("Failed to stop service");
                    return false;
                }
            }

            LogDone();

            return true;
        }
    }
}
