/*
 * Builds the side-by-side gateway install action from its own argument and configuration types,
 * separate from the plain gateway install path.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class DaldevelGatewayInstallSideBySideCommand : BaseCliCommand<InstallDaldevelGatewaySideBySideArguments> {
    /// <summary>
    /// Arguments default to null, so the command can be created without them, and null then reaches
    /// the configuration.
    /// </summary>
    public DaldevelGatewayInstallSideBySideCommand( InstallDaldevelGatewaySideBySideArguments arguments = null ) : base( CLICommand.DaldevelGatewayInstallSideBySide, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // A new configuration is created on each call, and the action gets only that instance.
        InstallDaldevelGatewaySideBySideConfiguration configuration = new InstallDaldevelGatewaySideBySideConfiguration( Arguments, logger );
        return new InstallDevolutionGatewaySideBySideAction( configuration );
    }
}
