/*
 * Chain step that initializes the schema only when the database has none yet. When the adapter
 * reports a version above zero, the step succeeds without making any change.
 */
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Steps
{
    internal class InitializeDatabaseSchema : TaskChainStep<DatabaseConfiguration>
    {
        public InitializeDatabaseSchema(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            IDatabaseAdapter databaseAdapter = Configuration.ActionDatabaseAdapter;

            int version = databaseAdapter.GetVersion();
            // For example, version 3 skips initialization, while version 0 runs it.
            if (version > 0)
            {
                return true;
            }

            LogInfo("Initializing database schema...");
            bool success = databaseAdapter.InitializeDatabaseSchema();
            return success;
        }
    }
}
