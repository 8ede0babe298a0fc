/*
 * Wraps connection-string arguments as a command whose action changes the connection string using
 * those arguments and a logger. No command tag is given, so Command is NA.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.ChangeConnectionString;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.UI.Models;

public class ChangeConnectionStringCommand(ChangeConnetionStringArguments arguments) : BaseCliCommand<ChangeConnetionStringArguments>(arguments)
{
    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ChangeConnectionStringAction(new ChangeConnectionStringConfiguration(this.Arguments, logger));
    }
}
