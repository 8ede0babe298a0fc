/*
 * Server configuration for the log viewer that exposes the filter and display callback from its
 * arguments, reading them on each access.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.ViewLogs;

public class ViewLogsConfiguration : SOLROTIAServerConfiguration<ViewLogsArguments>
{
    public ViewLogsConfiguration(ViewLogsArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }

    public LogFilter Filter => Arguments.Filter;
    public Action<LogMessage[]> ShowLogs => Arguments.ShowLogs;
}
