/*
 * Starts the standalone scheduler, reusing the standalone install argument and configuration types
 * that the other standalone scheduler commands share.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models;

public class SchedulerStartStandaloneCommand : BaseCliCommand<InstallSchedulerStandaloneArguments> {
    /// <summary>
    /// Untagged; arguments default to null.
    /// </summary>
    public SchedulerStartStandaloneCommand( InstallSchedulerStandaloneArguments arguments = null ) : base( arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Only the action type tells this command apart from the other standalone scheduler
        // commands.
        InstallSchedulerStandaloneConfiguration configuration = new InstallSchedulerStandaloneConfiguration( Arguments, logger );
        return new StartSchedulerStandaloneAction( configuration );
    }
}
