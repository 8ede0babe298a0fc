/*
 * Stores a new random GUID string as the run's authentication token, which
 * CreateCollectorConfigurationFile later encrypts into collector.cfg. The step always reports
 * success.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateAuthenticationToken : InstallRecordingServerStep
    {
        public CreateAuthenticationToken(InstallRecordingServerConfiguration config) : base(config)
        {
        }


        protected override bool Run()
        {
            LogInfo("Creating authentication token...");
            Configuration.AuthenticationToken = Guid.NewGuid().ToString();
            LogDone();
            return true;
        }
    }
}
