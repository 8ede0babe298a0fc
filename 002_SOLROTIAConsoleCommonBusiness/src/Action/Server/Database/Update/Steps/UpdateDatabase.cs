/*
 * Update step that runs the adapter's Update with the current instance's update scripts folder and
 * returns the result.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager.Properties;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.Update.Steps
{
    class UpdateDatabase : TaskChainStep<DatabaseConfiguration>
    {
        public UpdateDatabase(DatabaseConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo($"Updating database...");

            // This step reads the ActionDatabaseAdapter property, unlike the sibling steps, which
            // call GetActionDatabaseAdapter.
            return Configuration.ActionDatabaseAdapter.Update(Configuration.CurrentInstanceInformation.DatabaseUpdateScriptsPath);
        }
    }
}
