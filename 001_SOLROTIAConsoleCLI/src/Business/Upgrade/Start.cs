/*
 * First step of the chain: logs the instance name, its version and the run's start stamp, then
 * always succeeds. The stamp is the same one that names the per-run temp folder.
 */
namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class Start : UpgradeStep
    {
        public Start(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
        }

        protected override bool Run()
        {
            var timestamp = this.Configuration.StartDateTimeStamp;
            var log = "Starting server upgrade '" + this.Configuration.Instance.Name + "' v" + this.Configuration.Instance.Version + " [" + timestamp + "]...";
            this.LogInfo(log);
            return true;
        }
    }
}
