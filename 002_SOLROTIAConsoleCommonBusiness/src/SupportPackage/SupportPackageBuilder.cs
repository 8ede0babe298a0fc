/*
 * Builds a support package zip. Registered providers run one after another, and their results are
 * written into a fresh temp folder. A Summary.txt is added, and the folder is zipped to the output
 * path. Providers must be added with RegisterProvider before GenerateAsync, which selects them by
 * id and reports progress around each one. Deletion of the temp folder is attempted in a finally
 * block whether the run succeeds, fails or is cancelled. Cancellation reaches the caller as
 * OperationCanceledException, while any other failure is logged and returned as false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.SupportPackage;
using SOLROTIA.SupportPackage.Models;
using SOLROTIA.SupportPackage.Providers;

namespace SOLROTIA.Console.Common.Business.SupportPackage
{
    public class SupportPackageBuilder
    {
        private readonly ISupportPackageContext context;
        /// <summary>
        /// Providers are kept in registration order, which is also the order in which they run and
        /// appear in the summary.
        /// </summary>
        private readonly List<ISupportPackageProvider> providers;

        public SupportPackageBuilder(ISupportPackageContext context)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.providers = new List<ISupportPackageProvider>();
        }

        /// <summary>
        /// Generate support package asynchronously with selective provider execution and progress reporting
        /// </summary>
        public async Task<bool> GenerateAsync(string outputPath, IEnumerable<string> selectedProviderIds = null, CancellationToken cancellationToken = default, IProgress<SupportPackageProgress> progress = null)
        {
            // This check sits outside the try, so the ArgumentException reaches the caller instead
            // of becoming a false result.
            if (string.IsNullOrEmpty(outputPath))
            {
                throw new ArgumentException("Output path cannot be null or empty", nameof(outputPath));
            }

            try
            {
                // A null selection takes every registered provider. An empty selection, or one
                // whose ids match nothing, selects none and leads to the logged error below.
                var selectedProviders = FilterProviders(selectedProviderIds);

                if (selectedProviders.Count == 0)
                {
                    this.context.Logger?.LogError("No providers selected for support package generation.");
                    return false;
                }

                var startTime = DateTime.UtcNow;
                // The "N" format gives 32 hex digits without hyphens, so each run gets its own
                // folder and concurrent runs do not mix files.
                var tempDir = Path.Combine(Path.GetTempPath(), $"SupportPackage_{Guid.NewGuid():N}");
                Directory.CreateDirectory(tempDir);

                try
                {
                    // An exception from any provider's CollectAsync ends the whole run here and is
                    // turned into false by the outer catch.
                    var results = await ExecuteProvidersAsync(selectedProviders, cancellationToken, progress);
                    // Checked after all providers return, so a provider that ignores the token
                    // still stops the run before anything is written or zipped.
                    cancellationToken.ThrowIfCancellationRequested();

                    await WriteProviderFilesAsync(tempDir, results);

                    var duration = DateTime.UtcNow - startTime;
                    // The duration covers provider collection and file writing but not the summary
                    // or the zip.
                    await WriteSummaryFileAsync(tempDir, outputPath, results, startTime, duration);

                    CreateZipFile(tempDir, outputPath);

                    this.context.Logger?.LogInfo($"Support package created: {outputPath}");

                    return true;
                }
                finally
                {
                    // Deletion is recursive. A failure here is only logged, so it neither changes
                    // the result nor hides an exception already in flight.
                    if (Directory.Exists(tempDir))
                    {
                        try
                        {
                            Directory.Delete(tempDir, true);
                        }
                        catch (Exception ex)
                        {
                            this.context.Logger?.LogWarning($"Could not delete temp directory '{tempDir}': {ex.Message}");
                        }
                    }
                }
            }
            catch (OperationCanceledException)
            {
                // This catch must come before the general one because OperationCanceledException
                // is itself an Exception. Rethrowing keeps cancellation distinct from failure for
                // the caller.
                throw;
            }
            catch (Exception ex)
            {
                // Any other error from collection, file writing or zipping is logged and reported
                // as false.
                this.context.Logger?.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// The wrapper reads the live list, so providers registered later also show up through it.
        /// </summary>
        public IReadOnlyList<ISupportPackageProvider> GetAvailableProviders()
        {
            return this.providers.AsReadOnly();
        }

        /// <summary>
        /// Duplicates are not checked. Registering the same provider twice makes it run twice and
        /// appear twice in the summary.
        /// </summary>
        public void RegisterProvider(ISupportPackageProvider provider)
        {
            if (provider == null)
            {
                throw new ArgumentNullException(nameof(provider));
            }

            this.providers.Add(provider);
        }

        private void CreateZipFile(string sourceDir, string zipPath)
        {
            // ZipFile.CreateFromDirectory throws when the destination file exists, so an earlier
            // package at the same path is removed first.
            if (File.Exists(zipPath))
            {
                File.Delete(zipPath);
            }

            string? zipDir = Path.GetDirectoryName(zipPath);
            if (zipDir != null && !Directory.Exists(zipDir))
            {
                Directory.CreateDirectory(zipDir);
            }

            // With includeBaseDirectory false, the zip root holds the provider folders and
            // Summary.txt directly, not the temp folder's random name.
            ZipFile.CreateFromDirectory(sourceDir, zipPath, CompressionLevel.Optimal, false);
        }

        private async Task<List<SupportPackageResult>> ExecuteProvidersAsync(List<ISupportPackageProvider> selectedProviders, CancellationToken cancellationToken, IProgress<SupportPackageProgress> progress)
        {
            var results = new List<SupportPackageResult>();
            var total = selectedProviders.Count;

            int index = 0;
            while (index < total)
            {
                var provider = selectedProviders[index];
                // Progress uses a 1-based position and is sent twice per provider, with true
                // before collection and false after. For example, three providers give (1,3,true),
                // (1,3,false), (2,3,true), and so on.
                progress?.Report(new SupportPackageProgress(provider.DisplayName, index + 1, total, true));

                var result = await provider.CollectAsync(this.context, cancellationToken);
                results.Add(result);

                progress?.Report(new SupportPackageProgress(provider.DisplayName, index + 1, total, false));
                index++;
            }

            return results;
        }

        private List<ISupportPackageProvider> FilterProviders(IEnumerable<string>? selectedProviderIds)
        {
            if (selectedProviderIds == null)
            {
                return this.providers.ToList();
            }

            // Ids match without regard to case, duplicate ids collapse, and unknown ids are
            // ignored.
            var selectedIds = new HashSet<string>(selectedProviderIds, StringComparer.OrdinalIgnoreCase);
            return this.providers.Where(p => selectedIds.Contains(p.Id)).ToList();
        }

        /// <summary>
        /// Splits on every character invalid in a file name and joins the pieces with underscores.
        /// For example, "logs/main" becomes "logs_main", and "a//b" becomes "a_b" because empty
        /// pieces are dropped. A name made only of invalid characters becomes empty.
        /// </summary>
        private string SanitizeFileName(string fileName)
        {
            var invalidChars = Path.GetInvalidFileNameChars();
            return string.Join("_", fileName.Split(invalidChars, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Only successful results are written. Failed ones appear in the summary alone, with their
        /// error message.
        /// </summary>
        private async Task WriteProviderFilesAsync(string tempDir, List<SupportPackageResult> results)
        {
            foreach (var result in results.Where(r => r.Success))
            {
                foreach (var section in result.TextSections)
                {
                    // Each provider gets a folder named after its sanitized id, created only when
                    // it has something to write. Each text section becomes a UTF-8 .txt file named
                    // after its sanitized key.
                    var providerDir = Path.Combine(tempDir, SanitizeFileName(result.ProviderId));
                    if (!Directory.Exists(providerDir))
                    {
                        Directory.CreateDirectory(providerDir);
                    }

                    var filePath = Path.Combine(providerDir, SanitizeFileName(section.Key) + ".txt");
                    await File.WriteAllTextAsync(filePath, section.Value, Encoding.UTF8);
                }

                // The trailing separator matters: without it a sibling folder such as
                // SupportPackage_x2 would pass the prefix test for SupportPackage_x.
                var normalizedTempDir = Path.GetFullPath(tempDir) + Path.DirectorySeparatorChar;

                foreach (var file in result.Files)
                {
                    // File keys are not sanitized, so they may contain subfolders. A rooted key
                    // makes Path.Combine return the key itself, and ".." segments are resolved by
                    // GetFullPath before the check.
                    var fullPath = Path.GetFullPath(Path.Combine(tempDir, file.Key));
                    // For example, a key of "..\other.txt" resolves to the temp root's parent,
                    // fails the prefix test, and is skipped with a warning.
                    if (!fullPath.StartsWith(normalizedTempDir, StringComparison.OrdinalIgnoreCase))
                    {
                        this.context.Logger?.LogWarning($"Skipped file with unsafe key '{file.Key}': resolved path escapes the temp directory.");
                        continue;
                    }

                    var directory = Path.GetDirectoryName(fullPath);
                    if (directory != null && !Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }

                    await File.WriteAllBytesAsync(fullPath, file.Value);
                }

                foreach (var fileToCopy in result.FilesToCopy)
                {
                    // Sources that no longer exist are skipped without a warning.
                    if (File.Exists(fileToCopy.Value))
                    {
                        var fullPath = Path.GetFullPath(Path.Combine(tempDir, fileToCopy.Key));
                        if (!fullPath.StartsWith(normalizedTempDir, StringComparison.OrdinalIgnoreCase))
                        {
                            this.context.Logger?.LogWarning($"Skipped file with unsafe key '{fileToCopy.Key}': resolved path escapes the temp directory.");
                            continue;
                        }

                        var directory = Path.GetDirectoryName(fullPath);
                        if (directory != null && !Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }

                        try
                        {
                            // FileShare.ReadWrite lets the copy read files another process still
                            // has open for writing, such as active logs. FileMode.Create
                            // overwrites a destination that an earlier key already wrote.
                            using (var sourceStream = new FileStream(fileToCopy.Value, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            using (var destinationStream = new FileStream(fullPath, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                await sourceStream.CopyToAsync(destinationStream);
                            }
                        }
                        catch (IOException ex)
                        {
                            this.context.Logger?.LogWarning($"Could not copy '{Path.GetFileName(fileToCopy.Value)}': {ex.Message}");
                        }

                        // Sources under the system temp path are deleted after the copy attempt,
                        // even when the copy failed, and any deletion error is ignored.
                        if (fileToCopy.Value.StartsWith(Path.GetTempPath(), StringComparison.OrdinalIgnoreCase))
                        {
                            try
                            {
                                File.Delete(fileToCopy.Value);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a header with the UTC start time, the duration and the output path, then success
        /// and failure counts. After that comes one block per result, in run order, listing its
        /// written paths or its error message.
        /// </summary>
        private async Task WriteSummaryFileAsync(string tempDir, string outputPath, List<SupportPackageResult> results, DateTime startTime, TimeSpan duration)
        {
            var summaryPath = Path.Combine(tempDir, "Summary.txt");
            // The using declaration disposes, and so flushes, the writer when the method ends.
            // Because the caller awaits this method, the summary is complete before the zip is
            // created.
            using var writer = new StreamWriter(summaryPath, false, Encoding.UTF8);

            await writer.WriteLineAsync("========================================");
            await writer.WriteLineAsync("CONTOSO SERVER SUPPORT PACKAGE");
            await writer.WriteLineAsync("========================================");
            await writer.WriteLineAsync();
            await writer.WriteLineAsync($"Generated: {startTime:yyyy-MM-dd HH:mm:ss} UTC");
            await writer.WriteLineAsync($"Duration: {duration.TotalSeconds:F2} seconds");
            await writer.WriteLineAsync($"Output Path: {outputPath}");
            await writer.WriteLineAsync();
            await writer.WriteLineAsync("========================================");
            await writer.WriteLineAsync("PROVIDER STATUS");
            await writer.WriteLineAsync("========================================");
            await writer.WriteLineAsync();

            int successCount = results.Count(r => r.Success);
            int failureCount = results.Count(r => !r.Success);

            await writer.WriteLineAsync($"Total Providers: {results.Count}");
            await writer.WriteLineAsync($"Successful: {successCount}");
            await writer.WriteLineAsync($"Failed: {failureCount}");
            await writer.WriteLineAsync();

            foreach (var result in results)
            {
                // Display names come from the registered providers by exact, case-sensitive id. An
                // unmatched id is printed as it is.
                var provider = providers.FirstOrDefault(p => p.Id == result.ProviderId);
                var providerName = provider?.DisplayName ?? result.ProviderId;

                if (result.Success)
                {
                    await writer.WriteLineAsync($"[SUCCESS] {providerName}");

                    if (result.TextSections.Count > 0)
                    {
                        foreach (var section in result.TextSections.Keys)
                        {
                            // Section paths are rebuilt with the same sanitizing as
                            // WriteProviderFilesAsync, so they match the files in the zip. File
                            // keys below are listed as given, not from what was written to disk.
                            var sectionPath = $"{SanitizeFileName(result.ProviderId)}/{SanitizeFileName(section)}.txt";
                            await writer.WriteLineAsync($"  - {sectionPath}");
                        }
                    }

                    if (result.Files.Count > 0)
                    {
                        foreach (var filePath in result.Files.Keys)
                        {
                            await writer.WriteLineAsync($"  - {filePath}");
                        }
                    }

                    if (result.FilesToCopy.Count > 0)
                    {
                        foreach (var filePath in result.FilesToCopy.Keys)
                        {
                            await writer.WriteLineAsync($"  - {filePath}");
                        }
                    }
                }
                else
                {
                    await writer.WriteLineAsync($"[FAILED] {providerName}");
                    await writer.WriteLineAsync($"  Error: {result.ErrorMessage}");
                }

                await writer.WriteLineAsync();
            }
        }
    }
}
