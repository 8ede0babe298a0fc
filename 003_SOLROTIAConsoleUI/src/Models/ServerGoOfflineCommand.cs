/*
 * Takes a server offline: the base arguments and a logger feed the default server configuration
 * that the go-offline action runs with.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.GoOffline;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Models;

public class ServerGoOfflineCommand : BaseCliCommand<SOLROTIACommandArguments> {
    /// <summary>
    /// The factory passes arguments uncast for ServerGoOffline, so any SOLROTIACommandArguments
    /// subtype is accepted. There is no default, so the caller must pass a value, even if it is
    /// null.
    /// </summary>
    public ServerGoOfflineCommand( SOLROTIACommandArguments arguments ) : base( CLICommand.ServerGoOffline, arguments ) { }

    /// <summary>
    /// Wraps a DefaultSOLROTIAServerConfiguration in a GoOfflineAction, building a new one on every
    /// call.
    /// </summary>
    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        DefaultSOLROTIAServerConfiguration configuration = new DefaultSOLROTIAServerConfiguration( Arguments, logger );
        return new GoOfflineAction( configuration );
    }
}
