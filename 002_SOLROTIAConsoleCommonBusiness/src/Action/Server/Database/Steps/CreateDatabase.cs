/*
 * Chain step that creates the database through the configuration's adapter, and the adapter's
 * boolean result decides whether the chain continues. It accepts a rollback step and passes false
 * as the second base argument.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Steps
{
    internal class CreateDatabase : TaskChainStep<DatabaseConfiguration>
    {
        public CreateDatabase(DatabaseConfiguration configuration, TaskChainStep<DatabaseConfiguration> rollbackStep) : base(configuration, false, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Creating database...");

            return Configuration.ActionDatabaseAdapter.CreateDatabase();
        }
    }
}
