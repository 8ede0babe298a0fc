/*
 * Stops the instance's IIS application pool before any files are touched. A pool that cannot be
 * stopped fails the upgrade.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class StopIIS : UpgradeStep
    {
        private readonly IISHelper iisHelper;

        public StopIIS(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            this.iisHelper = new IISHelper();
        }

        protected override bool Run()
        {
            this.LogInfo("Stopping IIS Application Pool...");
            if (!this.iisHelper.StopApplicationPool(this.Configuration.Instance.ApplicationPoolName))
            {
                this.LogInfo("Unable to stop the IIS Application Pool");
                // Returning false makes this step's own success false, so its StartIIS rollback
                // runs and restarts the pool.
                return false;
            }

            this.LogDone();
            return true;
        }
    }
}
