/*
 * Starts the collector service through a ServiceHelper built from the name it was registered
 * under. If ServiceHelper.Start returns false, the step logs the failure and returns false;
 * otherwise it logs completion and returns true.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class StartCollectorService : InstallRecordingServerStep
    {
        public StartCollectorService(InstallRecordingServerConfiguration config) : base(config, true, null)
        {
        }

        protected override bool Run()
        {
            LogInfo("Starting recording server collector service...");

            var service = new ServiceHelper("DaldevelRecordingCollector");
            if(!service.Start())
            {
                Logger.LogError("Failed to start collector service");
                return false;
            }

            LogDone();
            return true;
        }
    }
}
