/*
 * Builds the scheduler uninstall action, passing the base arguments and a logger through an
 * UninstallSchedulerConfiguration.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class SchedulerUnInstallCommand : BaseCliCommand<SOLROTIACommandArguments> {
    /// <summary>
    /// Unlike start and stop, the arguments have no default; the factory passes them uncast.
    /// </summary>
    public SchedulerUnInstallCommand( SOLROTIACommandArguments arguments ) : base( CLICommand.SchedulerUnInstall, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Uses its own configuration type rather than the generic SchedulerConfiguration that
        // start and stop share.
        UninstallSchedulerConfiguration configuration = new UninstallSchedulerConfiguration( Arguments, logger );
        return new UninstallSchedulerAction( configuration );
    }
}
