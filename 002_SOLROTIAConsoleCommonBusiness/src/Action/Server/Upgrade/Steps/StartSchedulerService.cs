/*
 * Upgrade step that starts the scheduler service named in the configuration's scheduler settings.
 * A service that is not installed is skipped quietly with success. A service already running is
 * left alone and still logged as done. Only a failed start fails the step.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class StartSchedulerService : UpgradeStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartSchedulerService" /> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public StartSchedulerService(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        /// <summary>
        /// Runs this step.
        /// </summary>
        protected override bool Run()
        {
            if (!ServiceUtils.ServiceIsInstalled(Configuration.SchedulerSettings.ServiceName()))
            {
                return true;
            }

            LogInfo("Starting scheduler service...");
            // The running check avoids a start call on a service that is already up.
            if (!ServiceUtils.ServiceIsRunning(Configuration.SchedulerSettings.ServiceName()))
            {
                if (!ServiceUtils.StartService(Configuration.SchedulerSettings.ServiceName()))
                {
                    LogError("Failed to start service");
                    return false;
                }
            }

            LogDone();

            return true;
        }
    }
}
