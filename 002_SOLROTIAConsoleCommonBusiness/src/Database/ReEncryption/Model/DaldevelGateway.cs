/*
 * Holds a gateway ID with its PrivateKey string; Clone makes a shallow memberwise copy.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class DaldevelGateway
    {
        public Guid ID { get; set; }
        public string PrivateKey { get; set; }

        public DaldevelGateway Clone()
        {
            return (DaldevelGateway)MemberwiseClone();
        }
    }
}
