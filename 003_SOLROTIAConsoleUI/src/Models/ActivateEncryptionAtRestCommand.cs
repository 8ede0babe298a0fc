/*
 * Wraps regenerate-keys arguments as a console command whose action activates encryption at rest,
 * built from those arguments and a logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.ActivateEncryptionAtRest;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// Tagged as ServerKeysRegenerate, so the base constructor stamps that command's name into
/// Arguments.Command.
/// </summary>
internal class ActivateEncryptionAtRestCommand(RegenerateKeysArguments arguments)
        : BaseCliCommand<RegenerateKeysArguments>(CLICommand.ServerKeysRegenerate, arguments)
{
    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ActivateEncryptionAtRestAction(new RegenerateKeysConfiguration(this.Arguments, logger));
    }
}
