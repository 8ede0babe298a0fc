/*
 * Opening uninstall step: it passes true as the base's neverFails argument, logs the start message
 * and returns success.
 */
namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps
{
    class Start : UninstallRecordingServerStep
    {
        public Start(UninstallRecordingServerConfiguration config) :
            base(config, true)
        {
        }

        protected override bool Run()
        {
            LogInfo("Starting recording server uninstallation...");
            return true;
        }
    }
}
