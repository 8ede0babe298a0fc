/*
 * Finds the latest database version for a migration provider by counting its upgrade actions. An
 * upgrader assembly in a given scripts folder is tried first, and the built-in DatabaseUpdater is
 * the fallback. Both routes use the same connectionless context.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace SOLROTIA.Console.Common.Business.Database.Migration;

public static class DatabaseMigrationVersionProvider
{
    public static int GetLatestDatabaseVersion(DatabaseMigrationProvider provider, string databaseScriptsPath = null, ILogger logger = null)
    {
        var context = new DatabaseMigrationVersionContext(provider);
        int? deployedVersion = GetDeployedLatestDatabaseVersion(context, databaseScriptsPath, logger);
        // This is a lifted comparison, so null, zero and negative counts are all false. For
        // example, a missing DLL gives null and falls through to the built-in count.
        if (deployedVersion > 0)
            return deployedVersion.Value;

        // Passes the same context and its SQLite schema flag to the built-in updater.
        var databaseUpdater = new DatabaseUpdater(context, context.UsesBrarovanSqliteSchema);
        return databaseUpdater.UpgradeActionCount;
    }

    private static int? GetDeployedLatestDatabaseVersion(IDatabaseUpdater context, string databaseScriptsPath, ILogger logger)
    {
        // Returns null rather than throwing when there is no folder, no assembly, or a load
        // failure, so the caller falls back.
        if (string.IsNullOrEmpty(databaseScriptsPath))
            return null;

        var upgraderPath = Path.Combine(databaseScriptsPath, "Daldevel.DatabaseUpgrade.dll");
        if (!File.Exists(upgraderPath))
            return null;

        try
        {
            var updater = DynamicDatabaseUpdater.LoadFromFile(upgraderPath);
            return updater.GetUpgradeActionCount(context);
        }
        catch (Exception ex)
        {
            // The failure is logged only when a logger was supplied, then treated as having no
            // deployed version.
            logger?.LogError(ex);
            return null;
        }
    }
}
