using System;
using System.Collections.Generic;
using System.Data;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Microsoft.Data.SqlClient;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption
{
    /// <summary>
    /// SQL Server adapter that reads and writes back every encrypted column when the keys are
    /// regenerated or a security provider is removed. Reads and writes run in the transaction
    /// opened by WrapInTransaction, so a failure leaves the database as it was. A table the
    /// database does not have yet (an older version) reads as empty. Tables and columns are named
    /// after the entities they hold, in the dbo schema.
    /// </summary>
    internal class ReEncryptionDatabaseAdapter : SqlDatabaseAdapter
    {
        private SqlTransaction currentTransaction;

        public ReEncryptionDatabaseAdapter(string connectionString, ILogger logger) : base(connectionString, logger)
        {
        }

        /// <summary>
        /// Runs the action in one transaction, committed when it returns and rolled back when it
        /// throws; the exception is passed on.
        /// </summary>
        public void WrapInTransaction(Action<SqlTransaction> action)
        {
            using var connection = GetOpenedSqlConnection();
            using var transaction = connection.BeginTransaction();
            currentTransaction = transaction;
            try
            {
                action(transaction);
                transaction.Commit();
            }
            catch
            {
                transaction.Rollback();
                throw;
            }
            finally
            {
                currentTransaction = null;
            }
        }

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetAccountDiscoveryResults(SqlTransaction transaction) => ReadGuidData(transaction, "AccountDiscoveryResult");

        public void SaveAccountDiscoveryResults(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "AccountDiscoveryResult");

        public IEnumerable<AttachmentEncryptionData> GetAttachments(SqlTransaction transaction) =>
            Read(transaction, "Attachment", "SELECT ID, CAST(ConnectionID AS nvarchar(36)), Data FROM dbo.Attachment",
                r => new AttachmentEncryptionData(r.GetGuid(0)) { ConnectionName = GetString(r, 1), Data = GetBytes(r, 2) });

        public void SaveAttachments(AttachmentEncryptionData[] rows) =>
            Update(rows, "UPDATE dbo.Attachment SET Data = @Data WHERE ID = @ID",
                a => new[] { CreateParameter("@ID", a.Id), CreateParameter("@Data", SqlDbType.VarBinary, a.Data) });

        public IEnumerable<BackupJobs> GetBackupJobs(SqlTransaction transaction) =>
            Read(transaction, "BackupJob", "SELECT ID, DatabasePassword, WebPassword FROM dbo.BackupJob",
                r => new BackupJobs(r.GetGuid(0)) { DatabasePassword = GetBytes(r, 1), WebPassword = GetBytes(r, 2) });

        public void SaveBackupJobs(BackupJobs[] rows) =>
            Update(rows, "UPDATE dbo.BackupJob SET DatabasePassword = @DatabasePassword, WebPassword = @WebPassword WHERE ID = @ID",
                b => new[] { CreateParameter("@ID", b.Id), CreateParameter("@DatabasePassword", SqlDbType.VarBinary, b.DatabasePassword), CreateParameter("@WebPassword", SqlDbType.VarBinary, b.WebPassword) });

        public IEnumerable<SimpleReEncryptionData<int, string>> GetConnectionHandbookHistories(SqlTransaction transaction) => ReadIntData(transaction, "ConnectionHandbookHistory");

        public void SaveConnectionHandbookHistories(SimpleReEncryptionData<int, string>[] rows) => SaveData(rows, "ConnectionHandbookHistory");

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetConnectionHandbooks(SqlTransaction transaction) => ReadGuidData(transaction, "ConnectionHandbook");

        public void SaveConnectionHandbooks(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "ConnectionHandbook");

        public IEnumerable<SimpleReEncryptionData<int, string>> GetConnectionHistories(SqlTransaction transaction) => ReadIntData(transaction, "ConnectionHistory");

        public void SaveConnectionHistories(SimpleReEncryptionData<int, string>[] rows) => SaveData(rows, "ConnectionHistory");

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetConnections(SqlTransaction transaction) => ReadGuidData(transaction, "Connections");

        public void SaveConnections(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "Connections");

        public IEnumerable<DaldevelGateway> GetDaldevelGateways(SqlTransaction transaction) =>
            Read(transaction, "DaldevelGateway", "SELECT ID, PrivateKey FROM dbo.DaldevelGateway",
                r => new DaldevelGateway { ID = r.GetGuid(0), PrivateKey = GetString(r, 1) });

        public void SaveDaldevelGateways(DaldevelGateway[] rows) =>
            Update(rows, "UPDATE dbo.DaldevelGateway SET PrivateKey = @PrivateKey WHERE ID = @ID",
                g => new[] { CreateParameter("@ID", g.ID), CreateParameter("@PrivateKey", g.PrivateKey) });

        public IEnumerable<DomainConfiguration> GetDomainConfigurations(SqlTransaction transaction) =>
            Read(transaction, "DomainConfiguration", "SELECT ID, AdministrationEncryptedPassword FROM dbo.DomainConfiguration",
                r => new DomainConfiguration { ID = r.GetGuid(0), AdministrationEncryptedPassword = GetString(r, 1) });

        public void SaveDomainConfigurations(DomainConfiguration[] rows) =>
            Update(rows, "UPDATE dbo.DomainConfiguration SET AdministrationEncryptedPassword = @Password WHERE ID = @ID",
                d => new[] { CreateParameter("@ID", d.ID), CreateParameter("@Password", d.AdministrationEncryptedPassword) });

        public IEnumerable<PamCredential> GetPamCredentials(SqlTransaction transaction) =>
            Read(transaction, "PamCredential", "SELECT ID, EncryptedPassword, EncryptedData, EncryptedSudoPassword, EncryptedOtpSettings FROM dbo.PamCredential",
                r => new PamCredential(r.GetGuid(0)) { Password = GetString(r, 1), Data = GetString(r, 2), SudoPassword = GetString(r, 3), EncryptedOtpSettings = GetString(r, 4) });

        public void SavePamCredentials(PamCredential[] rows) =>
            Update(rows, "UPDATE dbo.PamCredential SET EncryptedPassword = @Password, EncryptedData = @Data, EncryptedSudoPassword = @SudoPassword, EncryptedOtpSettings = @OtpSettings WHERE ID = @ID",
                c => new[]
                {
                    CreateParameter("@ID", c.Id), CreateParameter("@Password", c.Password), CreateParameter("@Data", c.Data),
                    CreateParameter("@SudoPassword", c.SudoPassword), CreateParameter("@OtpSettings", c.EncryptedOtpSettings)
                });

        public IEnumerable<PamFolder> GetPamFolders(SqlTransaction transaction) =>
            Read(transaction, "PamFolder", "SELECT ID, EncryptedOtpSettings FROM dbo.PamFolder",
                r => new PamFolder { ID = r.GetGuid(0), EncryptedOtpSettings = GetString(r, 1) });

        public void SavePamFolders(PamFolder[] rows) =>
            Update(rows, "UPDATE dbo.PamFolder SET EncryptedOtpSettings = @OtpSettings WHERE ID = @ID",
                f => new[] { CreateParameter("@ID", f.ID), CreateParameter("@OtpSettings", f.EncryptedOtpSettings) });

        public IEnumerable<PamOtpTemplate> GetPamOtpTemplates(SqlTransaction transaction) =>
            Read(transaction, "PamOtpTemplate", "SELECT ID, EncryptedOtpSettings FROM dbo.PamOtpTemplate",
                r => new PamOtpTemplate { ID = r.GetGuid(0), EncryptedOtpSettings = GetString(r, 1) });

        public void SavePamOtpTemplates(PamOtpTemplate[] rows) =>
            Update(rows, "UPDATE dbo.PamOtpTemplate SET EncryptedOtpSettings = @OtpSettings WHERE ID = @ID",
                t => new[] { CreateParameter("@ID", t.ID), CreateParameter("@OtpSettings", t.EncryptedOtpSettings) });

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetPamPasswordHistories(SqlTransaction transaction) =>
            Read(transaction, "PamPasswordHistory", "SELECT ID, EncryptedPassword FROM dbo.PamPasswordHistory",
                r => new SimpleReEncryptionData<Guid, string>(r.GetGuid(0)) { Data = GetString(r, 1) });

        public void SavePamPasswordHistories(SimpleReEncryptionData<Guid, string>[] rows) =>
            Update(rows, "UPDATE dbo.PamPasswordHistory SET EncryptedPassword = @Data WHERE ID = @ID",
                h => new[] { CreateParameter("@ID", h.Id), CreateParameter("@Data", h.Data) });

        public IEnumerable<PamScriptConfiguration> GetPamScriptConfiguration(SqlTransaction transaction) =>
            Read(transaction, "PamScriptConfiguration", "SELECT ID, ConfigurationProperties, CustomProperties, ExecutionProperties, PowerShellSettings FROM dbo.PamScriptConfiguration",
                r => new PamScriptConfiguration
                {
                    Id = r.GetGuid(0), ConfigurationProperties = GetString(r, 1), CustomProperties = GetString(r, 2),
                    ExecutionProperties = GetString(r, 3), PowerShellSettings = GetString(r, 4)
                });

        public void SavePamScriptConfiguration(PamScriptConfiguration[] rows) =>
            Update(rows, "UPDATE dbo.PamScriptConfiguration SET ConfigurationProperties = @ConfigurationProperties, CustomProperties = @CustomProperties, ExecutionProperties = @ExecutionProperties, PowerShellSettings = @PowerShellSettings WHERE ID = @ID",
                s => new[]
                {
                    CreateParameter("@ID", s.Id), CreateParameter("@ConfigurationProperties", s.ConfigurationProperties), CreateParameter("@CustomProperties", s.CustomProperties),
                    CreateParameter("@ExecutionProperties", s.ExecutionProperties), CreateParameter("@PowerShellSettings", s.PowerShellSettings)
                });

        public IEnumerable<PamSshJitTemplate> GetPamSshJitTemplate(SqlTransaction transaction) =>
            Read(transaction, "PamSshJitTemplate", "SELECT ID, Commands FROM dbo.PamSshJitTemplate",
                r => new PamSshJitTemplate { ID = r.GetGuid(0), Commands = GetString(r, 1) });

        public void SavePamSshJitTemplates(PamSshJitTemplate[] rows) =>
            Update(rows, "UPDATE dbo.PamSshJitTemplate SET Commands = @Commands WHERE ID = @ID",
                t => new[] { CreateParameter("@ID", t.ID), CreateParameter("@Commands", t.Commands) });

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetPersonnalConnections(SqlTransaction transaction) => ReadGuidData(transaction, "PersonalConnections");

        public void SavePersonnalConnections(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "PersonalConnections");

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetSecureAttachments(SqlTransaction transaction) => ReadGuidData(transaction, "SecureAttachment");

        public void SaveSecureAttachments(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "SecureAttachment");

        public IEnumerable<SecureMessage> GetSecureMessages(SqlTransaction transaction) =>
            Read(transaction, "SecureMessage", "SELECT ID, Subject, Content FROM dbo.SecureMessage",
                r => new SecureMessage(r.GetGuid(0)) { Subject = GetString(r, 1), Content = GetString(r, 2) });

        public void SaveSecureMessages(SecureMessage[] rows) =>
            Update(rows, "UPDATE dbo.SecureMessage SET Subject = @Subject, Content = @Content WHERE ID = @ID",
                m => new[] { CreateParameter("@ID", m.Id), CreateParameter("@Subject", m.Subject), CreateParameter("@Content", m.Content) });

        /// <summary>
        /// Session tokens are the login history rows that still hold a session key; a row is named
        /// by its user and creation date.
        /// </summary>
        public IEnumerable<Token> GetTokens(SqlTransaction transaction) =>
            Read(transaction, "LoginHistory", "SELECT Username, CreationDate, SafeSessionKey FROM dbo.LoginHistory WHERE SafeSessionKey IS NOT NULL",
                r => new Token(GetString(r, 0), r.GetDateTime(1), new RDMOTokenInfoEntity { SafeSessionKey = GetString(r, 2) }));

        public void SaveTokens(Token[] rows) =>
            Update(rows, "UPDATE dbo.LoginHistory SET SafeSessionKey = @SafeSessionKey WHERE Username = @Username AND CreationDate = @CreationDate",
                t => new[] { CreateParameter("@Username", t.Username), CreateParameter("@CreationDate", SqlDbType.DateTime2, t.CreationDate), CreateParameter("@SafeSessionKey", t.TokenInfo.SafeSessionKey) });

        private static byte[] GetBytes(IDataRecord record, int index) => record.IsDBNull(index) ? null : (byte[])record.GetValue(index);

        private static string GetString(IDataRecord record, int index) => record.IsDBNull(index) ? null : record.GetString(index);

        /// <summary>
        /// Every row is read before returning, so the reader is closed before the first save on
        /// the same connection.
        /// </summary>
        private IEnumerable<T> Read<T>(SqlTransaction transaction, string tableName, string sql, Func<IDataRecord, T> map)
        {
            var rows = new List<T>();
            if (!TableExists(tableName, transaction))
            {
                return rows;
            }

            using (var reader = ExecuteReader(sql, transaction))
            {
                while (reader.Read())
                {
                    rows.Add(map(reader));
                }
            }

            return rows;
        }

        private IEnumerable<SimpleReEncryptionData<Guid, string>> ReadGuidData(SqlTransaction transaction, string tableName) =>
            Read(transaction, tableName, $"SELECT ID, Data FROM dbo.{tableName}", r => new SimpleReEncryptionData<Guid, string>(r.GetGuid(0)) { Data = GetString(r, 1) });

        private IEnumerable<SimpleReEncryptionData<int, string>> ReadIntData(SqlTransaction transaction, string tableName) =>
            Read(transaction, tableName, $"SELECT ID, Data FROM dbo.{tableName}", r => new SimpleReEncryptionData<int, string>(r.GetInt32(0)) { Data = GetString(r, 1) });

        private void SaveData<TId>(SimpleReEncryptionData<TId, string>[] rows, string tableName) =>
            Update(rows, $"UPDATE dbo.{tableName} SET Data = @Data WHERE ID = @ID", d => new[] { CreateParameter("@ID", d.Id), CreateParameter("@Data", d.Data) });

        /// <summary>
        /// Writes in the transaction of WrapInTransaction; an empty batch writes nothing.
        /// </summary>
        private void Update<T>(T[] rows, string sql, Func<T, SqlParameter[]> parameters)
        {
            if (rows.Length == 0)
            {
                return;
            }

            if (currentTransaction == null)
            {
                throw new InvalidOperationException("Re-encrypted rows are saved only inside WrapInTransaction.");
            }

            foreach (T row in rows)
            {
                ExecuteNonQuery(sql, currentTransaction, parameters(row));
            }
        }
    }
}
