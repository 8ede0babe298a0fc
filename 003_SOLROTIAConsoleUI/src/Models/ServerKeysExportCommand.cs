/*
 * Maps the key export command to an ExportKeysAction built from its arguments and the given
 * logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Export;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerKeysExportCommand : BaseCliCommand<ExportKeysArguments>
{
    public ServerKeysExportCommand(ExportKeysArguments arguments) : base(CLICommand.ServerKeysExport, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        // Passes false as the action's second constructor argument.
        return new ExportKeysAction(new ExportKeysConfiguration(Arguments, logger), false);
    }
}
