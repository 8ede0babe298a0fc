/*
 * Holds the state shared by the update steps: arguments, logger, settable install flags and
 * service paths, and paths derived from them. Backup paths, the download target and the zip to
 * install are computed on each read, not stored.
 */
using System.IO;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer
{
    public class UpdateRecordingServerConfiguration : IActionConfiguration
    {
        /// <summary>
        /// Resolves to something like "%TEMP%\BRAROVAN\Recording Server".
        /// </summary>
        private readonly string tempFolder = FileUtils.GetFullPath(FileUtils.Combine(Path.GetTempPath(), "BRAROVAN", "Recording Server"));

        public UpdateRecordingServerConfiguration(ILogger logger, UpdateRecordingServerArguments arguments)
        {
            this.Logger = logger;
            this.Arguments = arguments;
        }

        public UpdateRecordingServerArguments Arguments { get; }

        // Service path
        public string CollectorBackupPath => this.CollectorServicePath + "Backup";
        public bool CollectorIsInstalled { get; set; }
        public string CollectorServicePath { get; set; }
        /// <summary>
        /// Reading this also creates the temp folder, through TempFolder.
        /// </summary>
        public string DownloadedInstallFile => FileUtils.Combine(TempFolder, "update.zip");
        public ILogger Logger { get; }

        /// <summary>
        /// The suffix is appended with no separator, so "C:\Svc\Processor" gives the sibling
        /// "C:\Svc\ProcessorBackup"; CollectorBackupPath is built the same way.
        /// </summary>
        public string ProcessorBackupPath => this.ProcessorServicePath + "Backup";

        public bool ProcessorIsInstalled { get; set; }

        public string ProcessorServicePath { get; set; }
        public string TempFolder
        {
            get
            {
                // Runs on every read, so the folder exists even if it was deleted since the last
                // call.
                FileUtils.EnsureDirectoryExists(tempFolder);
                return this.tempFolder;
            }
        }

        public string ZipFilePath
        {
            get
            {
                // A non-blank UpdateZipPath wins; otherwise the file DownloadLatestVersion
                // downloads is used.
                if (!string.IsNullOrWhiteSpace(this.Arguments.UpdateZipPath))
                {
                    return this.Arguments.UpdateZipPath;
                }

                return this.DownloadedInstallFile;
            }
        }

        SOLROTIACommandArguments IActionConfiguration.Arguments => this.Arguments;
    }
}
