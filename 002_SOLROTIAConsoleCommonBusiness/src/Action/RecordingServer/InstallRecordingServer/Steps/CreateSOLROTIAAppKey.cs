using SOLROTIA.Cli.ApiWrapper.Models;
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateSOLROTIAAppKey : InstallRecordingServerStep
    {
        public CreateSOLROTIAAppKey(InstallRecordingServerConfiguration config, InstallRecordingServerStep rollbackStep = null) : base(config,
            rollbackStep: rollbackStep)
        {
        }


        /// <summary>
        /// Creates a Daldevel Server application user for the processor unless a key and secret
        /// were given.
        /// </summary>
        protected override bool Run()
        {
            // The secret is read with Length, so a null secret with a non-blank key throws here.
            if (!string.IsNullOrWhiteSpace(Configuration.Arguments.SOLROTIAApplicationKey) && Configuration.Arguments.SOLROTIAApplicationSecret?.Length > 0)
            {
                return true; // Skip API key creation if application key is provided
            }

            LogInfo("Creating App key...");
            SOLROTIAApplicationUserManager appUserManager = new();
            ApplicationUser appUser =
                appUserManager.CreateApplicationUser(Configuration.SolrotiaLogin);
            // The id is kept so the rollback step can delete this application user.
            Configuration.SolrotiaApiKeyId = appUser.Id;
            Configuration.SolrotiaApiKey = appUser.Key;
            Configuration.SolrotiaApiKeyPassword = appUser.Secret;
            LogDone();
            return true;
        }
    }
}
