/*
 * Upgrade step that starts the collector and processor services. Each is started only if it is
 * installed and not already running. Both starts are tried even when the first fails, and the step
 * fails if either one does.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class StartServer : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StartServer" /> class.
        /// Start step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public StartServer(UpgradeRecordingServerConfiguration configuration) : base(configuration, true)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            // Using & rather than && means the processor start is still tried after a failed
            // collector start.
            return StartCollector()
                & StartProcessor();

        }

        private bool StartCollector()
        {
            var collectorServiceHelper = new ServiceHelper("DaldevelRecordingCollector");

            // A service that is not installed or is already running counts as success, so running
            // the step more than once causes no error.
            if (!Configuration.CollectorIsInstalled || collectorServiceHelper.IsRunning)
            {
                return true;
            }

            LogInfo("Starting collector service...");
            if (!collectorServiceHelper.Start())
            {
                LogError("Unable to start the collector service");

                return false;
            }
            LogDone();

            return true;
        }

        private bool StartProcessor()
        {
            var processorServiceHelper = new ServiceHelper("DaldevelRecordingProcessor");

            if (!Configuration.ProcessorIsInstalled || processorServiceHelper.IsRunning)
            {
                return true;
            }

            LogInfo("Starting processor service...");
            if (!processorServiceHelper.Start())
            {
                LogError("Unable to start the processor service");

                return false;
            }
            LogDone();

            return true;
        }
    }
}
