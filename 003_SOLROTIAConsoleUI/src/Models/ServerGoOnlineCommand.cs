/*
 * Wraps the go-online server command, turning its arguments into a GoOnlineAction. The action is
 * built on the default server configuration for the given logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.GoOnline;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerGoOnlineCommand : BaseCliCommand<SOLROTIACommandArguments>
{
    public ServerGoOnlineCommand(SOLROTIACommandArguments arguments) : base(CLICommand.ServerGoOnline, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        // Builds a new configuration and action on each call, using the current Arguments.
        return new GoOnlineAction(new DefaultSOLROTIAServerConfiguration(Arguments, logger));
    }
}
