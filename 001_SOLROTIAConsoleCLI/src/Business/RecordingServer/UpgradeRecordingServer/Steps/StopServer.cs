/*
 * Stops the installed recording services before the upgrade touches their folders, with a rollback
 * step supplied by the caller. Services that are not installed or not running are skipped as
 * success. A failed stop is logged and makes the step fail.
 */
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class StopServer : UpgradeRecordingServerStep
    {
        public StopServer(UpgradeRecordingServerConfiguration configuration, TaskChainStep rollbackStep) :
            base(configuration, rollbackStep: rollbackStep)
        {
        }

        protected override bool Run()
        {
            // The & attempts both stops regardless of the first result.
            return StopCollector() & StopProcessor();
        }

        private bool StopCollector()
        {
            var collectorService = new ServiceHelper("DaldevelRecordingCollector");

            // The installed flag comes from GetInstallationInformation, so this step depends on
            // running after it.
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
