using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Enums;
using System.Runtime.ExceptionServices;
using SOLROTIA.Console.Common.Business.Action.Server.Modify;

namespace SOLROTIA.Console.UI.Models;

public class ServerInstanceEditCommand : BaseCliCommand<InstanceArguments>
{
    public ServerInstanceEditCommand() : this(null)
    {
    }

    /// <summary>
    /// Reuses InstanceArguments so an edit targets the same instance fields that the detail command
    /// fills.
    /// </summary>
    public ServerInstanceEditCommand(InstanceArguments arguments) : base(CLICommand.ServerEditInstance, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ModifyAction(new ModifyConfiguration(Arguments, logger));
    }
}
