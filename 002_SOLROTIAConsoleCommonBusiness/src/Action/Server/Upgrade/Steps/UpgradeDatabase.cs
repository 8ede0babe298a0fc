/*
 * Runs the update scripts from the temporary script folder against the console database. The
 * adapter's result is returned, so a failed update fails the step.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class UpgradeDatabase : UpgradeStep
    {
        private readonly IDatabaseAdapter databaseAdapter;

        public UpgradeDatabase(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            // The adapter is created when the step is constructed, from the console connection
            // string present at that moment.
            databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(configuration.CurrentInstanceInformation.ConsoleConnectionString, Logger);
        }

        protected override bool Run()
        {
            LogInfo("Upgrading database...");

            var scriptDirectory = Configuration.TempFolder.TempDBScriptDirectory;
            var upgradeSucceeded = databaseAdapter.Update(scriptDirectory);

            if (upgradeSucceeded)
            {
                LogDone();
                return upgradeSucceeded;
            }

            LogError("Database upgrade failed. Check the logs for errors.");
            return upgradeSucceeded;
        }
    }
}
