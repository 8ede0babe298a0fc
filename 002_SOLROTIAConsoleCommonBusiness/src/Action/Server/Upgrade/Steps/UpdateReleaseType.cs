/*
 * Has the configuration update the release type. It is built with true as the base's second
 * argument and always returns true.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class UpdateReleaseType : UpgradeStep
    {
        public UpdateReleaseType(UpgradeConfiguration configuration) : base(configuration, true)
        {
        }

        protected override bool Run()
        {
            Configuration.UpdateReleaseType();

            return true;
        }
    }
}
