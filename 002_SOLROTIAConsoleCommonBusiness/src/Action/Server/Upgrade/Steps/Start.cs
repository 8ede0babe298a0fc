/*
 * Logs the opening upgrade message with the instance name, its version as read at this point and
 * the configuration's start stamp. It changes nothing and always returns true.
 */
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class Start : UpgradeStep
    {
        public Start(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            string startedOn = Configuration.StartDateTimeStamp;
            String logMessage = $"Starting server upgrade '{Configuration.CurrentInstanceInformation.Name}' v{Configuration.CurrentInstanceInformation.Version} [{startedOn}]...";
            LogInfo(logMessage);

            return true;
        }
    }
}
