/*
 * Schema step that creates the schema only when the database reports a version of zero or less.
 * Any positive version means the schema already exists, and the step succeeds without doing
 * anything.
 */
using SOLROTIA.Cli.ApiContract.Exception;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Cli.ApiWrapper.Model;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using SOLROTIA.Cli.ApiContract.Model;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Update.Steps
{
    class InitializeDatabaseSchema : TaskChainStep<DatabaseConfiguration>
    {
        public InitializeDatabaseSchema(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            var databaseAdapter = Configuration.GetActionDatabaseAdapter();

            // For example, version 0 on a new database goes on to InitializeDatabaseSchema, while
            // version 5 returns true at once.
            if (databaseAdapter.GetVersion() > 0)
            {
                return true;
            }

            LogInfo($"Initializing database schema...");

            return databaseAdapter.InitializeDatabaseSchema();
        }
    }
}
