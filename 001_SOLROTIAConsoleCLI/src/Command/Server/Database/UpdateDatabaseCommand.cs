/*
 * Implements "db update". It builds a database configuration from the arguments and logger,
 * validates the console password, runs the update action, and logs success only when it returns 0.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.Database;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Create;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Update;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Command.Server.Database
{
    class UpdateDatabaseCommand : DatabaseCommand
    {
        public UpdateDatabaseCommand() : base("update", "Update a Daldevel Server database")
        {
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            DatabaseConfiguration configuration =
                new DatabaseConfiguration(Arguments, this.Logger);
            // Unlike the scheduler start, stop and uninstall commands, the password check here has
            // no condition and always runs before the update action is created.
            ValidateConsolePassword(configuration);

            UpdateDatabaseAction action = new UpdateDatabaseAction(configuration);

            if (!action.Execute())
            {
                return 1;
            }

            this.Logger.LogInfo("Database update sucessful");
            return 0;
        }
    }
}
