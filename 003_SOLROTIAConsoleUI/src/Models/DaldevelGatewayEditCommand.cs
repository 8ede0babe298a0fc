/*
 * Produces the action that edits an installed gateway. It reuses the install argument and
 * configuration types, so the same gateway settings feed both install and edit.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

internal class DaldevelGatewayEditCommand : BaseCliCommand<InstallDaldevelGatewayArguments> {
    /// <summary>
    /// Chains to the other constructor with null, leaving Arguments null.
    /// </summary>
    public DaldevelGatewayEditCommand() : this( null ) { }
    public DaldevelGatewayEditCommand( InstallDaldevelGatewayArguments arguments ) : base( CLICommand.DaldevelGatewayEdit, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // Uses the same configuration type as DaldevelGatewayInstallCommand; only the action built
        // from it differs.
        InstallDaldevelGatewayConfiguration configuration = new InstallDaldevelGatewayConfiguration( Arguments, logger );
        return new EditDaldevelGatewayAction( configuration );
    }
}
