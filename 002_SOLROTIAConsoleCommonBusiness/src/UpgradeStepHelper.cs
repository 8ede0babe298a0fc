/*
 * Plain row carriers that the upgrade step reads, re-encrypts in place and writes back; ID
 * identifies each row.
 */
using System;

namespace SOLROTIA.Console.Common.Business
{
    public class PamEncryptedData
    {
        public Guid ID { get; set; }
        public string EncryptedPassword { get; set; }
        public string EncryptedData { get; set; }
    }

    public class PamPasswordHistoryData
    {
        public Guid ID { get; set; }
        public string EncryptedPassword { get; set; }
    }
}
