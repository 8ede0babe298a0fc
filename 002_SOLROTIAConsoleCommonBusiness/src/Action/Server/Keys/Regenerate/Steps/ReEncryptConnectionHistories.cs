/*
 * Re-encrypts the Data text of each connection history row (int Id) with the keys chosen by
 * DataEncryptionKey. Rows move in batches of 100 between the adapter's getter and saver, under the
 * data-at-rest skip rules set in ReEncryptDataAtRestStep.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptConnectionHistories : ReEncryptDataAtRestStep<SimpleReEncryptionData<int, string?>>
{
    public ReEncryptConnectionHistories(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetConnectionHistories,
            configuration.DatabaseAdapter.SaveConnectionHistories, c => c.DataEncryptionKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting Connection Histories...";

    protected override object GetEntryId(SimpleReEncryptionData<int, string?> data) => data.Id;

    protected override SimpleReEncryptionData<int, string?> ReEncrypt(SimpleReEncryptionData<int, string?> originalData,
        ReEncryptionContext<SimpleReEncryptionData<int, string?>> context)
    {
        // The record is mutated in place. The context returns null for null input, and otherwise
        // returns the new ciphertext or, on a failed step, the best value it has.
        originalData.Data = context.ReEncryptValueWithCrypto(originalData.Data);
        return originalData;
    }
}
