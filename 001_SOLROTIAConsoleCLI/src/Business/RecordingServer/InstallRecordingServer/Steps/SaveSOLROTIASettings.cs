/*
 * Publishes the recording server settings remotely: enabled flag, authentication token, host name,
 * public storage path and port. It runs only when both the user name and the password arguments
 * are present; otherwise ShowRecordingSettings prints the same values for manual entry.
 */
using System;

using Daldevel.Utils;

using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using SOLROTIA.Console.CLI.Manager;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Set the recording server settings
    /// </summary>
    internal class SaveSOLROTIASettings : InstallRecordingServerStep
    {
        public SaveSOLROTIASettings(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep = null)
            : base(config, false, rollbackStep)
        { }

        /// <summary>
        /// Set the recording server settings
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            if (!Configuration.HasSolrotiaCredentials)
            {
                return true;
            }

            LogInfo("Saving recording server settings...");

            // Logs in on demand, so this works whether or not an earlier step opened a session;
            // the session stays stored for later steps and for logout.
            if (!Configuration.IsSOLROTIAConnected)
            {
                Configuration.LoginToSOLROTIA();
            }

            var recordingServerSettings = new RecordingServerSettingsUpdateParameters()
            {
                RecordingServerEnabled = true,
                RecordingServerAuthenticationToken = Configuration.AuthenticationToken,
                RecordingServerName = Configuration.HostName,
                RecordingStoragePath = Configuration.OutputPublicPath
            };

            // The port falls back to the collector default when the argument is blank or not a
            // number.
            recordingServerSettings.RecordingServerCommunicationPort = Configuration.Port;

            var repo = new SOLROTIARecordingServerSettingsManager();
            repo.SetRecordingServerSettings(Configuration.SolrotiaLogin, recordingServerSettings);

            LogDone();

            return true;
        }
    }
}
