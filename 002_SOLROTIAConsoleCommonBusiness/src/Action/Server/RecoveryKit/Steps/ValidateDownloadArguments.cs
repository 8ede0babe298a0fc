/*
 * Checks the download arguments before the download runs. A missing destination directory throws
 * an exception, while incomplete Azure Key Vault settings log an error and fail the step by
 * returning false.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using Daldevel.Utils;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit.Steps;

public class ValidateDownloadArguments : TaskChainStep<DownloadRecoveryKitConfiguration>
{
    public ValidateDownloadArguments(DownloadRecoveryKitConfiguration configuration) : base(configuration, false, null)
    {
    }

    protected override bool Run()
    {
        if (!Directory.Exists(FileUtils.GetDirectoryName(this.Configuration.RecoveryKitPath)))
        {
            throw new InvalidCommandArgumentException(nameof(this.Configuration.RecoveryKitPath), "Destination folder don't exist");
        }

        if (this.Configuration.RecoveryKitDownloadLocation == RecoveryKitSaveLocation.AzureKeyVault)
        {
            // All five values, including the secret name, must be non-null and non-empty. A value
            // made only of spaces still passes this check.
            if (new[] { this.Configuration.AzureClientID, this.Configuration.AzureClientSecret, this.Configuration.AzureKeyVaultUri, this.Configuration.AzureTenantID, this.Configuration.AzureKeyVaultSecretName }.Any(string.IsNullOrEmpty))
            {
                LogError("TenantId, ClientId, Vault url and client secret are required to get the recovery kit in Azure Key Vault.");
                return false;
            }
        }

        return true;
    }
}
