using SOLROTIA.Console.CLI.Command.RecordingServer;
using SOLROTIA.Console.CLI.Manager;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Step for initiating an installation
    /// </summary>
    internal class Start : InstallRecordingServerStep
    {
        public Start(InstallRecordingServerConfiguration config)
            : base(config)
        { }

        /// <summary>
        /// Announce the start of the installation
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            // Logs the start of the chain and always succeeds.
            LogInfo("Starting recording server services installation...");
            return true;
        }
    }
}
