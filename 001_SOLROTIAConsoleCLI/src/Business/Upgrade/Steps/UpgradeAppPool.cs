/*
 * Moves the instance's IIS application pool to the v4.0 runtime with the integrated pipeline when
 * its recorded runtime version differs.
 */
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

using Microsoft.Web.Administration;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class UpgradeAppPool : UpgradeStep
    {
        public UpgradeAppPool(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // Any other value, including null or empty, triggers the edit. A pool already on v4.0
            // is left untouched, and the step still succeeds.
            if (Configuration.Instance.RuntimeVersion != "v4.0")
            {
                LogInfo("Upgrading application pool...");
                var helper = new IISHelper();
                helper.CreateEditApplicationPool(Configuration.Instance.ApplicationPoolName, "v4.0", ManagedPipelineMode.Integrated);
                LogDone();
            }

            return true;
        }
    }
}
