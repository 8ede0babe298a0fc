using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Start the recording server collector service
    /// </summary>
    internal class StartCollectorService : InstallRecordingServerStep
    {
        public StartCollectorService(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        /// <summary>
        /// Start the recording server collector service
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            LogInfo("Starting recording server collector service...");
            // The name must match the one given at registration.
            var helper = new ServiceHelper("DaldevelRecordingCollector");

            // A start failure is logged and returned as false.
            if (!helper.Start())
            {
                Logger.LogError("Failed to start collector service");
                return false;
            }

            LogDone();

            return true;
        }
    }
}
