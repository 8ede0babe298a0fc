/*
 * Implements "scheduler uninstall" using an uninstall-specific configuration built from the base
 * arguments, then runs the uninstall action and maps its result to exit code 0 or 1.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall;
using SOLROTIA.Console.Common.Business.Action.Server.Uninstall;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    class UninstallSchedulerCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        public UninstallSchedulerCommand() : base("uninstall", "Uninstall scheduler service.")
        {
        }

        protected override int RunCommand(IEnumerable<string> obj)
        {
            UninstallSchedulerConfiguration configuration = new UninstallSchedulerConfiguration(Arguments, Logger);

            // The password check depends on valid current instance information; without it, the
            // uninstall proceeds straight to the action.
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }

            UninstallSchedulerAction action = new UninstallSchedulerAction(configuration);

            if (!action.Execute())
            {
                return 1;
            }

            return 0;
        }
    }
}
