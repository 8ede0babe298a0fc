/*
 * Edits the instance's IIS application pool to the runtime version the incoming package needs,
 * using the integrated pipeline. It edits only when that version differs from the one recorded on
 * the instance, and returns true in every case.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Instance;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class UpgradeAppPool : UpgradeStep
    {
        public UpgradeAppPool(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            // When PreInstallInformation.IsNetCore() is true the expected version is "", otherwise
            // "v4.0". For example, a pool recorded as "v4.0" with a package for which IsNetCore()
            // is true is edited to "", while equal values skip the edit.
            var expectedRuntimeVersion = Configuration.PreInstallInformation.IsNetCore() ? "" : "v4.0";

            if (expectedRuntimeVersion != Configuration.CurrentInstanceInformation.RuntimeVersion)
            {
                LogInfo("Upgrading application pool...");
                var iishelper = new IISHelper();
                iishelper.EditApplicationPool((Configuration.CurrentInstanceInformation as IISInstance).ApplicationPoolName, expectedRuntimeVersion, ManagedPipelineMode.Integrated);
                LogDone();

                return true;
            }

            return true;
        }
    }
}
