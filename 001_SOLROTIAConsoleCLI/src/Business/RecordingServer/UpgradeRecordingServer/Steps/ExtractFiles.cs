/*
 * Unpacks the upgrade package into the service folders. The outer archive at ZipFilePath holds
 * nested zip files under RecordingServer/. Each nested zip whose name mentions collector or
 * processor is extracted into that service's folder. Afterwards the folder of every service with a
 * path must hold entries, or a ZipMissingFileException propagates out of Run.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using System.IO;
using System.IO.Compression;
using System.Linq;
using static Daldevel.Utils.FileUtils;
using static System.StringComparison;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class ExtractFiles : UpgradeRecordingServerStep
    {
        public ExtractFiles(UpgradeRecordingServerConfiguration configuration, TaskChainStep rollbackStep) :
            base(configuration, rollbackStep: rollbackStep)
        {
        }

        protected override bool Run()
        {
            ExtractRecordingServer();
            ValidateExtractedFiles();
            return true;
        }

        private void ExtractRecordingServer()
        {
            LogInfo("Extracting recording server files...");

            using (var fileStream = new FileStream(Configuration.ZipFilePath, FileMode.Open, FileAccess.Read))
            using (var zipArchive = new ZipArchive(fileStream, ZipArchiveMode.Read))
            {
                ExtractRecordingServerFiles(zipArchive);
            }
            LogDone();
        }

        private void ExtractRecordingServerFiles(ZipArchive zipArchive)
        {
            // Keeps entries under RecordingServer/ (prefix matched case-insensitively) that are
            // longer than the prefix and non-empty. This drops the folder entry itself and any
            // zero-length entries.
            var recordingServerFiles = zipArchive.Entries
                .Where(e => e.FullName.StartsWith("RecordingServer/", OrdinalIgnoreCase) &&
                        e.FullName.Length > "RecordingServer/".Length &&
                        e.Length > 0);

            foreach (var entry in recordingServerFiles)
            {
                // Name is the last path segment: for RecordingServer/collector.zip it is
                // collector.zip, which matches the collector branch.
                var fileName = entry.Name;

                // Contains is ordinal and case-sensitive. A name holding both words goes to the
                // collector only, and a service with no path is not extracted.
                if (fileName.Contains("collector") && fileName.EndsWith(".zip", Ordinal) && !string.IsNullOrEmpty(Configuration.CollectorServicePath))
                {
                    // The nested entry stream is read as its own archive and unpacked straight
                    // into the service folder.
                    EnsureDirectoryExists(Configuration.CollectorServicePath);
                    ZipFileExtensions.ExtractToDirectory(
                        new ZipArchive(entry.Open(), ZipArchiveMode.Read),
                        Configuration.CollectorServicePath);
                }
                else if (fileName.Contains("processor") && fileName.EndsWith(".zip", Ordinal) && !string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                {
                    EnsureDirectoryExists(Configuration.ProcessorServicePath);
                    ZipFileExtensions.ExtractToDirectory(
                        new ZipArchive(entry.Open(), ZipArchiveMode.Read),
                        Configuration.ProcessorServicePath);
                }
            }
        }

        private void ValidateExtractedFiles()
        {
            // Catches a package that lacks the nested zip for a service, because that service's
            // folder is then missing or empty.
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
