/*
 * Stops the current instance's IIS application pool, reaching its name by casting the instance
 * information to IISInstance. If the pool cannot be stopped, the step logs it and returns false.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class StopIIS : UpgradeStep
    {
        private readonly IISHelper iisHelper;

        public StopIIS(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            iisHelper = new IISHelper();
        }

        protected override bool Run()
        {
            LogInfo("Stopping IIS Application Pool...");

            if (!iisHelper.StopApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName))
            {
                LogInfo("Unable to stop the IIS Application Pool");
                return false;
            }

            LogDone();

            return true;
        }
    }
}
