/*
 * Implements "scheduler stop", following the same steps as start: build the scheduler
 * configuration, check the password when one applies, run the stop action and return 0 or 1.
 */
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Stop;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    class StopSchedulerCommand : SOLROTIACommand<SOLROTIACommandArguments>
    {
        public StopSchedulerCommand() : base("stop", "Stop scheduler service.")
        {
        }

        protected override int RunCommand(IEnumerable<string> obj)
        {
            SchedulerConfiguration<SOLROTIACommandArguments> configuration = new SchedulerConfiguration<SOLROTIACommandArguments>(Arguments, Logger);

            // The console password is validated only for a valid current instance; when the
            // instance information is invalid, the stop action runs without that check.
            if (configuration.CurrentInstanceInformation.IsValid)
            {
                ValidateConsolePassword(configuration);
            }

            StopSchedulerAction action = new StopSchedulerAction(configuration);

            if (!action.Execute())
            {
                return 1;
            }

            return 0;
        }
    }
}
