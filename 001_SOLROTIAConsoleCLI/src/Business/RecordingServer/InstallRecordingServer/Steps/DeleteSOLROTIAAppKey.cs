/*
 * Deletes the application user that CreateSOLROTIAAppKey created, identified by the stored id
 * through the stored login session. When the key came from arguments, no id is set and the step
 * does nothing.
 */
using SOLROTIA.Console.CLI.Manager;
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeleteSOLROTIAAppKey : InstallRecordingServerStep
    {
        public DeleteSOLROTIAAppKey(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        protected override bool Run()
        {
            if (Configuration.SolrotiaApiKeyId == null)
            {
                return true;
            }

            LogInfo("Deleting application key...");
            var manager = new SOLROTIAApplicationUserManager();
            manager.DeleteApplicationUser(Configuration.SolrotiaLogin, Configuration.SolrotiaApiKeyId.Value);
            LogDone();
            return true;
        }
    }
}
