/*
 * Exports the instance encryption key. The constructor registers password and file path options.
 * RunCommand builds the export configuration, validates the console password on every run, and
 * then runs the export action.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server.Keys
{
    internal class ExportKeyCommand : SOLROTIACommand<ExportKeysArguments>
    {
        public ExportKeyCommand()
            : base("export", "Export encryption key from existing Daldevel Server instance.")
        {
            ArgumentOptionSet<ExportKeysArguments> commands = new ArgumentOptionSet<ExportKeysArguments>
                {
                    { a => a.Password, a => Arguments.Password = a, false },
                    { a => a.FilePath, a => Arguments.FilePath = a, false }
                };
            SetOptions(commands);
        }

        protected override int RunCommand(IEnumerable<string> enumerable)
        {
            ExportKeysConfiguration configuration = new ExportKeysConfiguration(Arguments, Logger);

            ValidateConsolePassword(configuration);
            var action = new ExportKeysAction(configuration, true);
            // The exit code is 0 when the action reports success and 1 otherwise.
            return action.Execute() ? 0 : 1;
        }      
    }
}
