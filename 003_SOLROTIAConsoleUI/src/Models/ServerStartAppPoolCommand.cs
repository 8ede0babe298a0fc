/*
 * Maps the start-app-pool command to a StartAppPoolAction built on the default server
 * configuration for the given logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.StartAppPool;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerStartAppPoolCommand : BaseCliCommand<SOLROTIACommandArguments>
{
    public ServerStartAppPoolCommand(SOLROTIACommandArguments arguments) : base(CLICommand.ServerStartAppPool, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new StartAppPoolAction(new DefaultSOLROTIAServerConfiguration(Arguments, logger));
    }
}
