/*
 * Re-encrypts stored attachment data with the attachment storage key, one row per save.
 */
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    internal class ReEncryptAttachments : BaseReEncryptStep<AttachmentEncryptionData>
    {
        /// <summary>
        /// A batch size of 1 makes the base step save each attachment as soon as it has been
        /// re-encrypted.
        /// </summary>
        public ReEncryptAttachments(RegenerateKeysConfiguration configuration) : base(configuration,
            configuration.DatabaseAdapter.GetAttachments, 
            configuration.DatabaseAdapter.SaveAttachments, 
            (c) => c.AttachmentStorageKey,
            1u)
        {
        }

        protected override string StartMessage => "ReEncrypting Attachments...";

        protected override object GetEntryId(AttachmentEncryptionData data)
        {
            return data.Id;
        }

        protected override AttachmentEncryptionData ReEncrypt(
            AttachmentEncryptionData originalData, 
            ReEncryptionContext<AttachmentEncryptionData> context)
        {
            // The id and connection name are passed along with the bytes to the context's
            // attachment re-encryption.
            originalData.Data = context.ReEncryptAttachment(originalData.Data, originalData.Id, originalData.ConnectionName);
            return originalData;
        }
    }
}
