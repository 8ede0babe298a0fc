/*
 * Rollback for app key creation. It deletes the application user by the id the creation step
 * stored, using the current session. With no stored id, for example when the key and secret were
 * given as arguments, it does nothing and succeeds.
 */
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class DeleteSOLROTIAAppKey : InstallRecordingServerStep
    {
        public DeleteSOLROTIAAppKey(InstallRecordingServerConfiguration config) : base(config, true)
        {
        }


        protected override bool Run()
        {
            if (!Configuration.SolrotiaApiKeyId.HasValue)
            {
                return true;
            }

            LogInfo("Deleting application key...");
            SOLROTIAApplicationUserManager appUserManager = new();
            appUserManager.DeleteApplicationUser(Configuration.SolrotiaLogin, Configuration.SolrotiaApiKeyId.Value);
            LogDone();
            return true;
        }
    }
}
