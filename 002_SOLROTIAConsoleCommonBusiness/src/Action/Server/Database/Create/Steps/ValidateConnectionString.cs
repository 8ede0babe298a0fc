/*
 * Chain step that logs a message, then returns whether the configured database adapter can reach
 * the server as the step's result.
 */
using System;
namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Create.Steps
{
    internal class ValidateConnectionString : TaskChainStep<DatabaseConfiguration>
    {
        public ValidateConnectionString(DatabaseConfiguration configuration) : base(configuration)
        { }
        
        protected override bool Run()
        {
            LogInfo("Validating connection information...");
            return Configuration.ActionDatabaseAdapter.TestServerConnection();
        }
    }
}
