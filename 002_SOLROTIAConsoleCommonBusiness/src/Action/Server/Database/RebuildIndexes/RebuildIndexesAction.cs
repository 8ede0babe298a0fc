/*
 * Rebuilds database indexes through the configuration's adapter and forwards progress reports to
 * the configuration's optional callback. Any exception is logged and turned into a false result.
 * The synchronous interface method blocks until the async one finishes.
 */
using Daldevel.RemoteDesktopManager.Business.DataSources;
using System.Threading.Tasks;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.RebuildIndexes;

public class RebuildIndexesAction : IConsoleAction
{
    private readonly RebuildIndexesConfiguration configuration;
    private readonly IProgress<IndexesRebuildProgress> progress;

    public RebuildIndexesAction(RebuildIndexesConfiguration configuration)
    {
        this.configuration = configuration;
        // Progress<T> captures the synchronization context current at construction and raises its
        // reports through that context.
        this.progress = new Progress<IndexesRebuildProgress>(ReportProgress);
    }

    public async Task<bool> Execute()
    {
        try
        {
            await configuration.ActionDatabaseAdapter.RebuildIndexes(progress, configuration.CancellationToken);
        }
        catch (Exception e)
        {
            configuration.Logger.LogError(e);
            return false;
        }

        return true;
    }

    bool IConsoleAction.Execute()
    {
        // Blocks the calling thread until the rebuild completes, then returns its result.
        return Execute().Result;
    }

    private void ReportProgress(IndexesRebuildProgress progressReport)
    {
        // When no callback is set, the reports are dropped.
        configuration.ReportProgress?.Invoke(progressReport);
    }
}
