/*
 * Detects which recording services are registered and stores in the shared uninstall configuration
 * their installed flags and executable paths. It also reads each service's output folder from the
 * config file beside its executable. Later uninstall steps read these flags and paths to decide
 * what to stop, unregister and delete.
 */
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using System.IO;
using static Daldevel.Utils.SerializationUtils;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps
{
    class GetInstallationInformation : UninstallRecordingServerStep
    {
        public GetInstallationInformation(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            LogInfo("Gathering information on current recording server installation...");

            GetProcessorInformation();
            GetCollectorInformation();

            // Both lookups run before this check. The step reports failure when neither service is
            // registered, after logging that nothing is installed.
            if (!Configuration.CollectorIsInstalled && !Configuration.ProcessorIsInstalled)
            {
                LogInfo("Recording server is not installed.");
                return false;
            }

            LogDone();
            return true;
        }

        private void GetCollectorInformation()
        {
            var collectorService = new ServiceHelper("DaldevelRecordingCollector");
            if (!collectorService.IsRegistered)
            {
                return;
            }

            Configuration.CollectorIsInstalled = true;
            // Holds the executable file path, not its folder, and the delete steps take the
            // directory from it.
            Configuration.CollectorServicePath = collectorService.ExePath;

            // For an executable at C:\Svc\Collector\collector.exe, this reads
            // C:\Svc\Collector\collector.cfg. Without that file the output path stays unset.
            var configFilePath = Path.Combine(Path.GetDirectoryName(Configuration.CollectorServicePath), "collector.cfg");

            if (!File.Exists(configFilePath))
            {
                return;
            }

            // The ?. keeps a null load result from throwing and leaves the output path null.
            Configuration.CollectorOutputPath = LoadObjectFromFile<CollectorSettings>(configFilePath)?.OutputFolder;
        }

        private void GetProcessorInformation()
        {
            var processorService = new ServiceHelper("DaldevelRecordingProcessor");
            if (!processorService.IsRegistered)
            {
                return;
            }

            Configuration.ProcessorIsInstalled = true;
            Configuration.ProcessorServicePath = processorService.ExePath;

            var configFilePath = Path.Combine(Path.GetDirectoryName(Configuration.ProcessorServicePath), "processor.cfg");

            if (!File.Exists(configFilePath))
            {
                return;
            }

            Configuration.ProcessorOutputFolderPath = LoadObjectFromFile<ProcessorSettings>(configFilePath)?.OutputFolder;
        }
    }
}
