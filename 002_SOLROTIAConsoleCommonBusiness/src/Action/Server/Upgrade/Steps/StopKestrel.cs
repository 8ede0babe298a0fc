/*
 * Stops the Kestrel host service, named from the instance's web application ID as StartKestrel
 * names it, and checks that its process exits. The step fails when either the stop or the exit
 * does not complete within the 30_000 timeout passed to the helper.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class StopKestrel : UpgradeStep
    {
        private readonly ServiceHelper serviceHelper;

        public StopKestrel(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            serviceHelper = new ServiceHelper($"Daldevel_Server_Kestrel ({Configuration.CurrentInstanceInformation.WebAppID})");
        }

        protected override bool Run()
        {
            LogInfo("Stopping Kestrel Application...");

            if (!serviceHelper.StopAndVerifyProcessExit(timeout: 30_000))
            {
                LogError($"Unable to stop the Kestrel Application '{serviceHelper.Name}' or its host process did not exit within the timeout.");
                return false;
            }

            LogDone();

            return true;
        }
    }
}
