/*
 * Stops the collector and processor services during uninstall, using the installed flags set
 * earlier by GetInstallationInformation. A service that is not installed or not running is skipped
 * as success. A failed stop is logged and fails the step.
 */
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps
{
    class StopRecordingServer : UninstallRecordingServerStep
    {
        public StopRecordingServer(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // The & attempts the processor stop even when the collector stop fails.
            return StopCollector() & StopProcessor();
        }

        private bool StopCollector()
        {
            var collectorService = new ServiceHelper("DaldevelRecordingCollector");

            // Both conditions return success, so uninstalling with services already stopped does
            // not fail here.
            if (!Configuration.CollectorIsInstalled ||
                !collectorService.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping collector service...");
            if (!collectorService.Stop())
            {
                LogError("Unable to stop the collector service");
                return false;
            }
            LogDone();

            return true;
        }

        private bool StopProcessor()
        {
            var processorService = new ServiceHelper("DaldevelRecordingProcessor");

            if (!Configuration.ProcessorIsInstalled ||
                !processorService.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping processor service...");
            if (!processorService.Stop())
            {
                LogError("Unable to stop the processor service");
                return false;
            }
            LogDone();

            return true;
        }
    }
}
