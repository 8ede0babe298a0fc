/*
 * Starts the current instance's IIS application pool, reaching the pool name by casting the
 * instance information to IISInstance. A failed start is only logged as information and the step
 * still returns true, whereas StopIIS fails on a failed stop.
 */
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class StartIIS : UpgradeStep
    {
        private readonly IISHelper iisHelper;

        public StartIIS(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            iisHelper = new IISHelper();
        }

        protected override bool Run()
        {
            LogInfo("Starting IIS Application Pool...");

            if (!iisHelper.StartApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName))
            {
                LogInfo("Unable to start the IIS Application Pool");
            }

            LogDone();

            return true;
        }
    }
}
