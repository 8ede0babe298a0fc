using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Start;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Starts the scheduler using base SOLROTIACommandArguments; arguments may be omitted and then stay
/// null.
/// </summary>
public class SchedulerStartCommand : BaseCliCommand<SOLROTIACommandArguments> {
    public SchedulerStartCommand( SOLROTIACommandArguments arguments = null ) : base( CLICommand.SchedulerStart, arguments ) { }

    /// <summary>
    /// Uses the generic scheduler configuration, closed over SOLROTIACommandArguments, which the stop
    /// command shares.
    /// </summary>
    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        SchedulerConfiguration<SOLROTIACommandArguments> configuration = new SchedulerConfiguration<SOLROTIACommandArguments>( Arguments, logger );
        return new StartSchedulerAction( configuration );
    }
}
