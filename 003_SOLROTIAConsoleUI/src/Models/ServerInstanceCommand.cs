/*
 * Fetches detailed information for one server instance by running the detailed-information action
 * synchronously. The instance's id and type are written into Arguments, and a callback captures
 * the data the action reports.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.GetDetailedinformation;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using System;
using System.Runtime.ExceptionServices;
using SOLROTIA.Console.UI.Enums;

namespace SOLROTIA.Console.UI.Models;

public class ServerInstanceCommand : BaseCliCommand<InstanceArguments>
{
    public ServerInstanceCommand() : this(null)
    {
    }

    public ServerInstanceCommand(InstanceArguments arguments) : base(CLICommand.ServerInstance, arguments)
    {
    }

    public IInstanceDetailed GetInstanceDetails(IInstanceSummary instance)
    {
        IInstanceDetailed detailedInstance = null;

        // These writes change the shared Arguments object, so Arguments must be non-null and later
        // uses of this command see this instance.
        Arguments.Instance = instance.Id;
        Arguments.InstanceType = instance.InstanceType;
        // The action reports its result through this callback instead of a return value; if it
        // never calls back, null is returned.
        Arguments.DisplayInstanceDetail = delegate (IInstanceDetailed data)
        {
            detailedInstance = data;
        };

        // The logger is obtained from the command's Context.
        var action = ToConsoleAction(LogManager.GetLogger(Context));

        action.Execute();

        return detailedInstance;
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new GetDetailedinformationAction(new GetDetailedinformationConfiguration(Arguments, logger));
    }
}
