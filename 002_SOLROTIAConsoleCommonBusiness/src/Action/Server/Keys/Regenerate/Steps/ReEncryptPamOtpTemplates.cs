/*
 * Re-encrypts the OTP settings of each PAM OTP template using advanced encryption and the key
 * chosen by PasswordStorageKey. Templates move between the adapter's getter and saver in batches
 * of 100, and each returned value is a clone.
 */
using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptPamOtpTemplates : BaseReEncryptStep<PamOtpTemplate>
{
    public ReEncryptPamOtpTemplates(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetPamOtpTemplates, configuration.DatabaseAdapter.SavePamOtpTemplates,
            c => c.PasswordStorageKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting PAM OTP Templates...";

    protected override object GetEntryId(PamOtpTemplate data) => data.ID;

    protected override PamOtpTemplate ReEncrypt(PamOtpTemplate originalData, ReEncryptionContext<PamOtpTemplate> context)
    {
        var result = originalData.Clone();
        // The empty check matters because the context treats "" as a real value. Sent through, it
        // would fail decryption, get logged, and then be encrypted with the new key.
        if (!string.IsNullOrEmpty(originalData.EncryptedOtpSettings))
        {
            result.EncryptedOtpSettings = context.ReEncryptValueWithAdvancedEncryption(originalData.EncryptedOtpSettings);
        }
        return result;
    }
}
