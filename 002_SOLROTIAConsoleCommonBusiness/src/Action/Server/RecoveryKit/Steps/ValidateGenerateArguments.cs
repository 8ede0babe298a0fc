/*
 * Validates the generate arguments before a recovery kit is built. A missing root path, an invalid
 * instance, a blank encryption password or a missing local destination folder each throws. Missing
 * Azure credentials only log an error and return false, which stops the chain without an
 * exception.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using Daldevel.Utils;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit.Steps
{
    public class ValidateGenerateArguments : TaskChainStep<GenerateRecoveryKitConfiguration>
    {
        public ValidateGenerateArguments(GenerateRecoveryKitConfiguration configuration) : base(configuration, false, null)
        {
        }

        protected override bool Run()
        {
            // The null check must come first, because the validity check on the next line reads
            // the same instance information.
            if (this.Configuration.CurrentInstanceInformation.InstallationPath == null)
                throw new SolrotiaRootFolderCannotBeNullException { ResolutionTip = "Provide the Keystone Server path argument." };

            if (!this.Configuration.CurrentInstanceInformation.IsValid) throw new InvalidCommandArgumentException("Invalid Keystone Server root folder");
            // IsNullOrWhiteSpace rejects a password made only of spaces, which is stricter than
            // the IsNullOrEmpty check on the Azure fields below.
            if (string.IsNullOrWhiteSpace(this.Configuration.Arguments.EncryptionKeysPassword)) throw new InvalidCommandArgumentException(nameof(this.Configuration.Arguments.EncryptionKeysPassword), "Password cannot be empty");

            // RecoveryKitSaveLocation is already normalised, so unrecognised location text counts
            // as Local and still gets this destination-folder check.
            if (this.Configuration.RecoveryKitSaveLocation == RecoveryKitSaveLocation.Local && !Directory.Exists(FileUtils.GetDirectoryName(this.Configuration.RecoveryKitPath)))
            {
                throw new InvalidCommandArgumentException(nameof(this.Configuration.RecoveryKitPath), "Destination folder don't exist");
            }

            if (this.Configuration.RecoveryKitSaveLocation == RecoveryKitSaveLocation.AzureKeyVault)
            {
                // Unlike the download validation, no secret name is required here; only the four
                // connection values are checked.
                if (new[] { this.Configuration.AzureClientID, this.Configuration.AzureClientSecret, this.Configuration.AzureKeyVaultUri, this.Configuration.AzureTenantID }.Any(string.IsNullOrEmpty))
                {
                    LogError("TenantId, ClientId, Vault url and client secret are required to save the recovery kit in Azure Key Vault.");
                    return false;

                }
            }

            return true;
        }

    }
}
