/*
 * Gathers the instance's main log files from App_Data for a support package. Each matching file is
 * queued for copying into the archive. Then all their lines are read into one list and passed to
 * LogAnalyzer together with the file names and the line count of each file. The analysis feeds
 * LogReportCsvWriter, whose output goes into result.Files, and LogReportHtmlFormatter, whose HTML
 * is written to a temp file and queued for copying. A missing path or no matching files ends early
 * with an empty success result, and any failure inside the collection step is logged rather than
 * thrown.
 */
using SOLROTIA.Console.Common.Business.SupportPackage.Providers;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Analysis;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace SOLROTIA.Console.Common.Business.SupportPackage.Providers
{
    /// <summary>
    /// Collects every SOLROTIA_Main*.log from the instance's App_Data folder, plus an HTML analysis and
    /// CSV companion files built from their combined lines.
    /// </summary>
    public class MainLogFileProvider : BaseSupportPackageProvider
    {
        public override string Description => Daldevel.RemoteDesktopManager.Properties.UIResources.lblMainLogFilesDescription;

        public override string DisplayName => Daldevel.RemoteDesktopManager.Properties.UIResources.lblMainLogFiles;

        public override string Id => "main-logs";

        /// <summary>
        /// The installation path, its existence and App_Data are checked in turn; each miss logs a
        /// warning and returns the success result with nothing added, so the package can still be
        /// built without these logs.
        /// </summary>
        protected override async Task<SupportPackageResult> CollectCoreAsync(ISupportPackageContext context, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var result = SupportPackageResult.CreateSuccess(Id);

            var installationPath = context.InstallationPath;
            if (string.IsNullOrEmpty(installationPath))
            {
                context.Logger?.LogWarning("Installation path is not available");
                return result;
            }

            if (!Directory.Exists(installationPath))
            {
                context.Logger?.LogWarning($"Installation directory not found: {installationPath}");
                return result;
            }

            var appDataPath = Path.Combine(installationPath, "App_Data");
            if (!Directory.Exists(appDataPath))
            {
                context.Logger?.LogWarning($"App_Data directory not found: {appDataPath}");
                return result;
            }

            try
            {
                // Get all SOLROTIA_Main log files sorted by name
                var logFiles = Directory.GetFiles(appDataPath, "SOLROTIA_Main*.log", SearchOption.TopDirectoryOnly);
                // Default string ordering is textual, so SOLROTIA_Main10.log sorts before
                // SOLROTIA_Main2.log; this one order is shared by the copy list, fileNames and the
                // concatenated lines.
                var logFilesOrdered = logFiles.OrderBy(f => f).ToArray();

                if (logFilesOrdered.Length == 0)
                {
                    context.Logger?.LogWarning("No SOLROTIA_Main log files found in App_Data");
                    return result;
                }

                context.Logger?.LogInfo($"Found {logFilesOrdered.Length} SOLROTIA_Main log file(s)");

                // Add all log files to FilesToCopy for file copy utility
                foreach (var logFile in logFilesOrdered)
                {
                    var fileName = Path.GetFileName(logFile);
                    var archivePath = $"MainLogs/logs/{fileName}";
                    // FilesToCopy maps an archive-relative path to the file on disk; keys use only
                    // the file name, which cannot collide because the search covers a single
                    // directory.
                    result.FilesToCopy[archivePath] = logFile;
                }

                cancellationToken.ThrowIfCancellationRequested();

                // Run log analysis
                context.Logger?.LogInfo("Analyzing SOLROTIA_Main log files...");
                var fileNames = logFilesOrdered.Select(Path.GetFileName).ToArray();

                var allLines = new List<string>();
                // fileLengths holds each file's line count in the same order as fileNames, so
                // positions in allLines can be traced back: with counts [3, 5], index 4 is the
                // second line of the second file.
                var fileLengths = new List<int>();
                foreach (var logFilePath in logFilesOrdered)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    var fileLines = new List<string>();
                    // FileShare.ReadWrite lets the file be opened while another process still has
                    // it open for writing; the StreamReader follows a byte order mark when present
                    // and reads UTF-8 otherwise.
                    using (var fs = new FileStream(logFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var reader = new StreamReader(fs, Encoding.UTF8, true))
                    {
                        string line;
                        while ((line = await reader.ReadLineAsync(cancellationToken)) != null)
                        {
                            fileLines.Add(line);
                        }
                    }
                    allLines.AddRange(fileLines);
                    fileLengths.Add(fileLines.Count);
                }

                // Run analysis on a separate thread
                var analysis = await Task.Run(() => LogAnalyzer.Analyze(allLines, fileNames, fileLengths), cancellationToken);

                // Generate CSV companion files (includes per-error raw CSVs)
                var csvFiles = LogReportCsvWriter.Generate(analysis);
                // The analysis runs on the thread pool, where the token only stops it from
                // starting; each generated CSV is then stored in result.Files under its own key.
                foreach (var csv in csvFiles)
                {
                    result.Files[csv.Key] = csv.Value;
                }

                // Format as HTML
                var csvInfos = LogReportCsvWriter.GetFileInfos(csvFiles);
                var html = LogReportHtmlFormatter.Render(analysis, csvInfos);
                var tempPath = Path.GetTempFileName();
                // GetTempFileName creates an empty, uniquely named file that the HTML overwrites;
                // only that temp path goes into the archive mapping.
                await File.WriteAllTextAsync(tempPath, html, Encoding.UTF8, cancellationToken);
                result.FilesToCopy["MainLogs/log_analysis.html"] = tempPath;

                context.Logger?.LogInfo($"Log analysis complete ({allLines.Count:N0} lines, {csvFiles.Count} companion files)");
            }
            catch (Exception ex)
            {
                // Any exception in the try block is logged here, including the
                // OperationCanceledException from the token checks inside it, and the result keeps
                // whatever entries were already added.
                context.Logger?.LogError($"Error collecting main log files: {ex.Message}");
            }

            return result;
        }
    }
}
