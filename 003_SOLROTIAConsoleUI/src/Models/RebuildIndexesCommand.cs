/*
 * Rebuilds database indexes in one of two ways. An awaitable Execute supports cancellation and
 * logs progress; a plain console action supports neither. BuildMessage turns each progress value
 * from the action into a log line.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Database.RebuildIndexes;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.UI.Models;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace SOLROTIA.Console.UI.Models;

class RebuildIndexesCommand : BaseCliCommand<DatabaseArguments>, IAsyncConsoleCommand {
    public RebuildIndexesCommand( DatabaseArguments arguments ) : base( arguments ) { }

    /// <summary>
    /// The token and progress callback go on the configuration before the action runs. Omitting the
    /// token gives CancellationToken.None, which never cancels.
    /// </summary>
    public Task<bool> Execute( ILogger logger, CancellationToken cancellationToken = default )
        => new RebuildIndexesAction( new RebuildIndexesConfiguration( Arguments, logger ) {
            CancellationToken = cancellationToken,
            ReportProgress = progress => logger.LogInfo( BuildMessage( progress ) ),
        } ).Execute();

    public override IConsoleAction ToConsoleAction( ILogger logger ) {
        // This path sets no CancellationToken or ReportProgress, so the action runs with the
        // configuration's own defaults.
        RebuildIndexesConfiguration configuration = new RebuildIndexesConfiguration( Arguments, logger );
        return new RebuildIndexesAction( configuration );
    }

    private static string BuildMessage( IndexesRebuildProgress indexesRebuildProgress ) {
        // Processing adds one to CurrentIndex, so CurrentIndex 2 with IndexesCount 10 and name
        // Users_Name logs "3 of 10 Users_Name". A state with no arm throws NotSupportedException
        // from inside the progress callback.
        return indexesRebuildProgress.State switch {
            RebuildIndexProgressState.Preparing => "Preparing Rebuild...",
            RebuildIndexProgressState.InProgress => $"{MsgResources.RebuildingDatabaseIndexes}...",
            RebuildIndexProgressState.Processing => $"{indexesRebuildProgress.CurrentIndex + 1} of {indexesRebuildProgress.IndexesCount} {indexesRebuildProgress.CurrentIndexName}",
            RebuildIndexProgressState.Canceled => MsgResources.Canceled,
            RebuildIndexProgressState.Completed => MsgResources.Done,
            _ => throw new NotSupportedException( $"{indexesRebuildProgress.State} is not supported" ),
        };
    }
}
