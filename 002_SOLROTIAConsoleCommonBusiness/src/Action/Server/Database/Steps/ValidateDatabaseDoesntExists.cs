/*
 * Chain step that logs an error and fails the chain when the adapter finds that the target
 * database already exists. It passes when the database does not exist.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Steps
{
    internal class ValidateDatabaseDoesntExists : TaskChainStep<DatabaseConfiguration>
    {
        public ValidateDatabaseDoesntExists(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Validating database doesn't exists...");

            if (Configuration.ActionDatabaseAdapter.DatabaseExists())
            {
                LogError("Database already exits");
                return false;
            }

            return true;
        }
    }
}
