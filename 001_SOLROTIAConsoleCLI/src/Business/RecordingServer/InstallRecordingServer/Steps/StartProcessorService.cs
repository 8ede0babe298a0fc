using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Start the recording server processor service
    /// </summary>
    internal class StartProcessorService : InstallRecordingServerStep
    {
        public StartProcessorService(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        /// <summary>
        /// Start the recording server processor service
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            LogInfo("Starting recording server processor service...");
            // The name must match the one given at registration.
            var helper = new ServiceHelper("DaldevelRecordingProcessor");

            // A start failure is logged and returned as false.
            if (!helper.Start())
            {
                Logger.LogError("Failed to start processor service");
                return false;
            }

            LogDone();

            return true;
        }
    }
}
