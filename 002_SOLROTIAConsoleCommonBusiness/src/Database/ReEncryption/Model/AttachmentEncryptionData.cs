/*
 * Re-encryption payload for one attachment, keyed by Guid with byte-array data, plus a
 * ConnectionName string.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class AttachmentEncryptionData : SimpleReEncryptionData<Guid, byte[]>
    {
        public string ConnectionName { get; set; }

        public AttachmentEncryptionData(Guid id) : base(id)
        {
        }
    }
}
