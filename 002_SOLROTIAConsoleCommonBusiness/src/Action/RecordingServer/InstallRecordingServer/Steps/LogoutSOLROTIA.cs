/*
 * Ends the server session held on the shared configuration. When no session is connected it logs
 * nothing and still returns true, so it can run whether or not an earlier step logged in.
 */
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class LogoutSOLROTIA : InstallRecordingServerStep
    {
        public LogoutSOLROTIA(InstallRecordingServerConfiguration config) : base(config, true, null)
        {
        }

        protected override bool Run()
        {
            if(!Configuration.IsSOLROTIAConnected)
            {
                return true;
            }

            LogInfo("Logging out from Daldevel Server...");

            Configuration.LogoutFromSOLROTIA();

            LogDone();
            return true;
        }
    }
}
