/*
 * Converts gateway install arguments into an InstallDaldevelGatewayAction. On each call it passes
 * them, with the logger, through a fresh InstallDaldevelGatewayConfiguration.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Installs a gateway; the command tag passed to the base is DaldevelGatewayInstall.
/// </summary>
public class DaldevelGatewayInstallCommand : BaseCliCommand<InstallDaldevelGatewayArguments> {
    /// <summary>
    /// The factory reaches this constructor through an "as" cast, so arguments of another type
    /// arrive here as null.
    /// </summary>
    public DaldevelGatewayInstallCommand( InstallDaldevelGatewayArguments arguments ) : base( CLICommand.DaldevelGatewayInstall, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // DaldevelGatewayEditCommand builds its action from this same configuration type.
        InstallDaldevelGatewayConfiguration configuration = new InstallDaldevelGatewayConfiguration( Arguments, logger );
        return new InstallDaldevelGatewayAction( configuration );
    }
}
