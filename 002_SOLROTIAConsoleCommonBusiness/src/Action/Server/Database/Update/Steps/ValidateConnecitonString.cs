/*
 * Step that tests the database connection through the configured adapter and fails when
 * TestConnection returns false.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Database.OpenInstance.StepEntry;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Helper;
using Daldevel.Cli.ApiWrapper.Model;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using SOLROTIA.Cli.ApiContract.Model;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Update.Steps
{
    class ValidateConnecitonString : TaskChainStep<DatabaseConfiguration>
    {
        public ValidateConnecitonString(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo($"Validating connection information...");

            // The other database steps call the adapter without testing the connection themselves,
            // so this check belongs before them.
            return Configuration.GetActionDatabaseAdapter().TestConnection();
        }
    }
}
