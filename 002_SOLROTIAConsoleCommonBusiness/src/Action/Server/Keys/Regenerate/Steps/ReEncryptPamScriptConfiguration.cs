/*
 * Reads PAM script configurations through the database adapter in batches of 100 and saves them
 * back, using advanced encryption and the key chosen by PasswordStorageKey. Four property fields
 * are re-encrypted on the record itself.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

/// <summary>
/// Step to re-encrypt PAM Script Configurations with the new encryption key
/// </summary>
internal class ReEncryptPamScriptConfiguration : BaseReEncryptStep<PamScriptConfiguration>
{
    /// <summary>
    /// The key selector is applied to an EncryptionConfig, so switching it to DataEncryptionKey
    /// would make this step use a different key field.
    /// </summary>
    public ReEncryptPamScriptConfiguration(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetPamScriptConfiguration, configuration.DatabaseAdapter.SavePamScriptConfiguration,
            c => c.PasswordStorageKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting PAM Script Configurations...";

    protected override object GetEntryId(PamScriptConfiguration data) => data.Id;

    protected override PamScriptConfiguration ReEncrypt(PamScriptConfiguration originalData, ReEncryptionContext<PamScriptConfiguration> context)
    {
        // The four calls are independent. Each null field stays null, each failure is logged with
        // the record's description, and the same record object is returned with all four fields
        // replaced.
        originalData.ConfigurationProperties = context.ReEncryptValueWithAdvancedEncryption(originalData.ConfigurationProperties);
        originalData.ExecutionProperties = context.ReEncryptValueWithAdvancedEncryption(originalData.ExecutionProperties);
        originalData.CustomProperties = context.ReEncryptValueWithAdvancedEncryption(originalData.CustomProperties);
        originalData.PowerShellSettings = context.ReEncryptValueWithAdvancedEncryption(originalData.PowerShellSettings);
        return originalData;
    }
}
