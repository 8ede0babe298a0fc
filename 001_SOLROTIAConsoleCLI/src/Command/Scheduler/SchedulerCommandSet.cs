/*
 * Groups the scheduler service commands under the "scheduler" verb: install, uninstall, start and
 * stop.
 */
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    class SchedulerCommandSet : CommandSet
    {
        public SchedulerCommandSet() : base("scheduler")
        {
            Add(new InstallSchedulerCommand());
            Add(new UninstallSchedulerCommand());
            Add(new StartSchedulerCommand());
            Add(new StopSchedulerCommand());
        }
    }
}
