/*
 * Re-encrypts the Data text of each PAM password history row (Guid Id) in batches of 100. It
 * differs from the connection steps in two ways: it derives from BaseReEncryptStep directly, so no
 * data-at-rest skip flags are set here, and it uses advanced encryption with the
 * PasswordStorageKey key.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptPamPasswordHistories : BaseReEncryptStep<SimpleReEncryptionData<Guid, string?>>
{
    public ReEncryptPamPasswordHistories(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetPamPasswordHistories, configuration.DatabaseAdapter.SavePamPasswordHistories,
            c => c.PasswordStorageKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting PAM Password Histories...";

    protected override object GetEntryId(SimpleReEncryptionData<Guid, string?> data) => data.Id;

    protected override SimpleReEncryptionData<Guid, string?> ReEncrypt(SimpleReEncryptionData<Guid, string?> originalData, ReEncryptionContext<SimpleReEncryptionData<Guid, string?>> context)
    {
        // The record is mutated in place. A null Data is kept, and an undecryptable value is
        // re-encrypted as it stands.
        originalData.Data = context.ReEncryptValueWithAdvancedEncryption(originalData.Data);
        return originalData;
    }
}
