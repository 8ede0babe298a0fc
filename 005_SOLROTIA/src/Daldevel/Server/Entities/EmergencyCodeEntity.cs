/*
 * Holds an emergency code hash, its expiration date and the ID of its user.
 */
using System;

namespace Daldevel.Server.Entities
{
    public class EmergencyCodeEntity
    {
        public string CodeHash { get; set; }
        public DateTime ExpirationDate { get; set; }
        public Guid UserID { get; set; }
    }
}
