/*
 * Shared state for the uninstall chain: the logger and arguments given at construction, plus the
 * installation details that GetInstallationInformation fills in for the later steps.
 */
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer
{
    public class UninstallRecordingServerConfiguration : IActionConfiguration
    {
        public UninstallRecordingServerConfiguration(ILogger logger, UninstallRecordingServerArguments arguments)
        {
            Logger = logger;
            Arguments = arguments;
        }

        /// <summary>
        /// The interface exposes the arguments as the base argument type, while the public property
        /// below keeps the specific type.
        /// </summary>
        SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;

        public UninstallRecordingServerArguments Arguments { get; }

        public bool CollectorIsInstalled { get; set; }

        /// <summary>
        /// Null when collector.cfg was absent, in which case the output deletion skips the
        /// collector.
        /// </summary>
        public string CollectorOutputPath { get; set; }

        public string CollectorServicePath { get; set; }

        public ILogger Logger { get; }

        public bool ProcessorIsInstalled { get; set; }

        /// <summary>
        /// Null when processor.cfg was absent, in which case the output deletion skips the
        /// processor.
        /// </summary>
        public string ProcessorOutputFolderPath { get; set; }

        public string ProcessorServicePath { get; set; }
    }
}
