/*
 * Builds a plain-text database report for a support package. CollectCoreAsync writes a header and
 * tests the connection through the adapter chosen by DatabaseAdapterFactory, and stops after the
 * connection section if the test fails. Otherwise it adds the schema and database versions read
 * through the same adapter. For connection strings that are neither PostgreSQL nor SQLite it then
 * runs two SQL Server queries, each on its own SqlConnection. All sections append in order to one
 * StringBuilder, and the finished text is stored under the "Database Information" key. Each helper
 * catches its own failures and writes the error text into its section.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers;

public class DatabaseInformationProvider : BaseSupportPackageProvider
{
    public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabaseInformationDescription;

    public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabaseInformation;

    public override string Id => "database-information";

    protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
    {
        var result = SupportPackageResult.CreateSuccess(Id);

        // A null or empty connection string returns a successful result with no text section at
        // all, not even the header.
        if (string.IsNullOrEmpty(context.ConnectionString))
        {
            context.Logger?.LogWarning("Connection string is not available, skipping database information");
            return result;
        }

        var sb = new System.Text.StringBuilder();
        sb.AppendLine("========================================");
        sb.AppendLine("DATABASE INFORMATION");
        sb.AppendLine("========================================");
        sb.AppendLine();
        sb.AppendLine($"Generated: {DateTime.UtcNow:yyyy-MM-dd HH:mm:ss} UTC");
        sb.AppendLine();

        cancellationToken.ThrowIfCancellationRequested();

        // Test database connection
        bool isPostgreSql = PostgreSqlClient.IsPostgreSqlConnectionString(context.ConnectionString);
        bool isSqlite = SqliteClient.IsSqliteConnectionString(context.ConnectionString);
        // ContextDatabaseLogger passes the adapter's errors and warnings to the context logger and
        // drops its info messages. These calls are outside any try block, so an exception from
        // building the adapter or testing the connection leaves this method.
        var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(context.ConnectionString, new ContextDatabaseLogger(context.Logger));
        bool connectionTest = databaseAdapter.TestConnection();

        sb.AppendLine("Connection Test");
        sb.AppendLine($"  Result: {(connectionTest ? "Success" : "Failed")}");
        sb.AppendLine($"  Connection String: {SqlDatabaseAdapter.ObfuscateConnectionString(context.ConnectionString)}");
        sb.AppendLine();

        // On failure the partial report, with the header and connection result, is still stored,
        // so the package shows why the rest is missing.
        if (!connectionTest)
        {
            context.Logger?.LogWarning("Cannot connect to database, skipping detailed database information");
            result.TextSections["Database Information"] = sb.ToString();
            return result;
        }

        // These cancellation checks are outside any try block, so a cancellation ends the method
        // with an OperationCanceledException and no section is stored.
        cancellationToken.ThrowIfCancellationRequested();

        // Get database version using the existing adapter
        AddVersionInfo(sb, databaseAdapter);

        cancellationToken.ThrowIfCancellationRequested();

        // The engine is judged from the connection string alone. The SQL Server queries run only
        // when both checks are false, and if both are true the skip note names PostgreSQL.
        if (isPostgreSql || isSqlite)
        {
            string engineName = isPostgreSql ? "PostgreSQL" : "SQLite";
            sb.AppendLine("Server Details");
            sb.AppendLine($"  Skipped: detailed server/database diagnostics are not collected for {engineName}.");
            sb.AppendLine();
        }
        else
        {
            await AddServerVersionInfoAsync(sb, context.ConnectionString, cancellationToken);

            cancellationToken.ThrowIfCancellationRequested();

            await AddDatabaseDetailsAsync(sb, context.ConnectionString, cancellationToken);

            cancellationToken.ThrowIfCancellationRequested();
        }

        result.TextSections["Database Information"] = sb.ToString();
        return result;
    }

    /// <summary>
    /// Reads the current database's name, recovery model, collation, auto-shrink flag and file
    /// sizes as one row. sys.database_files counts size in 8 KB pages, so size * 8 / 1024 gives MB,
    /// with integer division per file before summing: a 1000-page data file gives 8000 / 1024 = 7.
    /// Type 0 rows are data files and type 1 rows are the log. If the query returns no row, nothing
    /// is written, not even the section title.
    /// </summary>
    private async Task AddDatabaseDetailsAsync(System.Text.StringBuilder sb, string connectionString, CancellationToken cancellationToken)
    {
        string query;

        try
        {
            query = @"
                SELECT
                    DB_NAME() AS DatabaseName,
                    DATABASEPROPERTYEX(DB_NAME(), 'Recovery') AS RecoveryModel,
                    DATABASEPROPERTYEX(DB_NAME(), 'Collation') AS Collation,
                    DATABASEPROPERTYEX(DB_NAME(), 'IsAutoShrink') AS IsAutoShrink,
                    (SELECT SUM(size * 8 / 1024) FROM sys.database_files WHERE type = 0) AS DataSizeMB,
                    (SELECT SUM(size * 8 / 1024) FROM sys.database_files WHERE type = 1) AS LogSizeMB";

            // The token passed to Task.Run only keeps the work from starting; it does not
            // interrupt an open connection or a running query. A cancellation before start raises
            // TaskCanceledException, which the catch below turns into an Error line, and the
            // caller's next check then throws.
            await Task.Run(() =>
            {
                using var conn = new System.Data.SqlClient.SqlConnection(connectionString);
                using var cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                conn.Open();
                using var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    sb.AppendLine("Database Details");
                    sb.AppendLine($"  Name: {reader["DatabaseName"]}");
                    sb.AppendLine($"  Recovery Model: {reader["RecoveryModel"]}");
                    sb.AppendLine($"  Collation: {reader["Collation"]}");
                    sb.AppendLine($"  Auto Shrink: {reader["IsAutoShrink"]}");
                    sb.AppendLine($"  Data Size (MB): {reader["DataSizeMB"]}");
                    sb.AppendLine($"  Log Size (MB): {reader["LogSizeMB"]}");
                    sb.AppendLine();
                }
            }, cancellationToken);
        }
        catch (Exception ex)
        {
            sb.AppendLine("Database Details");
            sb.AppendLine($"  Error: {ex.Message}");
            sb.AppendLine();
        }
    }

    private async Task AddServerVersionInfoAsync(System.Text.StringBuilder sb, string connectionString, CancellationToken cancellationToken)
    {
        string query;

        try
        {
            query = @"
                SELECT
                    SERVERPROPERTY('ProductVersion') AS ProductVersion,
                    SERVERPROPERTY('ProductLevel') AS ProductLevel,
                    SERVERPROPERTY('Edition') AS Edition,
                    SERVERPROPERTY('EngineEdition') AS EngineEdition,
                    @@VERSION AS FullVersion";
            await Task.Run(() =>
            {
                using var conn = new System.Data.SqlClient.SqlConnection(connectionString);
                using var cmd = new System.Data.SqlClient.SqlCommand(query, conn);
                conn.Open();
                using var reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    sb.AppendLine("SQL Server");
                    sb.AppendLine($"  Product Version: {reader["ProductVersion"]}");
                    sb.AppendLine($"  Product Level: {reader["ProductLevel"]}");
                    sb.AppendLine($"  Edition: {reader["Edition"]}");
                    sb.AppendLine($"  Engine Edition: {reader["EngineEdition"]}");
                    sb.AppendLine($"  Full Version: {reader["FullVersion"]}");
                    sb.AppendLine();
                }
            }, cancellationToken);
        }
        catch (Exception ex)
        {
            sb.AppendLine("SQL Server");
            sb.AppendLine($"  Error: {ex.Message}");
            sb.AppendLine();
        }
    }

    /// <summary>
    /// Catches adapter failures so an unreadable version table still produces a "BRAROVAN Database
    /// Version" section showing the error text.
    /// </summary>
    private void AddVersionInfo(System.Text.StringBuilder sb, IDatabaseAdapter databaseAdapter)
    {
        // Both values come from the adapter the connection test has already passed. If the first
        // call throws, the second is not attempted and only the error line is written.
        try
        {
            int schemaVersion = databaseAdapter.GetVersion();
            int databaseVersion = databaseAdapter.GetDatabaseVersion();

            sb.AppendLine("BRAROVAN Database Version");
            sb.AppendLine($"  Schema Version: {schemaVersion}");
            sb.AppendLine($"  Database Version: {databaseVersion}");
            sb.AppendLine();
        }
        catch (Exception ex)
        {
            sb.AppendLine("BRAROVAN Database Version");
            sb.AppendLine($"  Error: {ex.Message}");
            sb.AppendLine();
        }
    }
}
