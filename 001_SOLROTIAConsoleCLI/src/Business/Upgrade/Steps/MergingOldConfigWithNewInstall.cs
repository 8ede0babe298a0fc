/*
 * Runs after new content has replaced web.config. It writes the instance's console, vault and
 * scheduler connection strings into the site's web config, and the scheduler connection string
 * into the scheduler service's config.
 */
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.Upgrade.Steps
{
    internal class MergingOldConfigWithNewInstall : UpgradeStep
    {
        public MergingOldConfigWithNewInstall(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails,rollbackStep)
        {
        }

        protected override bool Run()
        {
            this.LogInfo("Merging configuration on upgraded install...");
            var webConfigHelper = new WebConfigHelper(this.Configuration.Instance.WebSiteName, this.Configuration.Instance.WebApplicationFullName, this.Logger);

            webConfigHelper.SetConsoleConnectionString(this.Configuration.Instance.ConsoleConnectionString);
            webConfigHelper.SetVaultConnectionString(this.Configuration.Instance.VaultConnectionString);
            webConfigHelper.SetSchedulerConnectionString(this.Configuration.Instance.SchedulerConnectionString);

            // SchedulerSettings builds a new object from the current Instance on each read, so the
            // service path follows whichever instance is set.
            var serviceConfigHelper = new ServiceConfigHelper(this.Configuration.SchedulerSettings.SchedulerServicePath);
            serviceConfigHelper.SetConnectionString(this.Configuration.Instance.SchedulerConnectionString);
            this.LogDone();
            return true;
        }
    }
}
