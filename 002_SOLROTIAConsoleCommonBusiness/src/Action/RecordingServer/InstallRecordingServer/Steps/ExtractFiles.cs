/*
 * Unpacks the archive at Configuration.ZipFilePath into Configuration.InstallationPath, then
 * confirms that the CollectorServicePath and ProcessorServicePath folders both exist and hold
 * content. Run always extracts first and validates second. Extraction stores the result of
 * FileUtils.EnsureDirectoryExists for the installation folder in HasCreatedServiceFolder on the
 * shared configuration. It then walks the entries under the archive's RecordingServer/ prefix and
 * expands the nested collector and processor archives into fixed subfolders. Missing service
 * content is raised as ZipMissingFileException instead of a false result.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using SOLROTIA.Console.Common.Business.Exceptions;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class ExtractFiles : InstallRecordingServerStep
    {
        public ExtractFiles(InstallRecordingServerConfiguration config, InstallRecordingServerStep rollbackStep) : base(config, false, rollbackStep)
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

            Configuration.HasCreatedServiceFolder = FileUtils.EnsureDirectoryExists(Configuration.InstallationPath);

            using (var zipStream = new FileStream(Configuration.ZipFilePath, FileMode.Open, FileAccess.Read))
            using (var zipArchive = new ZipArchive(zipStream, ZipArchiveMode.Read))
            {
                ExtractRecordingServerFiles(zipArchive, Configuration.InstallationPath);
            }

            LogDone();
        }

        private void ExtractRecordingServerFiles(ZipArchive zipArchive, string servicePath)
        {
            // Only entries strictly below the RecordingServer/ prefix are visited, and the prefix
            // match ignores case. The bare prefix entry and everything outside the prefix are
            // skipped.
            foreach (var zipArchiveEntry in zipArchive.Entries.Where(e => e.FullName.StartsWith("RecordingServer/", StringComparison.OrdinalIgnoreCase) && e.FullName.Length > "RecordingServer/".Length))
            {
                // The prefix is stripped and the rest is joined to the installation path. For
                // example, RecordingServer/collector.zip becomes servicePath\collector.zip; this
                // path is used for its name, and nothing is written to it for a nested archive.
                var fileName = Path.Combine(servicePath, zipArchiveEntry.FullName.Substring("RecordingServer/".Length));
                var containerFolderName = Path.GetFileName(fileName);
                // A directory entry ends in a slash, so GetFileName returns an empty string. Such
                // an entry must have zero length or it is rejected; otherwise its folder is
                // created.
                if (containerFolderName.Length == 0)
                {
                    if (zipArchiveEntry.Length != 0)
                    {
                        throw new IOException("Zipped file has no name: " + zipArchiveEntry.FullName);
                    }
                    FileUtils.EnsureDirectoryExists(fileName);
                }
                else
                {
                    // A file entry is expanded only when its name contains collector or processor
                    // and ends in .zip, both matched case-sensitively. Its contents go into a
                    // fixed collector or processor subfolder of the installation path, not into a
                    // folder named after the entry. A name containing both words goes to collector
                    // only, and any other file entry is ignored.
                    if (containerFolderName.Contains("collector") && containerFolderName.EndsWith(".zip", StringComparison.Ordinal))
                    {
                        using (var collectorStream = zipArchiveEntry.Open())
                        using (var collectorArchive = new ZipArchive(collectorStream, ZipArchiveMode.Read))
                        {
                            collectorArchive.ExtractToDirectory(Path.Combine(servicePath, "collector"));
                        }
                    }
                    else if (containerFolderName.Contains("processor") && containerFolderName.EndsWith(".zip", StringComparison.Ordinal))
                    {
                        using (var processorStream = zipArchiveEntry.Open())
                        using (var processorArchive = new ZipArchive(processorStream, ZipArchiveMode.Read))
                        {
                            processorArchive.ExtractToDirectory(Path.Combine(servicePath, "processor"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An empty folder counts the same as a missing one. Collector is checked before processor,
        /// so when both are absent only the collector message is reported.
        /// </summary>
        private void ValidateExtractedFiles()
        {
            if (!System.IO.Directory.Exists(Configuration.CollectorServicePath) || !System.IO.Directory.EnumerateFileSystemEntries(Configuration.CollectorServicePath).Any())
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the collector service");
            }

            if (!System.IO.Directory.Exists(Configuration.ProcessorServicePath) || !System.IO.Directory.EnumerateFileSystemEntries(Configuration.ProcessorServicePath).Any())
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the processor service");
            }
        }
    }
}
