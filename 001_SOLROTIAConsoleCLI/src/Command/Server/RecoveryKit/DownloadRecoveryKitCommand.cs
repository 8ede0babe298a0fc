/*
 * Downloads a recovery kit. The constructor registers the kit path and the tenant, client, client
 * secret, key vault URI and secret name used to reach Azure Key Vault, plus the download location.
 * Each value is stored exactly as given. RunCommand passes these arguments straight to the
 * download action without a console password check.
 */
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Argument;
using System.Collections.Generic;


namespace SOLROTIA.Console.CLI.Command.Server.RecoveryKit
{
    internal class DownloadRecoveryKitCommand : SOLROTIACommand<DownloadRecoveryKitArguments>
    {
        public DownloadRecoveryKitCommand() : base("download-kit", "Download recovery kit")
        {
            ArgumentOptionSet<DownloadRecoveryKitArguments> commands = new()
            {
                { a => a.RecoveryKitPath, a => Arguments.RecoveryKitPath = a, false},

                { a => a.AzureTenantID, a => Arguments.AzureTenantID = a, false },
                { a => a.AzureClientID, a => Arguments.AzureClientID = a, false },
                { a => a.AzureClientSecret, a => Arguments.AzureClientSecret = a, false },
                { a => a.AzureKeyVaultUri, a => Arguments.AzureKeyVaultUri = a, false },
                { a => a.AzureKeyVaultSecretName, a => Arguments.AzureKeyVaultSecretName = a, false },
                { a => a.RecoveryKitDownloadLocation, a => Arguments.RecoveryKitDownloadLocation = a, false }
            };

            SetOptions(commands);
        }

        protected override int RunCommand(IEnumerable<string> args)
        {
            var action = new DownloadRecoveryKitAction(new DownloadRecoveryKitConfiguration(Arguments, Logger));
            // The action's boolean result maps to exit code 0 for success or 1 for failure.
            return action.Execute() ? 0 : 1;
        }
    }
}
