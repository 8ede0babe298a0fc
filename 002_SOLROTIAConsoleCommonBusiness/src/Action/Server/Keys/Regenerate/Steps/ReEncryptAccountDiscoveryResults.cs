/*
 * Re-encrypts the string payload of each account discovery result with the data encryption key.
 * Rows are identified by their Guid Id, so a duplicate id in the loaded rows is re-encrypted only
 * once.
 */
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal class ReEncryptAccountDiscoveryResults : ReEncryptDataAtRestStep<SimpleReEncryptionData<System.Guid, string>>
    {
        public ReEncryptAccountDiscoveryResults(RegenerateKeysConfiguration configuration) : base(configuration,
            configuration.DatabaseAdapter.GetAccountDiscoveryResults,
            configuration.DatabaseAdapter.SaveAccountDiscoveryResults,
            (c) => c.DataEncryptionKey)
        {
        }

        protected override string StartMessage => "ReEncrypting Account Discovery Results...";

        /// <summary>
        /// A Guid compares by value, so duplicate rows are recognised by the base step's id set.
        /// </summary>
        protected override object GetEntryId(SimpleReEncryptionData<System.Guid, string> data)
        {
            return data.Id;
        }

        protected override SimpleReEncryptionData<System.Guid, string> ReEncrypt(
            SimpleReEncryptionData<System.Guid, string> originalData, ReEncryptionContext<SimpleReEncryptionData<System.Guid, string>> context)
        {
            // The context decrypts with the old key and encrypts with the new one, either of which
            // can be skipped when that key is null.
            originalData.Data = context.ReEncryptValueWithCrypto(originalData.Data);
            return originalData;
        }
    }
}
