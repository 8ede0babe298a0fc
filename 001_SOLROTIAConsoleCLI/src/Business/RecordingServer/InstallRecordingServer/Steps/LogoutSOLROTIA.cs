using SOLROTIA.Console.CLI.Command.RecordingServer;
using SOLROTIA.Console.CLI.Manager;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Logout from the SOLROTIA
    /// </summary>
    internal class LogoutSOLROTIA : InstallRecordingServerStep
    {
        public LogoutSOLROTIA(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        /// <summary>
        /// Log out if we are logged into the SOLROTIA
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            // Logging out clears the login, so any step after this one sees no connection.
            if (!Configuration.IsSOLROTIAConnected)
            {
                return true;
            }

            LogInfo("Logging out from SOLROTIA...");

            Configuration.LogoutFromSOLROTIA();
            LogDone();

            return true;
        }
    }
}
