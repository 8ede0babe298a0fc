/*
 * Shared state for the uninstall steps. The logger and arguments are fixed at construction, and
 * GetInstallationInformation sets the installed flags and paths that later steps read.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer
{
    class UninstallRecordingServerConfiguration : IActionConfiguration
    {
        public UninstallRecordingServerConfiguration(
            ILogger logger, UninstallRecordingServerArguments arguments)
        {
            Logger = logger;
            Arguments = arguments;
        }

        public UninstallRecordingServerArguments Arguments { get; }

        public bool CollectorIsInstalled { get; set; }

        public string CollectorOutputPath { get; set; }

        /// <summary>
        /// Path of the collector executable file, not its folder. ProcessorServicePath works the
        /// same way.
        /// </summary>
        public string CollectorServicePath { get; set; }

        public ILogger Logger { get; }

        public bool ProcessorIsInstalled { get; set; }

        public string ProcessorOutputFolderPath { get; set; }

        public string ProcessorServicePath { get; set; }
    }
}
