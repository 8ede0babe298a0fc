/*
 * Undo step for saving the recording server settings. Through the settings manager, it disables
 * the recording server on the server and blanks its name, token, storage path and port in one
 * call. It needs a live session from the configuration, and without one it does nothing and
 * reports success.
 */
using System;
using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeactivateRecordingServer : InstallRecordingServerStep
    {
        public DeactivateRecordingServer(InstallRecordingServerConfiguration config) : base(config)
        {
        }


        /// <summary>
        /// Rollback for saved settings; skipped when no Daldevel Server session exists.
        /// </summary>
        protected override bool Run()
        {
            if (!Configuration.IsSOLROTIAConnected)
            {
                return true;
            }


            LogInfo("Deactivating recording server on Daldevel Server...");

            SOLROTIARecordingServerSettingsManager manager = new();
            // Empty strings and a null port stand for cleared values and are sent together with
            // the disabled flag.
            RecordingServerSettingsUpdateParameters parameters =
                new()
                {
                    RecordingServerAuthenticationToken = string.Empty,
                    RecordingServerEnabled = false,
                    RecordingServerName = string.Empty,
                    RecordingStoragePath = string.Empty,
                    RecordingServerCommunicationPort = null
                };
            manager.SetRecordingServerSettings(Configuration.SolrotiaLogin, parameters);

            LogDone();
            return true;
        }
    }
}
