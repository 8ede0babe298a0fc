/*
 * Guard step that logs an error and fails when the configured adapter reports that the database
 * already exists, and passes otherwise.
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
    class ValidateDatabaseDoesntExists : TaskChainStep<DatabaseConfiguration>
    {
        public ValidateDatabaseDoesntExists(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo($"Validating database doesn't exists...");

            // Only existence is checked here, and connection problems are left to the adapter
            // call.
            if (Configuration.GetActionDatabaseAdapter().DatabaseExists())
            {
                LogError($"Database already exits");
                return false;
            }

            return true;
        }
    }
}
