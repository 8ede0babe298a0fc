/*
 * Reads log messages by running the view-logs action and collecting every array it reports through
 * a callback on Arguments. The command is built with the base constructor that takes arguments
 * only, with no CLICommand value.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.ViewLogs;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Enums;
using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.UI.Models;

internal class ServerViewLogsCommand : BaseCliCommand<ViewLogsArguments>
{
    public ServerViewLogsCommand(ViewLogsArguments arguments) : base(arguments)
    {
    }

    public IEnumerable<LogMessage> GetLogs(ILogger logger = null)
    {
        var logMessages = new List<LogMessage>();
        // Each reported array is appended in order; the list is empty if the action reports
        // nothing.
        Arguments.ShowLogs = delegate (LogMessage[] data)
        {
            logMessages.AddRange(data);
        };

        // The optional logger is passed through unchanged, including null.
        var action = ToConsoleAction(logger);

        action.Execute();

        return logMessages;
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        return new ViewLogsAction(new ViewLogsConfiguration(Arguments, logger));
    }
}
