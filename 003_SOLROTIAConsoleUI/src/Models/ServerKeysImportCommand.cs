/*
 * Maps the key import command to an ImportKeysAction built from its arguments and the given
 * logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Import;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerKeysImportCommand : BaseCliCommand<ImportKeysArguments>
{
    public ServerKeysImportCommand(ImportKeysArguments arguments) : base(CLICommand.ServerKeysImport, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ImportKeysAction(new ImportKeysConfiguration(Arguments, logger));
    }
}
