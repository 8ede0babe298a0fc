/*
 * Produces the gateway update action from MSI install arguments. Update therefore runs on the
 * InstallMsi argument and configuration types, not on the ones used by the plain gateway install
 * and edit commands.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UpdateDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class DaldevelGatewayUpdateCommand : BaseCliCommand<InstallMsiDaldevelGatewayArguments> {
    /// <summary>
    /// Tagged DaldevelGatewayUpdate, a tag ConsoleCommandFactory.Get has no arm for, so Get never
    /// yields this command.
    /// </summary>
    public DaldevelGatewayUpdateCommand( InstallMsiDaldevelGatewayArguments arguments ) : base( CLICommand.DaldevelGatewayUpdate, arguments ) { }

    /// <summary>
    /// Wraps the MSI configuration in an UpdateDaldevelGatewayAction; a new configuration is built
    /// on every call.
    /// </summary>
    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        InstallMsiDaldevelGatewayConfiguration configuration = new InstallMsiDaldevelGatewayConfiguration( Arguments, logger );
        return new UpdateDaldevelGatewayAction( configuration );
    }
}
