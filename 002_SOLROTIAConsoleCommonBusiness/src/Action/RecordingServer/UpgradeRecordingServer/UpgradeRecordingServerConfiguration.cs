using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Cli.ApiWrapper.Model;
using System.IO;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Action.Server;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer
{
    /// <summary>
    /// Shared state for all upgrade steps. GetInstallationInformation fills the service paths and
    /// installed flags; later steps read them.
    /// </summary>
    public class UpgradeRecordingServerConfiguration : IActionConfiguration
    {
        /// <summary>
        /// Resolved once per instance under the user temp folder, e.g. "%TEMP%\SOLROTIA\Recording
        /// Server".
        /// </summary>
        private readonly string tempFolder = Path.GetFullPath(Path.Combine(Path.GetTempPath(), "SOLROTIA", "Recording Server"));

        /// <summary>
        /// Initializes a new instance of the <see cref="UpgradeRecordingServerConfiguration" /> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="arguments">The arguments.</param>
        public UpgradeRecordingServerConfiguration(ILogger logger, UpgradeRecordingServerArguments arguments)
        {
            Logger = logger;
            Arguments = arguments;
        }

        /// <summary>
        /// Gets the argument.
        /// </summary>
        /// <value>
        /// The  argument.
        /// </value>
        public UpgradeRecordingServerArguments Arguments { get; }

        /// <summary>
        /// Gets the collector backup path.
        /// </summary>
        /// <value>
        /// The collector backup path.
        /// </value>
        public string CollectorBackupPath => CollectorServicePath + "Backup";

        /// <summary>
        /// Gets or sets a value indicating whether [collector is installed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [collector is installed]; otherwise, <c>false</c>.
        /// </value>
        public bool CollectorIsInstalled { get; set; } = false;

        /// <summary>
        /// Gets or sets the collector service path.
        /// </summary>
        /// <value>
        /// The collector service path.
        /// </value>
        public string CollectorServicePath { get; set; }

        /// <summary>
        /// Gets the downloaded install file.
        /// </summary>
        /// <value>
        /// The downloaded install file.
        /// </value>
        public string DownloadedInstallFile => Path.Combine(TempFolder, "upgrade.zip");

        /// <summary>
        /// Gets the logger.
        /// </summary>
        /// <value>
        /// The logger.
        /// </value>
        public ILogger Logger { get; }

        /// <summary>
        /// Gets the processor backup path.
        /// </summary>
        /// <value>
        /// The processor backup path.
        /// </value>
        public string ProcessorBackupPath => ProcessorServicePath + "Backup";

        /// <summary>
        /// Gets or sets a value indicating whether [processor is installed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [processor is installed]; otherwise, <c>false</c>.
        /// </value>
        public bool ProcessorIsInstalled { get; set; } = false;

        /// <summary>
        /// Gets or sets the processor service path.
        /// </summary>
        /// <value>
        /// The processor service path.
        /// </value>
        public string ProcessorServicePath { get; set; }

        /// <summary>
        /// Gets the temporary folder.
        /// </summary>
        /// <value>
        /// The temporary folder.
        /// </value>
        public string TempFolder
        {
            get
            {
                // Every read creates the folder if missing, so callers can write into it without
                // checking first.
                FileUtils.EnsureDirectoryExists(tempFolder);
                return tempFolder;
            }
        }

        /// <summary>
        /// Gets the Zip file path.
        /// </summary>
        /// <value>
        /// The Zip file path.
        /// </value>
        public string ZipFilePath
        {
            get
            {
                // An explicit upgrade zip argument wins; whitespace-only counts as not given and
                // falls back to the download location.
                if (!string.IsNullOrWhiteSpace(Arguments.UpgradeZipPath))
                {
                    return Arguments.UpgradeZipPath;
                }

                return DownloadedInstallFile;
            }
        }
    }
}
