/*
 * Creates an application user through the logged-in session unless both a key and a secret were
 * passed as arguments. It stores the new id, key and secret in the configuration for the processor
 * file and for DeleteSOLROTIAAppKey, which acts only when the id is set.
 */
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Manager;
using System;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateSOLROTIAAppKey : InstallRecordingServerStep
    {
        public CreateSOLROTIAAppKey(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep = null)
            : base(config, false, rollbackStep)
        { }

        protected override bool Run()
        {
            if (!string.IsNullOrWhiteSpace(Configuration.Arguments.SOLROTIAApplicationKey) && Configuration.Arguments.SOLROTIAApplicationSecret?.Length > 0)
            {
                return true;
            }

            LogInfo("Creating App key...");
            var manager = new SOLROTIAApplicationUserManager();
            // Needs SolrotiaLogin from an earlier login.
            var apiKey = manager.CreateApplicationUser(Configuration.SolrotiaLogin);

            Configuration.SolrotiaApiKeyId = apiKey.Id;
            Configuration.SolrotiaApiKey = apiKey.Key;
            Configuration.SolrotiaApiKeyPassword = StringUtils.ToSecureString(apiKey.Secret);

            LogDone();
            return true;
        }
    }
}
