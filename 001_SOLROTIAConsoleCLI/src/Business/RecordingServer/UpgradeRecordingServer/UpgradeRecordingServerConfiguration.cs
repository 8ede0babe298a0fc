/*
 * Shared state for the upgrade steps. It holds the installed flags and service folders set by
 * GetInstallationInformation, the backup paths derived from them, and where the package is read
 * from or downloaded to.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using static Daldevel.Utils.FileUtils;
using System;
using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer
{
    class UpgradeRecordingServerConfiguration : IActionConfiguration
    {
        /// <summary>
        /// Full path of a SOLROTIA\Recording Server folder under the system temp directory,
        /// computed once per instance.
        /// </summary>
        private readonly string tempFolder = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "SOLROTIA", "Recording Server"));

        public UpgradeRecordingServerConfiguration(
            ILogger logger, UpgradeRecordingServerArguments arguments)
        {
            Logger = logger;
            Arguments = arguments;
        }

        public UpgradeRecordingServerArguments Arguments { get; }

        /// <summary>
        /// Plain string append with no separator, so C:\Svc\Collector becomes the sibling folder
        /// C:\Svc\CollectorBackup. A null service path gives "Backup".
        /// </summary>
        public string CollectorBackupPath => CollectorServicePath + "Backup";

        public bool CollectorIsInstalled { get; set; }

        public string CollectorServicePath { get; set; }

        public string DownloadedInstallFile => Path.Combine(TempFolder, "upgrade.zip");

        public ILogger Logger { get; }

        public string ProcessorBackupPath => ProcessorServicePath + "Backup";

        public bool ProcessorIsInstalled { get; set; }

        public string ProcessorServicePath { get; set; }

        public string TempFolder
        {
            get
            {
                // Each read first ensures the folder exists, so DownloadedInstallFile, which is
                // built on it, points into that directory.
                EnsureDirectoryExists(tempFolder);
                return tempFolder;
            }
        }

        public string ZipFilePath
        {
            get
            {
                // A non-blank UpgradeZipPath wins. Otherwise extraction reads the file downloaded
                // into the temp folder.
                if (!string.IsNullOrWhiteSpace(Arguments.UpgradeZipPath))
                {
                    return Arguments.UpgradeZipPath;
                }

                return DownloadedInstallFile;
            }
        }
    }
}
