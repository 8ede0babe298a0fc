/*
 * Upgrade step that opens the recording server zip and unpacks the nested collector and processor
 * zips into their service folders. It then checks that each expected folder received content. The
 * zip comes from Configuration.ZipFilePath, which is the given upgrade path or else the downloaded
 * file. A missing or empty target folder raises ZipMissingFileException rather than returning
 * false.
 */
using System;
using System.Linq;
using System.IO;
using System.IO.Compression;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class ExtractFiles : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtractFiles" /> class.
        /// Extract files install step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public ExtractFiles(UpgradeRecordingServerConfiguration configuration, UpgradeRecordingServerStep rollbackStep)
            : base(configuration, false, rollbackStep)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            ExtractRecordingServer();

            // Validation runs after extraction, so a zip that has no matching inner archive is
            // caught even though the extraction loop raised no error.
            ValidateExtractedFiles();

            return true;
        }

        private void ExtractRecordingServer()
        {
            LogInfo("Extracting recording server files...");
            using (FileStream fs = new FileStream(Configuration.ZipFilePath, FileMode.Open, FileAccess.Read))
            {
                using (var zipArchive = new ZipArchive(fs, ZipArchiveMode.Read))
                {
                    ExtractRecordingServerFiles(zipArchive);
                }
            }
            LogDone();
        }

        private void ExtractRecordingServerFiles(ZipArchive zipArchive)
        {

            // Only non-empty entries under the RecordingServer/ folder are kept. The length check
            // drops the folder entry itself, so "RecordingServer/" alone fails while
            // "RecordingServer/collector.zip" passes.
            foreach (ZipArchiveEntry zipArchiveEntry in zipArchive.Entries.Where(e => e.FullName.StartsWith("RecordingServer/", StringComparison.OrdinalIgnoreCase) && e.FullName.Length > "RecordingServer/".Length && e.Length > 0))
            {
                string name = zipArchiveEntry.Name;

                // Matching uses the entry's file name, which must contain lowercase "collector"
                // and end in ".zip", both compared case-sensitively. A collector path must also be
                // known. ExtractToDirectory throws if a target file already exists.
                if (name.Contains("collector") && name.EndsWith(".zip", StringComparison.Ordinal) && !string.IsNullOrEmpty(Configuration.CollectorServicePath))
                {
                    FileUtils.EnsureDirectoryExists(Configuration.CollectorServicePath);
                    var collectorZipArchive = new ZipArchive(zipArchiveEntry.Open(), ZipArchiveMode.Read);
                    collectorZipArchive.ExtractToDirectory(Configuration.CollectorServicePath);
                    continue;
                }
                // A name containing both words is handled only as the collector, because the first
                // branch ends with continue.
                if (name.Contains("processor") && name.EndsWith(".zip", StringComparison.Ordinal) && !string.IsNullOrEmpty(Configuration.ProcessorServicePath))
                {
                    FileUtils.EnsureDirectoryExists(Configuration.ProcessorServicePath);
                    var processorZipArchive = new ZipArchive(zipArchiveEntry.Open(), ZipArchiveMode.Read);
                    processorZipArchive.ExtractToDirectory(Configuration.ProcessorServicePath);
                    continue;
                }
            }
        }

        private void ValidateExtractedFiles()
        {
            // A service with no path is not checked. A service with a path needs an existing
            // folder that has at least one entry.
            if (!string.IsNullOrEmpty(Configuration.CollectorServicePath) && (!Directory.Exists(Configuration.CollectorServicePath) || !Directory.EnumerateFileSystemEntries(Configuration.CollectorServicePath).Any()))
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the collector service");
            }

            if (!string.IsNullOrEmpty(Configuration.ProcessorServicePath) && (!Directory.Exists(Configuration.ProcessorServicePath) || !Directory.EnumerateFileSystemEntries(Configuration.ProcessorServicePath).Any()))
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the processor service");
            }
        }
    }
}
