/*
 * Pairs a folder ID with its EncryptedOtpSettings string; Clone returns a shallow memberwise copy
 * for separate editing.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class PamFolder
    {
        public string EncryptedOtpSettings { get; set; }
        public Guid ID { get; set; }

        public PamFolder Clone()
        {
            return (PamFolder)MemberwiseClone();
        }
    }
}
