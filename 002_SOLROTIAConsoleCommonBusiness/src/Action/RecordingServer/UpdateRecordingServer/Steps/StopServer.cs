/*
 * Stops the collector and processor services, skipping any that is not installed or not running. A
 * failed stop is logged and fails the step. Unlike StartServer, this step may fail, and it carries
 * a rollback step supplied by the caller.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class StopServer : UpdateRecordingServerStep
    {
        public StopServer(UpdateRecordingServerConfiguration configuration, UpdateRecordingServerStep rollbackStep) :
            base(configuration, false, rollbackStep)
        {
        }


        protected override bool Run()
        {
            // The non-short-circuit & still stops the processor when stopping the collector
            // failed, and the step succeeds only if both stops succeed.
            return StopCollector() & StopProcessor();
        }

        private bool StopCollector()
        {
            ServiceHelper collector = new("DaldevelRecordingCollector");

            // Nothing to stop counts as success.
            if (!Configuration.CollectorIsInstalled || !collector.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping collector service...");
            if (!collector.Stop())
            {
                LogError("Unable to stop the collector service");
                return false;
            }

            LogDone();
            return true;
        }

        private bool StopProcessor()
        {
            ServiceHelper collector = new("DaldevelRecordingProcessor");

            if (!Configuration.ProcessorIsInstalled || !collector.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping processor service...");
            if (!collector.Stop())
            {
                LogError("Unable to stop the processor service");
                return false;
            }

            LogDone();
            return true;
        }
    }
}
