/*
 * Switches the recording server off remotely by sending settings with the server disabled and its
 * token, name, storage path and port blanked. It does nothing while no login is stored, so it
 * reaches the server only after an earlier login and before any logout.
 */
using System;

using Daldevel.Utils;

using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using SOLROTIA.Console.CLI.Manager;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Deactivate the recording server on SOLROTIA
    /// </summary>
    internal class DeactivateRecordingServer : InstallRecordingServerStep
    {
        public DeactivateRecordingServer(InstallRecordingServerConfiguration config)
            : base(config)
        { }

        /// <summary>
        /// Remove the recording server settings
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            if (!Configuration.IsSOLROTIAConnected)
            {
                return true;
            }

            LogInfo("Deactivating recording server on SOLROTIA...");
            var repo = new SOLROTIARecordingServerSettingsManager();

            var recordingServerSettings = new RecordingServerSettingsUpdateParameters()
            {
                RecordingServerAuthenticationToken = string.Empty,
                RecordingServerEnabled = false,
                RecordingServerName = string.Empty,
                RecordingStoragePath = string.Empty,
                RecordingServerCommunicationPort = null
            };

            repo.SetRecordingServerSettings(Configuration.SolrotiaLogin, recordingServerSettings);

            LogDone();

            return true;
        }
    }
}
