/*
 * Exports up to 1000 server log entries from the last 30 days as a CSV file for a support package.
 * CollectCoreAsync gets an adapter from DatabaseAdapterFactory, tests the connection and fetches
 * the entries on a worker thread through GetLatestLogs. It formats them with FormatLogsAsCsv and
 * CsvField, writes them to a temporary file and registers that file under "Logs/server_logs.csv".
 * Any failure inside the try block, cancellation included, is logged and gives a successful result
 * without the file.
 */
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers;

public class LogDatabaseProvider : BaseSupportPackageProvider
{
    public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblLatestServerLogsDescription;

    public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblLatestServerLogs;

    public override string Id => "server-logs";

    protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
    {
        // Only this first check is outside the try block; later cancellations are caught below,
        // logged as errors, and end the collection without the file.
        cancellationToken.ThrowIfCancellationRequested();
        var result = SupportPackageResult.CreateSuccess(Id);

        if (string.IsNullOrEmpty(context.ConnectionString))
        {
            context.Logger?.LogWarning("Connection string is not available, skipping server logs");
            return result;
        }

        try
        {
            var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(context.ConnectionString, new ContextDatabaseLogger(context.Logger));

            cancellationToken.ThrowIfCancellationRequested();

            // Check if we can connect
            bool connectionTest = databaseAdapter.TestConnection();
            if (!connectionTest)
            {
                context.Logger?.LogWarning("Cannot connect to database, skipping server logs");
                return result;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Get the latest server logs
            var logs = await Task.Run(() => GetLatestLogs(databaseAdapter, 1000), cancellationToken);

            // A null array and an empty array are handled alike: a warning is logged and no file
            // is created.
            if (logs == null || logs.Length == 0)
            {
                context.Logger?.LogWarning("No server logs found");
                return result;
            }

            context.Logger?.LogInfo($"Retrieved {logs.Length} server log entries");
            cancellationToken.ThrowIfCancellationRequested();

            // Create a temporary file with the logs
            string tempFilePath = Path.GetTempFileName();
            await File.WriteAllTextAsync(tempFilePath, FormatLogsAsCsv(logs), System.Text.Encoding.UTF8, cancellationToken);

            result.FilesToCopy["Logs/server_logs.csv"] = tempFilePath;
            context.Logger?.LogInfo($"Added server logs to package");
        }
        catch (Exception ex)
        {
            context.Logger?.LogError($"Error collecting server logs: {ex.Message}");
        }

        return result;
    }

    /// <summary>
    /// Quotes a field only when it contains a comma, a quote or a line break, and doubles any inner
    /// quotes: He said "hi", ok becomes "He said ""hi"", ok". Null and empty values give an empty
    /// field.
    /// </summary>
    private static string CsvField(string? value)
    {
        if (string.IsNullOrEmpty(value))
            return string.Empty;

        if (value.Contains(',') || value.Contains('"') || value.Contains('\n') || value.Contains('\r'))
            return "\"" + value.Replace("\"", "\"\"") + "\"";

        return value;
    }

    private string FormatLogsAsCsv(LogMessage[] logs)
    {
        var sb = new System.Text.StringBuilder();
        // The column order here must match the Append sequence in the loop below.
        sb.AppendLine("Date,Type,Title,Username,Message,Id");

        foreach (var log in logs)
        {
            sb.Append(CsvField(log.CreationDate.ToString("yyyy-MM-dd HH:mm:ss")));
            sb.Append(',');
            sb.Append(CsvField(log.MessageType.ToString()));
            sb.Append(',');
            sb.Append(CsvField(log.Title));
            sb.Append(',');
            sb.Append(CsvField(log.Username));
            sb.Append(',');
            sb.Append(CsvField(log.Message));
            sb.Append(',');
            sb.AppendLine(CsvField(log.Id.ToString()));
        }

        return sb.ToString();
    }

    private LogMessage[] GetLatestLogs(IDatabaseAdapter adapter, int limit)
    {
        // The window starts 30 days before the current UTC time, and the limit is passed unchanged
        // to the adapter.
        var logFilter = new LogFilter
        {
            FromDate = DateTime.UtcNow.AddDays(-30),
            DateKind = Daldevel.RemoteDesktopManager.ConnectionLogGridDateKind.Begin,
        };

        return adapter.GetLatestServerLogs(logFilter, limit);
    }
}
