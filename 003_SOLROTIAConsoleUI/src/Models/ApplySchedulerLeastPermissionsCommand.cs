/*
 * Wraps least-permissions arguments as a command whose action applies scheduler least permissions
 * using those arguments and a logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions.ApplyLeastPermissions;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models;

/// <summary>
/// No command is passed here, so Command stays NA.
/// </summary>
internal class ApplySchedulerLeastPermissionsCommand(LeastPermissionsArguments arguments) : BaseCliCommand<LeastPermissionsArguments>(arguments)
{
    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ApplySchedulerLeastPermissionsAction(new ApplySchedulerLeastPermissionsConfiguration(this.Arguments, logger));
    }
}
