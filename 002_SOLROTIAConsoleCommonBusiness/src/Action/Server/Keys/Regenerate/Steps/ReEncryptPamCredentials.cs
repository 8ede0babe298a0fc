/*
 * Re-encrypts four secret fields of each PAM credential (password, data, sudo password and OTP
 * settings) using advanced encryption and the key chosen by PasswordStorageKey. Records are loaded
 * and saved through the database adapter in batches of 100.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptPamCredentials : BaseReEncryptStep<PamCredential>
{
    public ReEncryptPamCredentials(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetPamCredentials, configuration.DatabaseAdapter.SavePamCredentials,
            c => c.PasswordStorageKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting PAM Credentials...";

    protected override object GetEntryId(PamCredential data) => data.Id;

    protected override PamCredential ReEncrypt(PamCredential originalData, ReEncryptionContext<PamCredential> context)
    {
        // Each field is handled on its own and in place. A null field stays null, and a failure in
        // one field is logged without stopping the others. For example, if Password decrypts but
        // Data throws, Password gets new ciphertext while Data is re-encrypted from its stored
        // value.
        originalData.Password = context.ReEncryptValueWithAdvancedEncryption(originalData.Password);
        originalData.Data = context.ReEncryptValueWithAdvancedEncryption(originalData.Data);
        originalData.SudoPassword = context.ReEncryptValueWithAdvancedEncryption(originalData.SudoPassword);
        originalData.EncryptedOtpSettings = context.ReEncryptValueWithAdvancedEncryption(originalData.EncryptedOtpSettings);
        return originalData;
    }
}
