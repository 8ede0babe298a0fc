/*
 * Uninstalls the server. Its only option is the quiet flag. RunCommand runs the uninstall action
 * with the Confirm callback attached, logging a success message and returning 0 when it succeeds,
 * or returning 1 with no message when it fails.
 */
using SOLROTIA.Console.Common.Business.Action.Server.Uninstall;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;

namespace SOLROTIA.Console.CLI.Command.Server
{
    internal class UninstallCommand : SOLROTIACommand<UninstallServerArguments>
    {
        public UninstallCommand()
            : base("uninstall", "Uninstall a Daldevel Server")
        {
            ArgumentOptionSet<UninstallServerArguments> commands = new ArgumentOptionSet<UninstallServerArguments>
                {
                    { a => a.Quiet, a => Arguments.Quiet = !string.IsNullOrEmpty(a), false }
                };
            SetOptions(commands);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            // No console password check is made before uninstalling.
            var action = new UninstallAction(new UninstallConfiguration(Arguments, Logger) { Confirm = Confirm });
            if (action.Execute())
            {
                Logger.LogInfo("Uninstall successful.");
                return 0;
            }

            return 1;
        }
    }
}
