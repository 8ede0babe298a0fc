/*
 * Queues every .log file from the scheduler log folder named by the instance summary for copying
 * into the SchedulerLogs folder of the support package. The instance information must be an
 * IInstanceSummary with a non-empty SchedulerLogPath that exists on disk; otherwise a warning is
 * logged and an empty success result is returned. Files are not read here; each is only mapped
 * from its archive path to its disk path.
 */
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers
{
    public class SchedulerLogProvider : BaseSupportPackageProvider
    {
        public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblSchedulerLogsDescription;

        public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblSchedulerLogs;

        public override string Id => "scheduler-logs";

        protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var result = SupportPackageResult.CreateSuccess(Id);

            // The 'as' cast yields null both when no instance information is set and when it is of
            // another type, and both cases take the same warning path.
            var instanceInfo = context.InstanceInformation as IInstanceSummary;
            if (instanceInfo == null)
            {
                context.Logger?.LogWarning("Instance information is not available");
                return result;
            }

            var schedulerLogPath = instanceInfo.SchedulerLogPath;
            if (string.IsNullOrEmpty(schedulerLogPath))
            {
                context.Logger?.LogWarning("Scheduler log path is not configured");
                return result;
            }

            cancellationToken.ThrowIfCancellationRequested();

            // Check if scheduler log directory exists
            if (!Directory.Exists(schedulerLogPath))
            {
                context.Logger?.LogWarning($"Scheduler log directory not found: {schedulerLogPath}");
                return result;
            }

            try
            {
                // Get all log files in the scheduler log directory
                var logFiles = Directory.GetFiles(schedulerLogPath, "*.log", SearchOption.TopDirectoryOnly);
                // Files are sorted newest first by last write time, which sets the order of the
                // entries added below and of their log messages.
                var logFilesOrdered = logFiles.OrderByDescending(f => new FileInfo(f).LastWriteTime).ToArray();

                if (logFilesOrdered.Length == 0)
                {
                    context.Logger?.LogWarning("No scheduler log files found");
                    return result;
                }

                context.Logger?.LogInfo($"Found {logFilesOrdered.Length} scheduler log file(s)");

                cancellationToken.ThrowIfCancellationRequested();

                // Add each log file to FilesToCopy for file copy utility
                foreach (var logFile in logFilesOrdered)
                {
                    var fileName = Path.GetFileName(logFile);
                    // Copy to SchedulerLogs folder in the archive with original filename
                    var archivePath = $"SchedulerLogs/{fileName}";

                    // Only the file name is kept, so the archive folder is flat; names stay unique
                    // because the search covers one directory only.
                    result.FilesToCopy[archivePath] = logFile;
                    context.Logger?.LogInfo($"Added scheduler log file: {fileName}");
                }
            }
            catch (Exception ex)
            {
                // A file-system error here, or cancellation from the token check inside the try,
                // is logged instead of thrown, and any entries already added stay in the result.
                context.Logger?.LogError($"Error collecting scheduler log files: {ex.Message}");
            }

            return result;
        }
    }
}
