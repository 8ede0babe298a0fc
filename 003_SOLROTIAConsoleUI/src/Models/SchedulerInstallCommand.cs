/*
 * Turns scheduler install arguments into an InstallSchedulerAction, via an
 * InstallSchedulerConfiguration built with the logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class SchedulerInstallCommand : BaseCliCommand<InstallSchedulerArguments> {
    /// <summary>
    /// Tagged SchedulerInstall. The factory passes arguments through an "as" cast, so arguments of
    /// another type arrive here as null.
    /// </summary>
    public SchedulerInstallCommand( InstallSchedulerArguments arguments ) : base( CLICommand.SchedulerInstall, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // A new configuration is created on each call.
        InstallSchedulerConfiguration configuration = new InstallSchedulerConfiguration( Arguments, logger );
        return new InstallSchedulerAction( configuration );
    }
}
