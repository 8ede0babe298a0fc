/*
 * Maps the uninstall command to an UninstallAction built from its arguments and the given logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Uninstall;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerUninstallCommand : BaseCliCommand<UninstallServerArguments>
{
    public ServerUninstallCommand(UninstallServerArguments arguments) : base(CLICommand.ServerUnInstall, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new UninstallAction(new UninstallConfiguration(Arguments, logger));
    }
}
