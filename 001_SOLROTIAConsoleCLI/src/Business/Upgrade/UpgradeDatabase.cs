/*
 * Runs the database upgrade with the scripts unzipped into the shared Install\DBScripts temp
 * folder, and returns the adapter's result as the step's result.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Upgrade
{
    internal class UpgradeDatabase : UpgradeStep
    {
        private readonly IDatabaseAdapter databaseAdapter;

        public UpgradeDatabase(UpgradeConfiguration configuration,bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            this.databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(configuration.Instance.ConsoleConnectionString, this.Logger);
        }

        protected override bool Run()
        {
            this.LogInfo("Upgrading database...");

            try
            {
                var path = this.Configuration.TempFolder.TempDBScriptDirectory;
                return this.databaseAdapter.Upgrade(path);
            }
            finally
            {
                this.LogDone();
            }
        }
    }
}
