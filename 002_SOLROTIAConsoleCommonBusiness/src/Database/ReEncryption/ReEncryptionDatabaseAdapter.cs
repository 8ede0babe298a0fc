using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Server.EncryptionConfiguration.Models;
using Microsoft.Data.Sqlite;
using Microsoft.Data.SqlClient;
using Npgsql;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Database.ReEncryption.Model;

namespace SOLROTIA.Console.Common.Business.Database.ReEncryption
{
    /// <summary>
    /// Reads and writes back every encrypted column of the instance's database, on its engine (SQL
    /// Server, PostgreSQL or SQLite), when the keys are regenerated or a security provider is
    /// removed; the other reads and writes go to the instance's own adapter. Reads and writes run
    /// in the transaction opened by WrapInTransaction, so a failure leaves the database as it was.
    /// A table or column the database does not have yet (an older version) reads as empty. Tables
    /// and columns are named after the entities they hold, in the dbo schema (SQLite has none).
    /// </summary>
    internal class ReEncryptionDatabaseAdapter
    {
        private readonly string connectionString;
        private readonly IDatabaseAdapter database;
        private DbTransaction currentTransaction;

        public ReEncryptionDatabaseAdapter(IDatabaseAdapter database, string connectionString)
        {
            this.database = database;
            this.connectionString = connectionString;
        }

        private DbProviderFactory Factory => database.Engine switch
        {
            DatabaseEngine.Sqlite => SqliteFactory.Instance,
            DatabaseEngine.PostgreSql => NpgsqlFactory.Instance,
            _ => SqlClientFactory.Instance
        };

        private string Schema => database.Engine == DatabaseEngine.Sqlite ? string.Empty : "dbo.";

        public IEnumerable<AppSetting> GetAppSettings(EncryptionConfig config) => database.GetAppSettings(config);

        public int GetDatabaseVersion() => database.GetDatabaseVersion();

        public ConsolePassword GetSOLROTIAConsolePassword(EncryptionConfig config) => database.GetSOLROTIAConsolePassword(config);

        public bool SaveAppSettings(IEnumerable<AppSetting> appSettings, EncryptionConfig config) => database.SaveAppSettings(appSettings, config);

        public bool SaveDataSourceSettings(DataSourceSettings settings) => database.SaveDataSourceSettings(settings);

        public bool SetSOLROTIAConsolePassword(ConsolePassword password, EncryptionConfig config) => database.SetSOLROTIAConsolePassword(password, config);

        /// <summary>
        /// Runs the action in one transaction, committed when it returns and rolled back when it
        /// throws; the exception is passed on.
        /// </summary>
        public void WrapInTransaction(Action<DbTransaction> action)
        {
            using var connection = Factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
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

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetAccountDiscoveryResults(DbTransaction transaction) => ReadGuidData(transaction, "AccountDiscoveryResult");

        public void SaveAccountDiscoveryResults(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "AccountDiscoveryResult");

        public IEnumerable<AttachmentEncryptionData> GetAttachments(DbTransaction transaction) =>
            Read(transaction, "Attachment", "ID, ConnectionID, Data",
                r => new AttachmentEncryptionData(r.GetGuid(0)) { ConnectionName = r.IsDBNull(1) ? null : r.GetValue(1).ToString(), Data = GetBytes(r, 2) });

        public void SaveAttachments(AttachmentEncryptionData[] rows) =>
            Update(rows, $"UPDATE {Schema}Attachment SET Data = @Data WHERE ID = @ID",
                a => new[] { CreateParameter("@ID", a.Id), CreateParameter("@Data", DbType.Binary, a.Data) });

        public IEnumerable<BackupJobs> GetBackupJobs(DbTransaction transaction) =>
            Read(transaction, "BackupJob", "ID, DatabasePassword, WebPassword",
                r => new BackupJobs(r.GetGuid(0)) { DatabasePassword = GetBytes(r, 1), WebPassword = GetBytes(r, 2) });

        public void SaveBackupJobs(BackupJobs[] rows) =>
            Update(rows, $"UPDATE {Schema}BackupJob SET DatabasePassword = @DatabasePassword, WebPassword = @WebPassword WHERE ID = @ID",
                b => new[] { CreateParameter("@ID", b.Id), CreateParameter("@DatabasePassword", DbType.Binary, b.DatabasePassword), CreateParameter("@WebPassword", DbType.Binary, b.WebPassword) });

        public IEnumerable<SimpleReEncryptionData<int, string>> GetConnectionHandbookHistories(DbTransaction transaction) => ReadIntData(transaction, "ConnectionHandbookHistory");

        public void SaveConnectionHandbookHistories(SimpleReEncryptionData<int, string>[] rows) => SaveData(rows, "ConnectionHandbookHistory");

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetConnectionHandbooks(DbTransaction transaction) => ReadGuidData(transaction, "ConnectionHandbook");

        public void SaveConnectionHandbooks(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "ConnectionHandbook");

        public IEnumerable<SimpleReEncryptionData<int, string>> GetConnectionHistories(DbTransaction transaction) => ReadIntData(transaction, "ConnectionHistory");

        public void SaveConnectionHistories(SimpleReEncryptionData<int, string>[] rows) => SaveData(rows, "ConnectionHistory");

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetConnections(DbTransaction transaction) => ReadGuidData(transaction, "Connections");

        public void SaveConnections(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "Connections");

        public IEnumerable<DaldevelGateway> GetDaldevelGateways(DbTransaction transaction) =>
            Read(transaction, "DaldevelGateway", "ID, PrivateKey",
                r => new DaldevelGateway { ID = r.GetGuid(0), PrivateKey = GetString(r, 1) });

        public void SaveDaldevelGateways(DaldevelGateway[] rows) =>
            Update(rows, $"UPDATE {Schema}DaldevelGateway SET PrivateKey = @PrivateKey WHERE ID = @ID",
                g => new[] { CreateParameter("@ID", g.ID), CreateParameter("@PrivateKey", g.PrivateKey) });

        public IEnumerable<DomainConfiguration> GetDomainConfigurations(DbTransaction transaction) =>
            Read(transaction, "DomainConfiguration", "ID, AdministrationEncryptedPassword",
                r => new DomainConfiguration { ID = r.GetGuid(0), AdministrationEncryptedPassword = GetString(r, 1) });

        public void SaveDomainConfigurations(DomainConfiguration[] rows) =>
            Update(rows, $"UPDATE {Schema}DomainConfiguration SET AdministrationEncryptedPassword = @Password WHERE ID = @ID",
                d => new[] { CreateParameter("@ID", d.ID), CreateParameter("@Password", d.AdministrationEncryptedPassword) });

        public IEnumerable<PamCredential> GetPamCredentials(DbTransaction transaction) =>
            Read(transaction, "PamCredential", "ID, EncryptedPassword, EncryptedData, EncryptedSudoPassword, EncryptedOtpSettings",
                r => new PamCredential(r.GetGuid(0)) { Password = GetString(r, 1), Data = GetString(r, 2), SudoPassword = GetString(r, 3), EncryptedOtpSettings = GetString(r, 4) });

        public void SavePamCredentials(PamCredential[] rows) =>
            Update(rows, $"UPDATE {Schema}PamCredential SET EncryptedPassword = @Password, EncryptedData = @Data, EncryptedSudoPassword = @SudoPassword, EncryptedOtpSettings = @OtpSettings WHERE ID = @ID",
                c => new[]
                {
                    CreateParameter("@ID", c.Id), CreateParameter("@Password", c.Password), CreateParameter("@Data", c.Data),
                    CreateParameter("@SudoPassword", c.SudoPassword), CreateParameter("@OtpSettings", c.EncryptedOtpSettings)
                });

        public IEnumerable<PamFolder> GetPamFolders(DbTransaction transaction) =>
            Read(transaction, "PamFolder", "ID, EncryptedOtpSettings",
                r => new PamFolder { ID = r.GetGuid(0), EncryptedOtpSettings = GetString(r, 1) });

        public void SavePamFolders(PamFolder[] rows) =>
            Update(rows, $"UPDATE {Schema}PamFolder SET EncryptedOtpSettings = @OtpSettings WHERE ID = @ID",
                f => new[] { CreateParameter("@ID", f.ID), CreateParameter("@OtpSettings", f.EncryptedOtpSettings) });

        public IEnumerable<PamOtpTemplate> GetPamOtpTemplates(DbTransaction transaction) =>
            Read(transaction, "PamOtpTemplate", "ID, EncryptedOtpSettings",
                r => new PamOtpTemplate { ID = r.GetGuid(0), EncryptedOtpSettings = GetString(r, 1) });

        public void SavePamOtpTemplates(PamOtpTemplate[] rows) =>
            Update(rows, $"UPDATE {Schema}PamOtpTemplate SET EncryptedOtpSettings = @OtpSettings WHERE ID = @ID",
                t => new[] { CreateParameter("@ID", t.ID), CreateParameter("@OtpSettings", t.EncryptedOtpSettings) });

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetPamPasswordHistories(DbTransaction transaction) =>
            Read(transaction, "PamPasswordHistory", "ID, EncryptedPassword",
                r => new SimpleReEncryptionData<Guid, string>(r.GetGuid(0)) { Data = GetString(r, 1) });

        public void SavePamPasswordHistories(SimpleReEncryptionData<Guid, string>[] rows) =>
            Update(rows, $"UPDATE {Schema}PamPasswordHistory SET EncryptedPassword = @Data WHERE ID = @ID",
                h => new[] { CreateParameter("@ID", h.Id), CreateParameter("@Data", h.Data) });

        public IEnumerable<PamScriptConfiguration> GetPamScriptConfiguration(DbTransaction transaction) =>
            Read(transaction, "PamScriptConfiguration", "ID, ConfigurationProperties, CustomProperties, ExecutionProperties, PowerShellSettings",
                r => new PamScriptConfiguration
                {
                    Id = r.GetGuid(0), ConfigurationProperties = GetString(r, 1), CustomProperties = GetString(r, 2),
                    ExecutionProperties = GetString(r, 3), PowerShellSettings = GetString(r, 4)
                });

        public void SavePamScriptConfiguration(PamScriptConfiguration[] rows) =>
            Update(rows, $"UPDATE {Schema}PamScriptConfiguration SET ConfigurationProperties = @ConfigurationProperties, CustomProperties = @CustomProperties, ExecutionProperties = @ExecutionProperties, PowerShellSettings = @PowerShellSettings WHERE ID = @ID",
                s => new[]
                {
                    CreateParameter("@ID", s.Id), CreateParameter("@ConfigurationProperties", s.ConfigurationProperties), CreateParameter("@CustomProperties", s.CustomProperties),
                    CreateParameter("@ExecutionProperties", s.ExecutionProperties), CreateParameter("@PowerShellSettings", s.PowerShellSettings)
                });

        public IEnumerable<PamSshJitTemplate> GetPamSshJitTemplate(DbTransaction transaction) =>
            Read(transaction, "PamSshJitTemplate", "ID, Commands",
                r => new PamSshJitTemplate { ID = r.GetGuid(0), Commands = GetString(r, 1) });

        public void SavePamSshJitTemplates(PamSshJitTemplate[] rows) =>
            Update(rows, $"UPDATE {Schema}PamSshJitTemplate SET Commands = @Commands WHERE ID = @ID",
                t => new[] { CreateParameter("@ID", t.ID), CreateParameter("@Commands", t.Commands) });

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetPersonnalConnections(DbTransaction transaction) => ReadGuidData(transaction, "PersonalConnections");

        public void SavePersonnalConnections(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "PersonalConnections");

        public IEnumerable<SimpleReEncryptionData<Guid, string>> GetSecureAttachments(DbTransaction transaction) => ReadGuidData(transaction, "SecureAttachment");

        public void SaveSecureAttachments(SimpleReEncryptionData<Guid, string>[] rows) => SaveData(rows, "SecureAttachment");

        public IEnumerable<SecureMessage> GetSecureMessages(DbTransaction transaction) =>
            Read(transaction, "SecureMessage", "ID, Subject, Content",
                r => new SecureMessage(r.GetGuid(0)) { Subject = GetString(r, 1), Content = GetString(r, 2) });

        public void SaveSecureMessages(SecureMessage[] rows) =>
            Update(rows, $"UPDATE {Schema}SecureMessage SET Subject = @Subject, Content = @Content WHERE ID = @ID",
                m => new[] { CreateParameter("@ID", m.Id), CreateParameter("@Subject", m.Subject), CreateParameter("@Content", m.Content) });

        /// <summary>
        /// Session tokens are the login history rows that still hold a session key; a row is named
        /// by its user and creation date.
        /// </summary>
        public IEnumerable<Token> GetTokens(DbTransaction transaction) =>
            Read(transaction, "LoginHistory", "Username, CreationDate, SafeSessionKey",
                r => new Token(GetString(r, 0), r.GetDateTime(1), new RDMOTokenInfoEntity { SafeSessionKey = GetString(r, 2) }), " WHERE SafeSessionKey IS NOT NULL");

        public void SaveTokens(Token[] rows) =>
            Update(rows, $"UPDATE {Schema}LoginHistory SET SafeSessionKey = @SafeSessionKey WHERE Username = @Username AND CreationDate = @CreationDate",
                t => new[] { CreateParameter("@Username", t.Username), CreateParameter("@CreationDate", DbType.DateTime2, t.CreationDate), CreateParameter("@SafeSessionKey", t.TokenInfo.SafeSessionKey) });

        private static byte[] GetBytes(IDataRecord record, int index) => record.IsDBNull(index) ? null : (byte[])record.GetValue(index);

        private static string GetString(IDataRecord record, int index) => record.IsDBNull(index) ? null : record.GetString(index);

        /// <summary>
        /// Every row is read before returning, so the reader is closed before the first save on
        /// the same connection.
        /// </summary>
        private IEnumerable<T> Read<T>(DbTransaction transaction, string tableName, string columns, Func<IDataRecord, T> map, string where = "")
        {
            var rows = new List<T>();
            if (!HasColumns(transaction, tableName, columns))
            {
                return rows;
            }

            using (var command = CreateCommand($"SELECT {columns} FROM {Schema}{tableName}{where}", transaction))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(map(reader));
                }
            }

            return rows;
        }

        private IEnumerable<SimpleReEncryptionData<Guid, string>> ReadGuidData(DbTransaction transaction, string tableName) =>
            Read(transaction, tableName, "ID, Data", r => new SimpleReEncryptionData<Guid, string>(r.GetGuid(0)) { Data = GetString(r, 1) });

        private IEnumerable<SimpleReEncryptionData<int, string>> ReadIntData(DbTransaction transaction, string tableName) =>
            Read(transaction, tableName, "ID, Data", r => new SimpleReEncryptionData<int, string>(r.GetInt32(0)) { Data = GetString(r, 1) });

        private void SaveData<TId>(SimpleReEncryptionData<TId, string>[] rows, string tableName) =>
            Update(rows, $"UPDATE {Schema}{tableName} SET Data = @Data WHERE ID = @ID", d => new[] { CreateParameter("@ID", d.Id), CreateParameter("@Data", d.Data) });

        /// <summary>
        /// Writes in the transaction of WrapInTransaction; an empty batch writes nothing.
        /// </summary>
        private void Update<T>(T[] rows, string sql, Func<T, DbParameter[]> parameters)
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
                using var command = CreateCommand(sql, currentTransaction, parameters(row));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Tells whether the table has all the columns of the comma-separated list, in any case.
        /// </summary>
        private bool HasColumns(DbTransaction transaction, string tableName, string columns)
        {
            var sql = database.Engine switch
            {
                DatabaseEngine.Sqlite => "SELECT name FROM pragma_table_info(@TableName)",
                DatabaseEngine.PostgreSql => "SELECT column_name FROM information_schema.columns WHERE table_schema = 'dbo' AND table_name = lower(@TableName)",
                _ => "SELECT COLUMN_NAME FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName"
            };
            var existing = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (var command = CreateCommand(sql, transaction, CreateParameter("@TableName", tableName)))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    existing.Add(reader.GetString(0));
                }
            }

            return columns.Split(',').All(column => existing.Contains(column.Trim()));
        }

        private static DbCommand CreateCommand(string sql, DbTransaction transaction, params DbParameter[] parameters)
        {
            var command = transaction.Connection.CreateCommand();
            command.Transaction = transaction;
            command.CommandText = sql;
            command.Parameters.AddRange(parameters);
            return command;
        }

        private DbParameter CreateParameter(string name, DbType type, object value)
        {
            var parameter = CreateParameter(name, value);
            parameter.DbType = type;
            return parameter;
        }

        /// <summary>
        /// Null becomes DBNull; SQLite keeps ids as text, as its adapter writes them.
        /// </summary>
        private DbParameter CreateParameter(string name, object value)
        {
            var parameter = Factory.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value is Guid id && database.Engine == DatabaseEngine.Sqlite ? id.ToString() : value ?? DBNull.Value;
            return parameter;
        }
    }
}
