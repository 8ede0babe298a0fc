/*
 * Marks the start of the installation by logging a message. It does no other work and always
 * returns true.
 */
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class Start : InstallRecordingServerStep
    {
        public Start(InstallRecordingServerConfiguration config) : base(config, false, null)
        {
        }
        protected override bool Run()
        {
            LogInfo("Starting recording server services installation...");
            return true;
        }
    }
}
