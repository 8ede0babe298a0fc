/*
 * Creates a new server database from command-line options. It first requires the EULA to be
 * accepted, then builds a database configuration from the parsed arguments. It checks the console
 * password only when an installation path was given, runs the create action, and maps the action's
 * result to an exit code.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Server.Database;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Create;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Command.Server.Database
{
    internal class CreateDatabaseCommand : DatabaseCommand
    {
        public CreateDatabaseCommand() 
            : base("create", "Create a new Daldevel Server database.")
        {
        }

        /// <summary>
        /// Returning true makes the base constructor pass false as the last value of the EULA
        /// option entry.
        /// </summary>
        protected override bool ShowAcceptEulaArgument => true;
        
        protected override int RunCommand(IEnumerable<string> args)
        {
            // This check runs first, so a refusal throws before any configuration is built or any
            // password is checked.
            EnsureAcceptEula();

            DatabaseConfiguration configuration = new DatabaseConfiguration(Arguments, Logger);
            EnsureValidConsolePassword(configuration);

            CreateDatabaseAction action = new CreateDatabaseAction(configuration);
            // A false result gives exit code 1 and skips the success message.
            if (!action.Execute())
            {
                return 1;
            }

            Logger.LogInfo($"[{Arguments.Database}] Creation successful");

            return 0;
        }

        protected void EnsureAcceptEula()
        {
            if (!Arguments.AcceptEula)
            {
                throw new EulaRefusedException() { InstallationPath = Arguments.SOLROTIAPath };
            }
        }

        private void EnsureValidConsolePassword(DatabaseConfiguration configuration)
        {
            if (string.IsNullOrEmpty(Arguments.SOLROTIAPath))
            {
                return;
            }

            ValidateConsolePassword(configuration);
        }
    }
}
