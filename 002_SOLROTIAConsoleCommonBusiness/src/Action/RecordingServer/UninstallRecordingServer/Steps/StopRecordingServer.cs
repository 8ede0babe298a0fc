/*
 * Stops whichever recording services are both registered and running, so that they can be
 * unregistered and their files deleted afterwards.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps
{
    internal class StopRecordingServer : UninstallRecordingServerStep
    {
        public StopRecordingServer(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // The single & attempts to stop both services even if the first stop fails.
            return StopCollector() & StopProcessor();
        }

        private bool StopCollector()
        {
            ServiceHelper serviceHelper = new ServiceHelper("DaldevelRecordingCollector");
            // The installed flag comes from GetInstallationInformation; a service that is not
            // running needs no stop and counts as success.
            if (!Configuration.CollectorIsInstalled || !serviceHelper.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping collector service...");

            // A false return from Stop fails the step; the processor is still attempted.
            if (!serviceHelper.Stop())
            {
                LogError("Unable to stop the collector service");
                return false;
            }

            LogDone();
            return true;
        }

        private bool StopProcessor()
        {
            ServiceHelper serviceHelper = new ServiceHelper("DaldevelRecordingProcessor");
            if (!Configuration.ProcessorIsInstalled || !serviceHelper.IsRunning)
            {
                return true;
            }

            LogInfo("Stopping processor service...");

            if (!serviceHelper.Stop())
            {
                LogError("Unable to stop the processor service");
                return false;
            }

            LogDone();
            return true;
        }
    }
}
