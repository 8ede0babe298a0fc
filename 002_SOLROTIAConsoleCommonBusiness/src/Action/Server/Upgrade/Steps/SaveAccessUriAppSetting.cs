/*
 * Saves the access URIs through the configuration only when AccessUriNeeded is true. Both paths
 * return true, so this step never fails the chain by its result.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class SaveAccessUriAppSetting : UpgradeStep
    {
        public SaveAccessUriAppSetting(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            if (Configuration.AccessUriNeeded)
            {
                LogInfo("Saving access URIs...");

                Configuration.SaveAccessUris();

                LogDone();

                return true;
            }
            return true;
        }
    }
}
