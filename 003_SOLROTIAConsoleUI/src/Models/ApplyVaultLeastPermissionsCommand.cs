/*
 * Wraps least-permissions arguments as a command whose action applies vault least permissions
 * using those arguments and a logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// No command is passed, so Command is NA and Arguments.Command gets NA's name.
/// </summary>
internal class ApplyVaultLeastPermissionsCommand(LeastPermissionsArguments arguments) : BaseCliCommand<LeastPermissionsArguments>(arguments)
{
    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ApplyVaultLeastPermissionsAction(new ApplyVaultLeastPermissionsConfiguration(this.Arguments, logger));
    }
}
