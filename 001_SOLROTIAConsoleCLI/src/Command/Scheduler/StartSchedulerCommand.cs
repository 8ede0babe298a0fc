/*
 * Implements "scheduler start" with the base argument set and no options of its own. It builds a
 * scheduler configuration, checks the console password when one applies, runs the start action and
 * maps its result to exit code 0 or 1.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Start;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    class StartSchedulerCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        public StartSchedulerCommand() : base("start", "Start scheduler service.")
        {
        }

        protected override int RunCommand(IEnumerable<string> obj)
        {
            SchedulerConfiguration<SOLROTIACommandArguments> configuration = new SchedulerConfiguration<SOLROTIACommandArguments>(Arguments, Logger);

            // The password is checked only when the current instance information is valid;
            // otherwise the check is skipped and the start action still runs.
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }

            StartSchedulerAction action = new StartSchedulerAction(configuration);

            if (!action.Execute())
            {
                return 1;
            }

            return 0;
        }
    }
}
