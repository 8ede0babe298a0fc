/*
 * Gathers the console's own .log files into a support package. It looks in a fixed folder under
 * the user's local application data, adds each top-level .log file to the result's copy list and
 * reports progress and problems through the context logger. A missing folder or an empty one still
 * gives a successful result with nothing to copy.
 */
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers;

public class ConsoleLogProvider : BaseSupportPackageProvider
{
    public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblConsoleLogsDescription;

    public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblConsoleLogs;

    public override string Id => "console-logs";

    protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        // The result is created as a success before any check, so every early return below still
        // reports success, just with no files.
        var result = SupportPackageResult.CreateSuccess(Id);

        // Get the console logs directory
        string appDataPath = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "Daldevel", "SOLROTIAConsole");

        cancellationToken.ThrowIfCancellationRequested();

        if (!Directory.Exists(appDataPath))
        {
            context.Logger?.LogWarning($"Console log directory not found: {appDataPath}");
            return result;
        }

        try
        {
            // Console logs are directly in the SOLROTIAConsole folder
            string[] logFiles = Directory.GetFiles(appDataPath, "*.log", SearchOption.TopDirectoryOnly);

            if (logFiles.Length == 0)
            {
                context.Logger?.LogWarning("No console log files found");
                return result;
            }

            context.Logger?.LogInfo($"Found {logFiles.Length} console log file(s)");

            // This check sits inside the try block, so a cancellation here is caught below, logged
            // as an error, and the result is returned instead of the exception propagating.
            cancellationToken.ThrowIfCancellationRequested();

            // Add log files to result
            foreach (var logFile in logFiles)
            {
                string fileName = Path.GetFileName(logFile);
                result.FilesToCopy[$"ConsoleLogs/{fileName}"] = logFile;
                context.Logger?.LogInfo($"Added console log file: {fileName}");
            }
        }
        catch (Exception ex)
        {
            context.Logger?.LogError($"Error collecting console logs: {ex.Message}");
        }

        return result;
    }
}
