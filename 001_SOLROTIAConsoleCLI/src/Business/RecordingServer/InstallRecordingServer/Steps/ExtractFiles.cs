/*
 * Unpacks the installation archive into the installation folder, then checks that both services
 * got files. Only entries under the RecordingServer/ prefix are handled: directory entries are
 * recreated, and nested zips named with collector or processor are expanded into the matching
 * service subfolder. Whether the installation folder was created here is recorded for
 * DeleteExtractedFiles. Missing service content raises ZipMissingFileException.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class ExtractFiles : InstallRecordingServerStep
    {
        public ExtractFiles(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep)
            : base(config, false, rollbackStep)
        { }

        protected override bool Run()
        {
            ExtractRecordingServer();
            ValidateExtractedFiles();

            return true;
        }

        private void ExtractRecordingServer()
        {
            LogInfo("Extracting recording server files...");

            // Recorded before extraction, so a partial extract still leaves the flag that decides
            // whether the whole folder is deleted later.
            Configuration.HasCreatedServiceFolder = FileUtils.EnsureDirectoryExists(Configuration.InstallationPath);

            using (var zipToOpen = new FileStream(Configuration.ZipFilePath, FileMode.Open, FileAccess.Read))
            using (var archive = new ZipArchive(zipToOpen, ZipArchiveMode.Read))
            {
                ExtractRecordingServerFiles(archive, Configuration.InstallationPath);
            }

            LogDone();
        }

        private void ExtractRecordingServerFiles(ZipArchive zipArchive, string servicePath)
        {
            // Prefix matching ignores case; the length check drops the bare "RecordingServer/"
            // folder entry itself.
            foreach (var entry in zipArchive.Entries.Where(e =>
                e.FullName.StartsWith("RecordingServer/", StringComparison.OrdinalIgnoreCase) &&
                e.FullName.Length > "RecordingServer/".Length))
            {
                // For example "RecordingServer/collector-1.zip" maps to
                // servicePath\collector-1.zip, a path used only for its name or, for directory
                // entries, as the folder to create.
                string destinationPath = Path.Combine(servicePath, entry.FullName.Substring("RecordingServer/".Length));

                string fileName = Path.GetFileName(destinationPath);
                // An empty file name means the entry ends with a slash, i.e. a directory; a
                // directory entry with content is rejected.
                if (fileName.Length == 0)
                {
                    if (entry.Length != 0)
                    {
                        throw new IOException("Zipped file has no name: " + entry.FullName);
                    }

                    FileUtils.EnsureDirectoryExists(destinationPath);
                }
                else if (fileName.Contains("collector") && fileName.EndsWith(".zip", StringComparison.Ordinal))
                {
                    // The inner archive is read straight from the entry stream; the name test is
                    // case-sensitive, and other files under the prefix are skipped.
                    var archive =new ZipArchive(entry.Open(), ZipArchiveMode.Read);
                    archive.ExtractToDirectory(Path.Combine(servicePath,"collector"));
                }
                else if (fileName.Contains("processor") && fileName.EndsWith(".zip", StringComparison.Ordinal))
                {
                    var archive =new ZipArchive(entry.Open(), ZipArchiveMode.Read);
                    archive.ExtractToDirectory(Path.Combine(servicePath, "processor"));
                }
            }
        }

        private void ValidateExtractedFiles()
        {
            // A missing or empty service folder fails the step with an exception rather than a
            // false return.
            if (!Directory.Exists(Configuration.CollectorServicePath) ||
                !Directory.EnumerateFileSystemEntries(Configuration.CollectorServicePath).Any())
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the collector service");
            }

            if (!Directory.Exists(Configuration.ProcessorServicePath) ||
                !Directory.EnumerateFileSystemEntries(Configuration.ProcessorServicePath).Any())
            {
                throw new ZipMissingFileException("Zip file doesn't contain files for the processor service");
            }
        }
    }
}
