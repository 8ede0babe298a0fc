/*
 * Unpacks an update package in two levels. The outer zip holds inner zip files under a
 * RecordingServer folder, and names mark them as collector or processor packages. Each inner zip
 * is extracted into its service's folder, but only for a service whose path is known. Afterwards
 * each such folder must exist and hold at least one entry, otherwise ZipMissingFileException is
 * thrown out of Run.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class ExtractFiles : UpdateRecordingServerStep
    {
        public ExtractFiles(UpdateRecordingServerConfiguration configuration, UpdateRecordingServerStep rollbackStep)
            : base(configuration, false, rollbackStep)
        {
        }


        /// <summary>
        /// Validation runs after extraction, so a package lacking either configured service fails this step
        /// and its rollback step runs.
        /// </summary>
        protected override bool Run()
        {
            ExtractRecordingServer();
            ValidateExtractedFiles();
            return true;
        }

        private void ExtractRecordingServer()
        {
            LogInfo("Extracting recording server files...");

            using (FileStream stream = new(Configuration.ZipFilePath, FileMode.Open, FileAccess.Read))
            using (ZipArchive zipArchive = new(stream, ZipArchiveMode.Read))
            {
                ExtractRecordingServerFiles(zipArchive);
            }

            LogDone();
        }

        private void ExtractRecordingServerFiles(ZipArchive zipArchive)
        {
            // Keeps non-empty entries strictly inside the top RecordingServer/ folder, matched
            // case-insensitively, and skips the folder entry itself and zero-length entries.
            // Nested paths also pass, for example RecordingServer/x/collector.zip.
            foreach (ZipArchiveEntry entry in zipArchive.Entries
                         .Where(e => e.FullName.StartsWith("RecordingServer/", System.StringComparison.OrdinalIgnoreCase)
                                     && e.FullName.Length > "RecordingServer/".Length && e.Length > 0))
            {
                string name = entry.Name;
                // The match uses the entry's file name and is case-sensitive: collector-1.zip
                // matches but Collector.zip does not. A name that contains both words is treated
                // as the collector package.
                if (name.Contains("collector") && name.EndsWith(".zip", System.StringComparison.Ordinal) && !string.IsNullOrEmpty(Configuration.CollectorServicePath))
                {
                    FileUtils.EnsureDirectoryExists(Configuration.CollectorServicePath);
                    // ExtractToDirectory without overwrite throws if a file with the same name
                    // already exists in the target folder.
                    new ZipArchive(entry.Open(), ZipArchiveMode.Read).ExtractToDirectory(Configuration.CollectorServicePath);
                }
                else if (name.Contains("processor") && name.EndsWith(".zip", System.StringComparison.Ordinal) && !string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                {
                    FileUtils.EnsureDirectoryExists(Configuration.ProcessorServicePath);
                    new ZipArchive(entry.Open(), ZipArchiveMode.Read).ExtractToDirectory(Configuration.ProcessorServicePath);
                }
            }
        }

        private void ValidateExtractedFiles()
        {
            // A configured path whose folder is missing or empty counts as a service missing from
            // the package.
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath) &&
                (!Directory.Exists(Configuration.CollectorServicePath) ||
                 !Directory.EnumerateFileSystemEntries(Configuration.CollectorServicePath).Any()))
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the collector service");
            }

            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath) &&
                (!Directory.Exists(Configuration.ProcessorServicePath) ||
                 !Directory.EnumerateFileSystemEntries(Configuration.ProcessorServicePath).Any()))
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the processor service");
            }
        }
    }
}
