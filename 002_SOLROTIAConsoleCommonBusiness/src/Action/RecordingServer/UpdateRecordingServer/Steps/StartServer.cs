/*
 * Starts the collector and processor services after an update, for each one that was found
 * installed and is not already running. A failed start is logged and makes the step report
 * failure. The step is constructed as never-failing.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class StartServer : UpdateRecordingServerStep
    {
        public StartServer(UpdateRecordingServerConfiguration configuration)
            : base(configuration, true)
        {
        }


        protected override bool Run()
        {
            // The single & evaluates both calls, so the processor is still started when the
            // collector fails to start.
            return StartCollector() & StartProcessor();
        }

        private bool StartCollector()
        {
            ServiceHelper collector = new("DaldevelRecordingCollector");


            // Skipping counts as success, for example when the service is not installed or is
            // already running.
            if (!Configuration.CollectorIsInstalled || collector.IsRunning)
            {
                return true;
            }

            LogInfo("Starting collector service...");
            if (!collector.Start())
            {
                LogError("Unable to start the collector service");
                return false;
            }

            LogDone();
            return true;
        }

        private bool StartProcessor()
        {
            ServiceHelper collector = new("DaldevelRecordingProcessor");

            if (!Configuration.ProcessorIsInstalled || collector.IsRunning)
            {
                return true;
            }

            LogInfo("Starting processor service...");
            if (!collector.Start())
            {
                LogError("Unable to start the processor service");
                return false;
            }

            LogDone();
            return true;
        }
    }
}
