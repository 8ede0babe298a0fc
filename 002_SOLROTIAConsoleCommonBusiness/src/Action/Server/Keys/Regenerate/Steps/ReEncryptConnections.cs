/*
 * Re-encrypts the Data text of each connection row (Guid Id), reading and saving through the
 * database adapter in batches of 100. The key is chosen by DataEncryptionKey, and the data-at-rest
 * rules decide whether decryption or encryption runs.
 */
using System;
using Daldevel.Cryptography;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps;

internal class ReEncryptConnections : ReEncryptDataAtRestStep<SimpleReEncryptionData<Guid, string?>>
{
    public ReEncryptConnections(RegenerateKeysConfiguration configuration)
        : base(configuration, configuration.DatabaseAdapter.GetConnections,
            configuration.DatabaseAdapter.SaveConnections, c => c.DataEncryptionKey, batchSize: 100) { }

    protected override string StartMessage => "ReEncrypting Connections...";

    protected override object GetEntryId(SimpleReEncryptionData<Guid, string?> data) => data.Id;

    protected override SimpleReEncryptionData<Guid, string?> ReEncrypt(SimpleReEncryptionData<Guid, string?> originalData,
        ReEncryptionContext<SimpleReEncryptionData<Guid, string?>> context)
    {
        // This is the string overload: it decrypts to UTF-8 text with the current key and encrypts
        // back to a Base64 string with the new key.
        originalData.Data = context.ReEncryptValueWithCrypto(originalData.Data);
        return originalData;
    }
}
