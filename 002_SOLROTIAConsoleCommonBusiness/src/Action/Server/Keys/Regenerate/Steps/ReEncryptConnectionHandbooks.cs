/*
 * Re-encrypts the Data text of each connection handbook row (Guid Id) with the keys chosen by
 * DataEncryptionKey. Rows are read and saved through the database adapter, and the data-at-rest
 * base decides whether each side of the rotation is skipped.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptConnectionHandbooks : ReEncryptDataAtRestStep<SimpleReEncryptionData<Guid, string?>>
{
    /// <summary>
    /// No batchSize is passed here, so the ReEncryptDataAtRestStep default of 100 applies.
    /// </summary>
    public ReEncryptConnectionHandbooks(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetConnectionHandbooks,
            configuration.DatabaseAdapter.SaveConnectionHandbooks, c => c.DataEncryptionKey) { }

    protected override string StartMessage => "ReEncrypting Connection Handbooks...";

    protected override object GetEntryId(SimpleReEncryptionData<Guid, string?> data) => data.Id;

    protected override SimpleReEncryptionData<Guid, string?> ReEncrypt(SimpleReEncryptionData<Guid, string?> originalData,
        ReEncryptionContext<SimpleReEncryptionData<Guid, string?>> context)
    {
        // The record is changed in place and returned. A value that fails to decrypt, for example
        // one that was never encrypted, gets encrypted with the new key as it stands.
        originalData.Data = context.ReEncryptValueWithCrypto(originalData.Data);
        return originalData;
    }
}
