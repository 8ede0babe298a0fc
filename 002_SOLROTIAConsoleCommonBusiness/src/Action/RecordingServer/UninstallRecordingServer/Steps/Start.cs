/*
 * First step of the uninstall chain; it only logs the start message and always succeeds.
 */
namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps
{
    internal class Start : UninstallRecordingServerStep
    {
        /// <summary>
        /// Passes true for neverFails.
        /// </summary>
        public Start(UninstallRecordingServerConfiguration config) : base(config, true)
        {
        }

        protected override bool Run()
        {
            LogInfo("Starting recording server uninstallation...");
            return true;
        }
    }
}
