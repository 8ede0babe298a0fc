/*
 * Builds the action that stops the scheduler from the base arguments and a logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Stop;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Stops the scheduler using base SOLROTIACommandArguments; arguments may be omitted and then stay null.
/// </summary>
public class SchedulerStopCommand : BaseCliCommand<SOLROTIACommandArguments> {
    /// <summary>
    /// The factory passes arguments uncast for SchedulerStop, so any SOLROTIACommandArguments
    /// subtype is accepted.
    /// </summary>
    public SchedulerStopCommand( SOLROTIACommandArguments arguments = null ) : base( CLICommand.SchedulerStop, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Uses the same generic configuration as SchedulerStartCommand; only StopSchedulerAction
        // differs, and a new configuration is built on each call.
        SchedulerConfiguration<SOLROTIACommandArguments> configuration = new SchedulerConfiguration<SOLROTIACommandArguments>( Arguments, logger );
        return new StopSchedulerAction( configuration );
    }
}
