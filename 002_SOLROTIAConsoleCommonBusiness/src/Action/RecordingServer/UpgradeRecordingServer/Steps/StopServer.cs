/*
 * Upgrade step that stops the collector and processor services, each only if it is installed and
 * currently running. Both stops are tried even if the first fails, and the step fails if either
 * one does. A rollback step given to the constructor is passed on to the base step.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class StopServer : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StopServer" /> class.
        /// Stop step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public StopServer(UpgradeRecordingServerConfiguration configuration, UpgradeRecordingServerStep rollbackStep) : base(configuration, false, rollbackStep)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            // The & operator evaluates both calls, so a collector that will not stop does not keep
            // the processor stop from being tried.
            return StopCollector()
                & StopProcessor();

        }

        private bool StopCollector()
        {
            var collectorServiceHelper = new ServiceHelper("DaldevelRecordingCollector");

            // A service that is not installed or is already stopped needs nothing done and counts
            // as success.
            if (!Configuration.CollectorIsInstalled || !collectorServiceHelper.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping collector service...");
            if (!collectorServiceHelper.Stop())
            {
                LogError("Unable to stop the collector service");

                return false;
            }
            LogDone();

            return true;
        }

        private bool StopProcessor()
        {
            var processorServiceHelper = new ServiceHelper("DaldevelRecordingProcessor");

            if (!Configuration.ProcessorIsInstalled || !processorServiceHelper.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping processor service...");
            if (!processorServiceHelper.Stop())
            {
                LogError("Unable to stop the processor service");

                return false;
            }
            LogDone();

            return true;
        }
    }
}
