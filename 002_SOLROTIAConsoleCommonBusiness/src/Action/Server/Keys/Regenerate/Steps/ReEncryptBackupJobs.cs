/*
 * Re-encrypts the database and web passwords of backup jobs with the data encryption key. It is
 * added to the chain only when the database version is at least 625.
 */
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using Daldevel.Server.EncryptionConfiguration.Models;

namespace SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate.Steps
{
    class ReEncryptBackupJobs : ReEncryptDataAtRestStep<BackupJobs>
    {
        public ReEncryptBackupJobs(RegenerateKeysConfiguration configuration) : 
            base(configuration, 
                configuration.DatabaseAdapter.GetBackupJobs, 
                configuration.DatabaseAdapter.SaveBackupJobs, 
                (c) => c.DataEncryptionKey)
        {
        }

        protected override string StartMessage => "ReEncrypting Backup Jobs...";

        protected override object GetEntryId(BackupJobs data)
        {
            return data.Id;
        }

        protected override BackupJobs ReEncrypt(BackupJobs originalData, ReEncryptionContext<BackupJobs> context)
        {
            // Each password is re-encrypted separately, both with the same key.
            originalData.DatabasePassword = context.ReEncryptValueWithCrypto(originalData.DatabasePassword);
            originalData.WebPassword = context.ReEncryptValueWithCrypto(originalData.WebPassword);
            return originalData;
        }
    }
}
