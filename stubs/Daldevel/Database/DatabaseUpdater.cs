// Stand-in for the maker's library (Daldevel): the schema updater that runs numbered upgrade scripts, describes the schema and rebuilds indexes through an IDatabaseUpdater host.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// The version reached is kept in the DatabaseVersion column of the DatabaseInfo table (under
    /// the host's SQLTablePrefix). This stand-in carries no built-in scripts: the upgrade actions
    /// are the ones given to LoadScripts, so UpgradeActionCount is 0 until then.
    /// </summary>
    public class DatabaseUpdater
    {
        private static readonly Regex BatchSeparator = new Regex(@"^\s*GO\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        private readonly IDatabaseUpdater context;
        private readonly bool sqliteSchema;
        private DatabaseUpgradeAction[] actions = new DatabaseUpgradeAction[0];

        public DatabaseUpdater(IDatabaseUpdater context, bool sqliteSchema = false)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.sqliteSchema = sqliteSchema;
        }

        /// <summary>
        /// SQL Server script that creates the DatabaseInfo table holding the schema version and
        /// the data source settings, with its single row at version 0, when it is missing.
        /// </summary>
        public string DBScriptInit => @"IF OBJECT_ID(N'dbo.DatabaseInfo', N'U') IS NULL
    CREATE TABLE dbo.DatabaseInfo (
        DatabaseVersion int NOT NULL CONSTRAINT DF_DatabaseInfo_DatabaseVersion DEFAULT (0),
        Settings nvarchar(max) NULL,
        ConsoleInfo nvarchar(max) NULL,
        Licenses nvarchar(max) NULL,
        DataSourceSettingModifiedLoggedUserName nvarchar(255) NULL,
        DataSourceSettingModifiedUserName nvarchar(255) NULL,
        ConnectionCacheID uniqueidentifier NULL,
        IntelligentCacheID uniqueidentifier NULL);
IF NOT EXISTS (SELECT 1 FROM dbo.DatabaseInfo)
    INSERT INTO dbo.DatabaseInfo (DatabaseVersion) VALUES (0);";

        public int UpgradeActionCount => actions.Length;

        private bool IsSqlite => sqliteSchema || context.ServerType == ServerType.SQLite;

        private string VersionTable => context.SQLTablePrefix + "DatabaseInfo";

        public void LoadScripts(DatabaseUpgradeAction[] scripts)
        {
            actions = (scripts ?? new DatabaseUpgradeAction[0]).OrderBy(action => action.Version).ToArray();
        }

        /// <summary>
        /// Runs every loaded action above the stored version (up to StopAtStep when it is set),
        /// each in its own transaction together with the new version number. A failing action is
        /// rolled back and tried again up to MaxUpgradeRetry times; then the upgrade stops and
        /// returns false. log, when given, receives one line per applied action.
        /// </summary>
        public bool Upgrade(bool silent, Action<string> log)
        {
            int currentVersion = context.ExecuteScalar<int>($"SELECT DatabaseVersion FROM {VersionTable}");
            context.DatabaseVersionInit(currentVersion);

            var pending = actions
                .Where(action => action.Version > currentVersion && (context.StopAtStep <= 0 || action.Version <= context.StopAtStep))
                .ToList();
            if (pending.Count == 0)
            {
                return context.ValidateDatabase(context.LogInfo);
            }

            if (!silent && !context.SilentUpdate && !context.UpgradeConfirmationPrompt())
            {
                return false;
            }

            context.BeforeUpgrade(silent);
            context.ShowWaitProgress(silent);
            try
            {
                foreach (var action in pending)
                {
                    if (!Apply(action))
                    {
                        return false;
                    }

                    string message = $"Database {context.Database} upgraded to version {action.Version}.";
                    context.LogInfo(message);
                    log?.Invoke(message);
                }
            }
            finally
            {
                context.HideWaitProgress();
            }

            context.AfterUpgrade(silent);
            return context.ValidateDatabase(context.LogInfo);
        }

        /// <summary>
        /// Describes the tables and columns of the database as XML: a root element named after the
        /// application, holding a Tables element.
        /// </summary>
        public string GetSchema(string applicationName, bool isSqlAzure)
        {
            string sql = IsSqlite
                ? @"SELECT m.name AS TABLE_NAME, p.name AS COLUMN_NAME, p.type AS DATA_TYPE,
                           CASE WHEN p.""notnull"" = 0 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE
                    FROM sqlite_master m JOIN pragma_table_info(m.name) p
                    WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite_%'
                    ORDER BY m.name, p.cid"
                : @"SELECT TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, DATA_TYPE, IS_NULLABLE
                    FROM INFORMATION_SCHEMA.COLUMNS
                    WHERE TABLE_SCHEMA NOT IN ('information_schema', 'pg_catalog', 'sys')
                    ORDER BY TABLE_SCHEMA, TABLE_NAME, ORDINAL_POSITION";

            DataTable columns = context.GetData(sql);
            var tables = columns.Rows.Cast<DataRow>()
                .GroupBy(row => (columns.Columns.Contains("TABLE_SCHEMA") ? row["TABLE_SCHEMA"] + "." : string.Empty) + row["TABLE_NAME"])
                .Select(table => new XElement("Table",
                    new XAttribute("Name", table.Key),
                    table.Select(row => new XElement("Column",
                        new XAttribute("Name", Convert.ToString(row["COLUMN_NAME"])),
                        new XAttribute("Type", Convert.ToString(row["DATA_TYPE"])),
                        new XAttribute("Nullable", string.Equals(Convert.ToString(row["IS_NULLABLE"]), "YES", StringComparison.OrdinalIgnoreCase))))));

            var root = new XElement("Schema",
                new XAttribute("Name", applicationName ?? string.Empty),
                new XAttribute("ServerType", IsSqlite ? ServerType.SQLite : context.ServerType),
                new XAttribute("SqlAzure", isSqlAzure),
                new XElement("Tables", tables));
            return new XDocument(root).ToString();
        }

        /// <summary>
        /// Rebuilds every index of the database, one at a time on a worker thread, reporting
        /// each step. Cancellation is checked between indexes: a Canceled report is sent and the
        /// task ends cancelled.
        /// </summary>
        public Task RebuildIndexes(IProgress<IndexesRebuildProgress> progress, CancellationToken cancellationToken = default)
        {
            return Task.Run(() =>
            {
                Report(progress, RebuildIndexProgressState.Preparing, 0, 0, null);
                List<KeyValuePair<string, string>> indexes = GetIndexes();
                Report(progress, RebuildIndexProgressState.InProgress, 0, indexes.Count, null);

                using (IDbConnection connection = context.CreateDbConnection())
                {
                    context.OpenConnection(connection);
                    for (int i = 0; i < indexes.Count; i++)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            Report(progress, RebuildIndexProgressState.Canceled, i, indexes.Count, null);
                            cancellationToken.ThrowIfCancellationRequested();
                        }

                        Report(progress, RebuildIndexProgressState.Processing, i, indexes.Count, indexes[i].Key);
                        // No time limit: a large index can take long to rebuild.
                        context.ExecuteNonQuery(indexes[i].Value, connection, null, 0);
                    }
                }

                Report(progress, RebuildIndexProgressState.Completed, indexes.Count, indexes.Count, null);
            }, cancellationToken);
        }

        private static string Quote(string name, char open, char close)
        {
            return open + name.Replace(close.ToString(), new string(close, 2)) + close;
        }

        private static void Report(IProgress<IndexesRebuildProgress> progress, RebuildIndexProgressState state, int index, int count, string name)
        {
            progress?.Report(new IndexesRebuildProgress
            {
                State = state,
                CurrentIndex = index,
                IndexesCount = count,
                CurrentIndexName = name
            });
        }

        private bool Apply(DatabaseUpgradeAction action)
        {
            // SQL Server scripts may be split in batches by GO lines; other engines run the
            // script as one command.
            string[] batches = context.ServerType == ServerType.SQLServer && !IsSqlite
                ? BatchSeparator.Split(action.Script).Where(batch => !string.IsNullOrWhiteSpace(batch)).ToArray()
                : new[] { action.Script };
            int attempts = 1 + Math.Max(0, context.MaxUpgradeRetry);

            for (int attempt = 1; ; attempt++)
            {
                using (IDbConnection connection = context.CreateDbConnection())
                {
                    context.OpenConnection(connection);
                    IDbTransaction transaction = connection.BeginTransaction();
                    try
                    {
                        foreach (string batch in batches)
                        {
                            context.ExecuteScript(batch, transaction);
                        }

                        context.ExecuteNonQuery($"UPDATE {VersionTable} SET DatabaseVersion = @version", transaction,
                            new[] { context.CreateParameter("@version", action.Version) });
                        transaction.Commit();
                        return true;
                    }
                    catch (Exception ex)
                    {
                        context.Rollback(transaction);
                        context.LogSilentError(ex);
                        if (attempt >= attempts)
                        {
                            context.LogDebug($"Upgrade to version {action.Version} failed after {attempts} attempt(s).");
                            context.ShowUpgradeError(ex, action);
                            return false;
                        }
                    }
                    finally
                    {
                        transaction.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Display name and rebuild statement of every index, read from the engine's catalog.
        /// Names are quoted as identifiers.
        /// </summary>
        private List<KeyValuePair<string, string>> GetIndexes()
        {
            if (IsSqlite)
            {
                return context.GetData("SELECT name FROM sqlite_master WHERE type = 'index' ORDER BY name").Rows.Cast<DataRow>()
                    .Select(row => (string)row["name"])
                    .Select(name => new KeyValuePair<string, string>(name, "REINDEX " + Quote(name, '"', '"')))
                    .ToList();
            }

            if (context.ServerType == ServerType.PostgreSQL)
            {
                return context.GetData(@"SELECT schemaname, indexname FROM pg_indexes
                        WHERE schemaname NOT IN ('pg_catalog', 'information_schema') ORDER BY schemaname, indexname").Rows.Cast<DataRow>()
                    .Select(row => new KeyValuePair<string, string>((string)row["indexname"],
                        "REINDEX INDEX " + Quote((string)row["schemaname"], '"', '"') + "." + Quote((string)row["indexname"], '"', '"')))
                    .ToList();
            }

            return context.GetData(@"SELECT s.name AS SchemaName, t.name AS TableName, i.name AS IndexName
                    FROM sys.indexes i
                    INNER JOIN sys.tables t ON t.object_id = i.object_id
                    INNER JOIN sys.schemas s ON s.schema_id = t.schema_id
                    WHERE i.name IS NOT NULL AND i.is_disabled = 0 AND t.is_ms_shipped = 0
                    ORDER BY s.name, t.name, i.name").Rows.Cast<DataRow>()
                .Select(row => new KeyValuePair<string, string>((string)row["IndexName"],
                    "ALTER INDEX " + Quote((string)row["IndexName"], '[', ']') + " ON " +
                    Quote((string)row["SchemaName"], '[', ']') + "." + Quote((string)row["TableName"], '[', ']') + " REBUILD"))
                .ToList();
        }
    }
}
