/*
 * Exposes the download arguments as typed properties. Most pass the Azure Key Vault connection
 * values straight through, and one turns the download location text into an enum.
 */
using System;
using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;

// ReSharper disable once InconsistentNaming
public class DownloadRecoveryKitConfiguration : SOLROTIAServerConfiguration<DownloadRecoveryKitArguments>
{
    public DownloadRecoveryKitConfiguration(DownloadRecoveryKitArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }

    /// <summary>
    /// Built anew on every read and holding only AzureKeyVault, so it is the whole set of locations
    /// that RecoveryKitDownloadLocation can return.
    /// </summary>
    public List<RecoveryKitSaveLocation> AllowedDownloadLocation => new() { RecoveryKitSaveLocation.AzureKeyVault };

    public string AzureClientID => this.Arguments.AzureClientID;

    public string AzureClientSecret => this.Arguments.AzureClientSecret;
        
    public string AzureKeyVaultSecretName => this.Arguments.AzureKeyVaultSecretName;
        
    public string AzureKeyVaultUri => this.Arguments.AzureKeyVaultUri;
        
    public string AzureTenantID => this.Arguments.AzureTenantID;

    /// <summary>
    /// Parses the argument case-insensitively and keeps the value only if it is allowed.
    /// "azurekeyvault" gives AzureKeyVault, and unparsable or disallowed text falls back to
    /// AzureKeyVault, so with the current allowed list the result is always AzureKeyVault.
    /// </summary>
    public RecoveryKitSaveLocation RecoveryKitDownloadLocation
    {
        get
        {
            if (Enum.TryParse(this.Arguments.RecoveryKitDownloadLocation, true, out RecoveryKitSaveLocation s) && this.AllowedDownloadLocation.Contains(s))
            {
                return s;
            }

            return RecoveryKitSaveLocation.AzureKeyVault;
        }
    }

    public string RecoveryKitPath => Arguments.RecoveryKitPath;
}
