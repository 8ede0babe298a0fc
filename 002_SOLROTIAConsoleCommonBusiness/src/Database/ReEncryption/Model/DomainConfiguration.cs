/*
 * Pairs a domain configuration ID with its AdministrationEncryptedPassword; Clone returns a
 * shallow memberwise copy, so reassigning the copy's password leaves the original unchanged.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class DomainConfiguration
    {
        public string AdministrationEncryptedPassword { get; set; }

        public Guid ID { get; set; }

        public DomainConfiguration Clone()
        {
            return (DomainConfiguration)MemberwiseClone();
        }
    }
}
