/*
 * Fails the upgrade early when the installation folder is not writable, before anything has been
 * stopped or changed.
 */
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class CheckWritePermission : UpgradeStep
    {
        public CheckWritePermission(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Checking write permission...");
            var helper = new InstallationHelper();
            if (helper.CheckWritePermission(this.Configuration.Instance.InstallationPath))
            {
                this.LogDone();
                return true;
            }
            else
            {
                this.LogError("...You don't have write permission");
                // Returning false calls OnFail, which logs the rollback message. No earlier step
                // in UpgradeAction's chain has a rollback to run.
                return false;
            }
        }
    }
}
