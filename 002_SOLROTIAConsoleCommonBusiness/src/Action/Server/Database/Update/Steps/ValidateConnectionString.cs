/*
 * Chain step that logs a message and then passes or fails according to the adapter's connection
 * test.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Update.Steps
{
    internal class ValidateConnectionString : TaskChainStep<DatabaseConfiguration>
    {
        public ValidateConnectionString(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Validating connection information...");

            return Configuration.ActionDatabaseAdapter.TestConnection();
        }
    }
}
