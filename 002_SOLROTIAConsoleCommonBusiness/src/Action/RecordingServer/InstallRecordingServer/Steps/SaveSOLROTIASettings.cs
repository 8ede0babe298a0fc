/*
 * Sends the recording server settings to the server through the settings manager, but only when
 * credentials were provided. If no session is open yet, it logs in first. Without credentials it
 * returns true at once and does nothing.
 */
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Cli.ApiWrapper.Models;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class SaveSOLROTIASettings : InstallRecordingServerStep
    {
        public SaveSOLROTIASettings(InstallRecordingServerConfiguration config, InstallRecordingServerStep rollbackStep = null) : base(config, false, rollbackStep)
        {
        }

        protected override bool Run()
        {
            if (!Configuration.HasSolrotiaCredentials)
            {
                return true;
            }

            LogInfo("Saving recording server settings...");

            if(!Configuration.IsSOLROTIAConnected)
            {
                Configuration.LoginToSOLROTIA();
            }

            // The settings always set the recording server to enabled. They carry the token, host
            // name, public output path and port from the configuration, which are the same values
            // ShowRecordingSettings prints when there are no credentials.
            var settings = new RecordingServerSettingsUpdateParameters()
            {
                RecordingServerEnabled = true,
                RecordingServerAuthenticationToken = Configuration.AuthenticationToken,
                RecordingServerName = Configuration.HostName,
                RecordingStoragePath = Configuration.OutputPublicPath
            };
            settings.RecordingServerCommunicationPort = Configuration.Port;

            // The update is made with the login held on the configuration.
            new SOLROTIARecordingServerSettingsManager().SetRecordingServerSettings(Configuration.SolrotiaLogin, 
                                                                         settings);

            LogDone();
            return true;
        }
    }
}
