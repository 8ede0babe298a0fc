/*
 * Builds the standalone scheduler install action from InstallSchedulerStandaloneArguments and a
 * logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class SchedulerInstallStandaloneCommand : BaseCliCommand<InstallSchedulerStandaloneArguments> {
    /// <summary>
    /// Of the five standalone scheduler commands, only this one passes a CLICommand tag to its
    /// base. Start, stop, uninstall and update use the untagged base constructor.
    /// </summary>
    public SchedulerInstallStandaloneCommand( InstallSchedulerStandaloneArguments arguments = null ) : base( CLICommand.SchedulerInstallStandalone, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // The other four standalone commands build this same configuration type; only the action
        // differs.
        InstallSchedulerStandaloneConfiguration configuration = new InstallSchedulerStandaloneConfiguration( Arguments, logger );
        return new InstallSchedulerStandaloneAction( configuration );
    }
}
