/*
 * Three holders of secret fields keyed by a Guid: backup job passwords as byte arrays, PAM
 * credential fields as strings, and a message's subject and content. Each Id is fixed by the
 * constructor, while the secret fields stay settable.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption.Model
{
    internal class BackupJobs
    {
        public BackupJobs(Guid id)
        {
            Id = id;
        }

        public byte[] DatabasePassword
        {
            get;
            set;
        }

        public Guid Id
        {
            get;
        }

        public byte[] WebPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Only the Id is formatted, so logging an instance does not print either password array.
        /// </summary>
        public override string ToString()
        {
            return $"Backup Job ID: {Id}";
        }
    }

    internal class PamCredential
    {   
        internal PamCredential(Guid id)
        {
            Id = id;
        }

        public string Data
        {
            get;
            set;
        }

        public string EncryptedOtpSettings
        {
            get;
            set;
        }

        public Guid Id
        {
            get;
        }

        public string Password
        {
            get;
            set;
        }

        public string SudoPassword
        {
            get;
            set;
        }

        public override string ToString()
        {
            return $"Pam Credential ID: {Id}";
        }
    }

    internal class SecureMessage
    {
        internal SecureMessage(Guid id)
        {
            Id = id;
        }

        public string Content { get; set; }

        public Guid Id { get; }

        public string Subject { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy with the same Id. Subject and Content are immutable
        /// strings, so setting them on the clone leaves the original unchanged.
        /// </summary>
        public SecureMessage Clone()
        {
            return (SecureMessage)MemberwiseClone();
        }
    }
}
