/*
 * Collects SQL Server index and query-cost statistics for a support package. CollectCoreAsync
 * first rules out a missing connection string, PostgreSQL or SQLite connections and an unreachable
 * server, then runs each diagnostic query in turn. Each result set is turned into CSV text,
 * written to a temp file and registered in the result under a path inside the package. The Query
 * Store query runs only after a separate check that Query Store is on for the current database.
 * The result is created as a success before any work starts, and a failing query is logged without
 * stopping the others.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Database;
using ProductResources = Daldevel.RemoteDesktopManager.Properties.UIResources;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers
{
    public class SqlScanDiagnosticsProvider : SOLROTIA.SupportPackage.Providers.BaseSupportPackageProvider
    {
        /// <summary>
        /// Reads index usage counters for user tables of the current database only (DB_ID()), with
        /// the most-scanned indexes first.
        /// </summary>
        private const string IndexUsageQuery = @"
SELECT
    OBJECT_NAME(S.[OBJECT_ID]) AS [Table Name],
    I.name AS [Index Name],
    I.index_id,
    user_seeks,
    user_scans,
    user_lookups,
    user_updates,
    last_user_seek,
    last_user_scan,
    last_user_lookup,
    last_user_update
FROM sys.dm_db_index_usage_stats AS S
INNER JOIN sys.indexes AS I ON I.[OBJECT_ID] = S.[OBJECT_ID] AND I.index_id = S.index_id
WHERE OBJECTPROPERTY(S.[OBJECT_ID],'IsUserTable') = 1
    AND S.database_id = DB_ID()
ORDER BY user_scans DESC";

        /// <summary>
        /// Ranks suggested indexes by cost × impact × (seeks + scans). For example, an average cost
        /// of 2, an impact of 50 and 3 seeks plus 1 scan give 2 × 50 × 4 = 400.
        /// </summary>
        private const string MissingIndexesQuery = @"
SELECT
    migs.avg_total_user_cost * migs.avg_user_impact * (migs.user_seeks + migs.user_scans) AS improvement_measure,
    mid.statement AS table_name,
    mid.equality_columns,
    mid.inequality_columns,
    mid.included_columns,
    migs.group_handle,
    migs.unique_compiles,
    migs.user_seeks,
    migs.user_scans,
    migs.last_user_seek,
    CAST(migs.avg_total_user_cost AS DECIMAL(19,2)) AS avg_total_user_cost,
    CAST(migs.avg_user_impact AS DECIMAL(19,2)) AS avg_user_impact,
    migs.system_seeks,
    migs.system_scans,
    CAST(migs.avg_total_system_cost AS DECIMAL(19,2)) AS avg_total_system_cost,
    CAST(migs.avg_system_impact AS DECIMAL(19,2)) AS avg_system_impact
FROM sys.dm_db_missing_index_group_stats migs
JOIN sys.dm_db_missing_index_groups mig ON migs.group_handle = mig.index_group_handle
JOIN sys.dm_db_missing_index_details mid ON mig.index_handle = mid.index_handle
WHERE mid.database_id = DB_ID()
ORDER BY improvement_measure DESC";

        /// <summary>
        /// Statement offsets are byte positions in Unicode text, hence the division by 2 and the +1
        /// for the 1-based SUBSTRING; an end offset of -1 means the statement runs to the end of
        /// the batch. With offsets 20 and 60, the statement starts at character 11 and is (60 - 20)
        /// / 2 + 1 = 21 characters long. Only statements above 100000 total logical reads are kept,
        /// top 50 by average reads.
        /// </summary>
        private const string HighScanQueriesQuery = @"
SELECT TOP 50
    qs.total_logical_reads,
    qs.execution_count,
    qs.total_logical_reads / qs.execution_count AS avg_reads,
    qs.total_worker_time / qs.execution_count AS avg_cpu,
    qs.creation_time,
    SUBSTRING(qt.text, (qs.statement_start_offset/2)+1,
        ((CASE qs.statement_end_offset
            WHEN -1 THEN DATALENGTH(qt.text)
            ELSE qs.statement_end_offset
          END - qs.statement_start_offset)/2)+1) AS query_text
FROM sys.dm_exec_query_stats qs
CROSS APPLY sys.dm_exec_sql_text(qs.sql_handle) qt
WHERE qs.total_logical_reads > 100000
ORDER BY avg_reads DESC";

        /// <summary>
        /// Reads Query Store views, which is why CollectQueryStoreAsync checks the database setting
        /// before running it.
        /// </summary>
        private const string QueryStoreQuery = @"
SELECT
    qsrs.avg_duration,
    qsrs.avg_cpu_time,
    qsrs.avg_logical_io_reads,
    qsqt.query_sql_text
FROM sys.query_store_runtime_stats qsrs
JOIN sys.query_store_plan qsp ON qsrs.plan_id = qsp.plan_id
JOIN sys.query_store_query qsq ON qsp.query_id = qsq.query_id
JOIN sys.query_store_query_text qsqt ON qsq.query_text_id = qsqt.query_text_id
WHERE qsrs.avg_logical_io_reads > 100000
ORDER BY qsrs.avg_logical_io_reads DESC";

        public override string Description => ProductResources.lblSqlScanDiagnosticsDescription;

        public override string DisplayName => ProductResources.lblSqlScanDiagnostics;

        public override string Id => "sql-scan-diagnostics";

        /// <summary>
        /// Every early return hands back the success result made at the start, so a skip is never
        /// reported as a failure. Only the engine skip adds a text section explaining why.
        /// </summary>
        protected override async Task<SOLROTIA.SupportPackage.Models.SupportPackageResult> CollectCoreAsync(SOLROTIA.SupportPackage.ISupportPackageContext context, CancellationToken cancellationToken)
        {
            SOLROTIA.SupportPackage.Models.SupportPackageResult result = SOLROTIA.SupportPackage.Models.SupportPackageResult.CreateSuccess(Id);

            if (string.IsNullOrEmpty(context.ConnectionString))
            {
                context.Logger?.LogWarning("Connection string is not available, skipping SQL scan diagnostics");
                return result;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // The queries use SQL Server system views, so connections recognized as PostgreSQL or
            // SQLite are skipped and a note naming the engine is added as a text section.
            if (PostgreSqlClient.IsPostgreSqlConnectionString(context.ConnectionString) || SqliteClient.IsSqliteConnectionString(context.ConnectionString))
            {
                string engine = PostgreSqlClient.IsPostgreSqlConnectionString(context.ConnectionString) ? "PostgreSQL" : "SQLite";
                context.Logger?.LogWarning($"SQL scan diagnostics are not collected for {engine}, skipping");
                result.TextSections["SQL Scan Diagnostics"] = $"Skipped: not applicable to {engine}.";
                return result;
            }

            // The adapter is used only to test that the server can be reached; the queries below
            // open their own connections.
            var dbAdapter = new SqlDatabaseAdapter(context.ConnectionString, new ContextDatabaseLogger(context.Logger));
            if (!dbAdapter.TestConnection())
            {
                context.Logger?.LogWarning("Cannot connect to database, skipping SQL scan diagnostics");
                return result;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // These run one after another, each with its own connection. A failing query is logged
            // inside CollectQueryResultAsync and the next one still runs.
            await CollectQueryResultAsync(result, context, @"Database/missing_indexes.csv", MissingIndexesQuery, "missing indexes", cancellationToken);
            await CollectQueryResultAsync(result, context, @"Database/index_usage_stats.csv", IndexUsageQuery, "index usage stats", cancellationToken);
            await CollectQueryResultAsync(result, context, @"Database/high_scan_queries.csv", HighScanQueriesQuery, "high scan queries", cancellationToken);
            await CollectQueryStoreAsync(result, context, cancellationToken);

            return result;
        }

        /// <summary>
        /// A null or empty CSV means the query returned no rows, so nothing is added. Otherwise the
        /// text goes into a fresh temp file whose path is mapped to zipPath in FilesToCopy,
        /// replacing any earlier entry for the same path.
        /// </summary>
        private async Task CollectQueryResultAsync(
            SOLROTIA.SupportPackage.Models.SupportPackageResult result,
            SOLROTIA.SupportPackage.ISupportPackageContext context,
            string zipPath,
            string query,
            string description,
            CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                string csv = await ExecuteQueryToCsvAsync(context.ConnectionString, query, cancellationToken);

                if (string.IsNullOrEmpty(csv))
                {
                    context.Logger?.LogInfo($"No {description} found");
                    return;
                }

                string tempFilePath = Path.GetTempFileName();
                await File.WriteAllTextAsync(tempFilePath, csv, Encoding.UTF8, cancellationToken);
                result.FilesToCopy[zipPath] = tempFilePath;

                context.Logger?.LogInfo($"Added {description} to package");
            }
            catch (Exception ex)
            {
                context.Logger?.LogError($"Error collecting {description}: {ex.Message}");
            }
        }

        private async Task CollectQueryStoreAsync(SOLROTIA.SupportPackage.Models.SupportPackageResult result, SOLROTIA.SupportPackage.ISupportPackageContext context, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                bool isQueryStoreEnabled = await Task.Run(() =>
                {
                    using (SqlConnection connection = new SqlConnection(context.ConnectionString))
                    {
                        using (SqlCommand command = new SqlCommand("SELECT CASE WHEN is_query_store_on = 1 THEN 1 ELSE 0 END FROM sys.databases WHERE database_id = DB_ID()", connection))
                        {
                            connection.Open();
                            object scalar = command.ExecuteScalar();
                            // A null or DBNull scalar, as when no row matches, counts as disabled.
                            return scalar != null && scalar != DBNull.Value && Convert.ToInt32(scalar) == 1;
                        }
                    }
                }, cancellationToken);

                if (!isQueryStoreEnabled)
                {
                    context.Logger?.LogInfo("Query Store is not enabled, skipping query store stats");
                    return;
                }

                await CollectQueryResultAsync(result, context, @"Database/query_store_stats.csv", QueryStoreQuery, "query store stats", cancellationToken);
            }
            catch (Exception ex)
            {
                // Covers failures of the status check; errors in the stats query itself are
                // already caught and logged inside CollectQueryResultAsync.
                context.Logger?.LogError($"Error checking Query Store status: {ex.Message}");
            }
        }

        /// <summary>
        /// Quotes a field only when it holds a comma, quote or line break, and doubles any inner
        /// quotes: He said "hi", becomes "He said ""hi"",". Null and empty give an empty field.
        /// </summary>
        private string CsvEscape(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            if (value.Contains(',') || value.Contains('"') || value.Contains('\n') || value.Contains('\r'))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        private async Task<string> ExecuteQueryToCsvAsync(string connectionString, string query, CancellationToken cancellationToken)
        {
            // The token passed to Task.Run only stops the work from starting; once the query is
            // running, the token does not interrupt it.
            return await Task.Run(() =>
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                using (SqlCommand command = new SqlCommand(query, connection))
                {
                    connection.Open();

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        // No rows yields null rather than a header-only CSV, which the caller
                        // treats as nothing found.
                        if (!reader.HasRows)
                        {
                            return null;
                        }

                        var sb = new StringBuilder();

                        // Writes the header line from the column names, then one line per row.
                        // DBNull becomes an empty field, and other values use their ToString text.
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (i > 0)
                                sb.Append(',');
                            sb.Append(CsvEscape(reader.GetName(i)));
                        }
                        sb.AppendLine();

                        while (reader.Read())
                        {
                            for (int i = 0; i < reader.FieldCount; i++)
                            {
                                if (i > 0)
                                    sb.Append(',');
                                sb.Append(CsvEscape(reader.IsDBNull(i) ? string.Empty : reader.GetValue(i).ToString()));
                            }
                            sb.AppendLine();
                        }

                        return sb.ToString();
                    }
                }
            }, cancellationToken);
        }
    }
}
