/*
 * Database configuration for the index rebuild. It adds a cancellation token, which defaults to
 * none, and an optional callback that receives the progress reports.
 */
using System.Threading;
    using Daldevel.RemoteDesktopManager.Business.DataSources;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Database.RebuildIndexes;

public class RebuildIndexesConfiguration : BaseDatabaseConfiguration<DatabaseArguments>
{
    public RebuildIndexesConfiguration(DatabaseArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }

    public CancellationToken CancellationToken { get; set; } = CancellationToken.None;

    public Action<IndexesRebuildProgress>? ReportProgress { get; set; }
}
