/*
 * Fetches server logs matching the configured filter from the database and hands the array to the
 * ShowLogs callback, failing early when no callback is set.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.ViewLogs.Steps;

internal class ViewLogsStep : TaskChainStep<ViewLogsConfiguration>
{
    public ViewLogsStep(ViewLogsConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        if (Configuration.ShowLogs == null)
        {
            throw new NullReferenceException("Configuration needs to contain a ShowLogs method.");
        }

        Configuration.ShowLogs(Configuration.DatabaseAdapter.GetServerLogs(Configuration.Filter));
        return true;
    }
}
