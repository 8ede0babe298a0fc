/*
 * Imports an encryption key into an instance. The options give the key file, the password and a
 * quiet flag. RunCommand builds the import configuration with this command's Confirm callback
 * attached, then runs the import action.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Import;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server.Keys
{
    internal class ImportKeyCommand : SOLROTIACommand<ImportKeysArguments>
    {
        public ImportKeyCommand()
            : base("import", "Import encryption key for an existing Daldevel Server instance.")
        {
            ArgumentOptionSet<ImportKeysArguments> commands = new ArgumentOptionSet<ImportKeysArguments>
                {
                    { a => a.FilePath, a => Arguments.FilePath = a, false },
                    { a => a.Password, a => Arguments.Password = a, false },
                    { a => a.Quiet, a => Arguments.Quiet = !string.IsNullOrEmpty(a), false }
                };

            SetOptions(commands);
        }

        protected override int RunCommand(IEnumerable<string> enumerable)
        {
            ImportKeysConfiguration configuration = new ImportKeysConfiguration(Arguments, Logger) { Confirm = Confirm };
            // The console password is checked only when the current instance information is valid;
            // otherwise the import runs with no password check.
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }
            
            var action = new ImportKeysAction(configuration);
            // The exit code is 0 on success and 1 on failure.
            return action.Execute() ? 0 : 1;
        }
    }
}
