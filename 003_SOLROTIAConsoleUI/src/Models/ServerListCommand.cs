/*
 * Lists server instance summaries by running the list action synchronously. A callback placed on
 * Arguments collects every batch the action reports into a new list, which is returned.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.List;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Enums;
using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.UI.Models;

public class ServerListCommand : BaseCliCommand<InstanceArguments>
{
    public ServerListCommand() : this(null)
    {
    }

    public ServerListCommand(InstanceArguments arguments) : base(CLICommand.ServerListInstance, arguments)
    {
    }

    public IEnumerable<IInstanceSummary> GetInstanceSummaries()
    {
        var instanceSummaries = new List<IInstanceSummary>();
        // Replaces any earlier callback on the shared Arguments, so Arguments must be non-null. If
        // the callback runs several times, batches are appended in order; if it never runs, the
        // list comes back empty.
        Arguments.DisplayInstanceList = delegate (IEnumerable<IInstanceSummary> data)
        {
            instanceSummaries.AddRange(data);
        };

        var action = ToConsoleAction(LogManager.GetLogger(Context));

        // Execution must finish before returning, because the list is filled only through the
        // callback.
        action.Execute();

        return instanceSummaries;
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ListAction(new ListConfiguration(Arguments, logger));
    }
}
