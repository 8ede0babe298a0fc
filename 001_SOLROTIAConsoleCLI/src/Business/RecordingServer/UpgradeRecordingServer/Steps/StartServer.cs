/*
 * Starts the collector and processor services of an installed recording server, and is built with
 * neverFails true. The upgrade action uses it both as the rollback of StopServer and as the
 * regular step after the configurations are restored.
 */
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class StartServer : UpgradeRecordingServerStep
    {
        public StartServer(UpgradeRecordingServerConfiguration configuration) : base(configuration, neverFails: true)
        {
        }

        protected override bool Run()
        {
            // The & attempts the processor start even if the collector start fails.
            return StartCollector() & StartProcessor();
        }

        private bool StartCollector()
        {
            var collectorService = new ServiceHelper("DaldevelRecordingCollector");

            // A service that is not installed or is already running is skipped as success, so
            // after a partial stop only the stopped service gets started.
            if (!Configuration.CollectorIsInstalled ||
                collectorService.IsRunning)
            {
                return true;
            }

            LogInfo("Starting collector service...");
            if (!collectorService.Start())
            {
                LogError("Unable to start the collector service");
                return false;
            }
            LogDone();

            return true;
        }

        private bool StartProcessor()
        {
            var processorService = new ServiceHelper("DaldevelRecordingProcessor");

            if (!Configuration.ProcessorIsInstalled ||
                processorService.IsRunning)
            {
                return true;
            }

            LogInfo("Starting processor service...");
            if (!processorService.Start())
            {
                LogError("Unable to start the processor service");
                return false;
            }
            LogDone();

            return true;
        }
    }
}
