/*
 * Uninstalls the standalone scheduler, using the standalone install argument and configuration
 * types that the other standalone scheduler commands share.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models;

public class SchedulerUninstallStandaloneCommand : BaseCliCommand<InstallSchedulerStandaloneArguments> {
    /// <summary>
    /// Untagged; arguments default to null.
    /// </summary>
    public SchedulerUninstallStandaloneCommand( InstallSchedulerStandaloneArguments arguments = null ) : base( arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Only the action type differs from the other standalone scheduler commands.
        InstallSchedulerStandaloneConfiguration configuration = new InstallSchedulerStandaloneConfiguration( Arguments, logger );
        return new UninstallSchedulerStandaloneAction( configuration );
    }
}
