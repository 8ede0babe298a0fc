/*
 * Maps the stop-app-pool command to a StopAppPoolAction built on the default server configuration
 * for the given logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.StopAppPool;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerStopAppPoolCommand : BaseCliCommand<SOLROTIACommandArguments>
{
    public ServerStopAppPoolCommand(SOLROTIACommandArguments arguments) : base(CLICommand.ServerStopAppPool, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new StopAppPoolAction(new DefaultSOLROTIAServerConfiguration(Arguments, logger));
    }
}
