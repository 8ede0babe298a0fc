/*
 * Re-encrypts the Data text of each connection handbook history row (int Id). Rows come from the
 * database adapter's getter and go back through its saver in batches of 100. The key is taken from
 * DataEncryptionKey, and each row needs only one ReEncryptValueWithCrypto call.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptConnectionHandbookHistories : ReEncryptDataAtRestStep<SimpleReEncryptionData<int, string?>>
{
    /// <summary>
    /// The explicit batchSize of 100 is the same as the default in ReEncryptDataAtRestStep, so
    /// dropping it would not change the batch size.
    /// </summary>
    public ReEncryptConnectionHandbookHistories(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetConnectionHandbookHistories,
            configuration.DatabaseAdapter.SaveConnectionHandbookHistories, c => c.DataEncryptionKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting Connection Handbook Histories...";

    protected override object GetEntryId(SimpleReEncryptionData<int, string?> data) => data.Id;

    protected override SimpleReEncryptionData<int, string?> ReEncrypt(SimpleReEncryptionData<int, string?> originalData,
        ReEncryptionContext<SimpleReEncryptionData<int, string?>> context)
    {
        // A null Data stays null. If decryption throws, the error is logged and the stored text is
        // re-encrypted unchanged. If encryption throws, the decrypted text is what gets saved.
        originalData.Data = context.ReEncryptValueWithCrypto(originalData.Data);
        return originalData;
    }
}
