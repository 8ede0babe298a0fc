/*
 * Regenerates the encryption key and re-encrypts the data tied to it. The options give a file
 * path, a password and a quiet flag. RunCommand validates the console password before running the
 * regenerate action with the Confirm callback attached.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server.Keys
{
    internal class RegenerateKeyCommand : SOLROTIACommand<RegenerateKeysArguments>
    {
        public RegenerateKeyCommand()
            : base("regenerate", "Regenerate encryption key and re-encrypt all associated data.")
        {
            ArgumentOptionSet<RegenerateKeysArguments> commands = new ArgumentOptionSet<RegenerateKeysArguments>
                {
                    { a => a.FilePath, a => Arguments.FilePath = a, false },
                    { a => a.Password, a => Arguments.Password = a, false },
                    { a => a.Quiet, a => Arguments.Quiet = !string.IsNullOrEmpty(a), false }
                };

            SetOptions(commands);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            RegenerateKeysConfiguration configuration = new RegenerateKeysConfiguration(Arguments, Logger) { Confirm = Confirm };
            // Unlike the import command, this check does not depend on the instance information
            // being valid.
            ValidateConsolePassword(configuration);

            var action = new RegenerateKeysAction(configuration);
            // The exit code is 0 on success and 1 on failure.
            return action.Execute() ? 0 : 1;
        }
    }
}
