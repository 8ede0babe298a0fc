/*
 * Maps the key regeneration command to a RegenerateKeysAction built from its arguments and the
 * given logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerKeysRegenerateCommand : BaseCliCommand<RegenerateKeysArguments>
{
    public ServerKeysRegenerateCommand(RegenerateKeysArguments arguments) : base(CLICommand.ServerKeysRegenerate, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new RegenerateKeysAction(new RegenerateKeysConfiguration(Arguments, logger));
    }
}
