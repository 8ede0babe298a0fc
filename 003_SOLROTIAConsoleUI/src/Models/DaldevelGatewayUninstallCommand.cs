/*
 * Builds the gateway uninstall action. The base arguments and a logger go into an
 * UninstallDaldevelGatewayConfiguration, which UninstallDaldevelGatewayAction receives.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Gateway uninstall takes base SOLROTIACommandArguments, with no gateway-specific argument type.
/// </summary>
public class DaldevelGatewayUninstallCommand : BaseCliCommand<SOLROTIACommandArguments> {
    /// <summary>
    /// Tagged DaldevelGatewayUninstall, which has no arm in ConsoleCommandFactory.Get, so Get never
    /// yields this command.
    /// </summary>
    public DaldevelGatewayUninstallCommand( SOLROTIACommandArguments arguments ) : base( CLICommand.DaldevelGatewayUninstall, arguments ) { }

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // A new configuration is built per call; this constructor has no null default, unlike
        // several other commands.
        UninstallDaldevelGatewayConfiguration configuration = new UninstallDaldevelGatewayConfiguration( Arguments, logger );
        return new UninstallDaldevelGatewayAction( configuration );
    }
}
