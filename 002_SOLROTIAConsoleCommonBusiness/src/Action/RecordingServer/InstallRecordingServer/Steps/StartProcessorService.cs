/*
 * Starts the processor service through a ServiceHelper built from its registered name. A false
 * result from ServiceHelper.Start is logged and returned as false; success is logged and returns
 * true.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class StartProcessorService : InstallRecordingServerStep
    {
        public StartProcessorService(InstallRecordingServerConfiguration config) : base(config, true, null)
        {
        }

        protected override bool Run()
        {
            LogInfo("Starting recording server processor service...");

            var service = new ServiceHelper("DaldevelRecordingProcessor");
            if(!service.Start())
            {
                LogError("Failed to start processor service");
                return false;
            }
            LogDone();
            return true;
        }
    }
}
