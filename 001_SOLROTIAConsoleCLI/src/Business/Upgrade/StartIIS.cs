/*
 * Starts the instance's IIS application pool and always reports success, even when the start
 * fails. UpgradeAction uses it as StopIIS's rollback and as the last step.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class StartIIS : UpgradeStep
    {
        private readonly IISHelper iisHelper;

        public StartIIS(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            this.iisHelper = new IISHelper();
        }

        protected override bool Run()
        {
            this.LogInfo("Starting IIS Application Pool...");
            // Only an info line is logged on failure, so this step never turns the run into a
            // failure.
            if (!this.iisHelper.StartApplicationPool(this.Configuration.Instance.ApplicationPoolName))
            {
                this.LogInfo("Unable to start the IIS Application Pool");
                // Ignored
            }

            this.LogDone();
            return true;
        }
    }
}
