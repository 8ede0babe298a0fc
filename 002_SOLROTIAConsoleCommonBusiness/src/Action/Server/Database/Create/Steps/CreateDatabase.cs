/*
 * Database creation step that calls the adapter supplied by the configuration and returns the
 * adapter's CreateDatabase result as its own success.
 */
using SOLROTIA.Cli.ApiContract.Exception;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Cli.ApiWrapper.Model;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using SOLROTIA.Cli.ApiContract.Model;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Create.Steps
{
    class CreateDatabase : TaskChainStep<DatabaseConfiguration>
    {
        public CreateDatabase(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo($"Creating database...");

            // A false result fails the step, and exceptions from the adapter are not caught here.
            return Configuration.GetActionDatabaseAdapter().CreateDatabase();
        }
    }
}
