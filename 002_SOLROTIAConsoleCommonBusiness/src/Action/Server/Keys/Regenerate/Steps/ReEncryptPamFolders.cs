/*
 * Re-encrypts the OTP settings of each PAM folder using advanced encryption and the key chosen by
 * PasswordStorageKey. Folders are read and saved through the adapter; the change is made on the
 * record's Clone, which is then returned.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptPamFolders : 
    BaseReEncryptStep<PamFolder>
{
    public ReEncryptPamFolders(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetPamFolders, configuration.DatabaseAdapter.SavePamFolders, 
            c => c.PasswordStorageKey) { }

    protected override string StartMessage => "ReEncrypting PAM Folders...";

    protected override object GetEntryId(PamFolder data) => data.ID;

    protected override PamFolder ReEncrypt(PamFolder originalData, ReEncryptionContext<PamFolder> context)
    {
        var result = originalData.Clone();
        // Folders without OTP settings, whether null or empty, are returned as cloned without
        // touching the crypto context, so they log no decrypt errors.
        if (!string.IsNullOrEmpty(originalData.EncryptedOtpSettings))
        {
            result.EncryptedOtpSettings = context.ReEncryptValueWithAdvancedEncryption(originalData.EncryptedOtpSettings);
        }
        return result;
    }
}
