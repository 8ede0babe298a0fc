/*
 * Moves table data into a SQL Server database whose user tables live in the dbo schema. Open must
 * run first, because every command uses the connection it creates. GetTables reads column metadata
 * and foreign-key dependencies from the catalog. Each target table is filled in three steps.
 * BeginTableImport opens a transaction, switches off triggers and constraints, and empties the
 * table. ImportTable bulk-copies rows in batches. CommitTableImport reseeds identities, re-enables
 * checks and commits, while RollbackTableImport discards the work. The connection, the current
 * transaction and the list of foreign keys disabled in other tables are shared across these calls.
 * ReadRows streams rows out when this adapter is the source.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using Microsoft.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Database.Migration
{
    internal class SqlServerDatabaseMigrationAdapter : BaseDatabaseMigrationAdapter
    {
        /// <summary>
        /// Sets both how many rows are buffered before each write and SqlBulkCopy.BatchSize. For
        /// example, 2500 rows are written as 1000, then 1000, then the remaining 500 after the
        /// loop.
        /// </summary>
        private const int BatchSize = 1000;
        private readonly SqlConnectionStringBuilder connectionStringBuilder;

        private SqlConnection connection;
        /// <summary>
        /// Non-null only between BeginTableImport and CommitTableImport or RollbackTableImport.
        /// Commands on this connection must carry it while it is pending, or SqlClient rejects
        /// them.
        /// </summary>
        private SqlTransaction transaction;
        /// <summary>
        /// Pairs of an already quoted parent table and foreign-key name that BeginTableImport
        /// disabled and CommitTableImport enables again.
        /// </summary>
        private readonly List<KeyValuePair<string, string>> referencingForeignKeys = new List<KeyValuePair<string, string>>();

        public SqlServerDatabaseMigrationAdapter(string connectionString, ILogger logger, string databaseScriptsPath)
            : base(connectionString, logger, databaseScriptsPath)
        {
            // Parsed once, only so DatabaseName can return the initial catalog.
            connectionStringBuilder = new SqlConnectionStringBuilder(connectionString);
        }

        public override string DatabaseName => connectionStringBuilder.InitialCatalog;

        public override DatabaseMigrationProvider Provider => DatabaseMigrationProvider.SqlServer;

        /// <summary>
        /// Has no body, so no ownership step runs for this provider.
        /// </summary>
        public override void AcquireExclusiveTargetOwnership()
        {
        }

        /// <summary>
        /// The transaction opens first so that the trigger and constraint changes and the DELETE
        /// all roll back together. Triggers are off so the DELETE fires none. Foreign keys in other
        /// tables that point here are disabled so the DELETE is not refused for referenced rows.
        /// </summary>
        public override void BeginTableImport(DatabaseMigrationTable table)
        {
            transaction = connection.BeginTransaction();
            ExecuteNonQuery("DISABLE TRIGGER ALL ON " + GetFullName(table.Name));
            ExecuteNonQuery("ALTER TABLE " + GetFullName(table.Name) + " NOCHECK CONSTRAINT ALL");
            DisableReferencingForeignKeys(table);
            ExecuteNonQuery("DELETE FROM " + GetFullName(table.Name));
        }

        public override void CommitTableImport(DatabaseMigrationTable table)
        {
            // Reseeding runs before the checks. WITH CHECK makes SQL Server validate every
            // imported row against this table's constraints, so a violation throws here while the
            // transaction is still open.
            ReseedIdentityColumns(table);
            ExecuteNonQuery("ALTER TABLE " + GetFullName(table.Name) + " WITH CHECK CHECK CONSTRAINT ALL");
            ExecuteNonQuery("ENABLE TRIGGER ALL ON " + GetFullName(table.Name));

            // Foreign keys of other tables that point here are enabled again without checking,
            // since those tables may still hold rows that are replaced by their own import.
            foreach (KeyValuePair<string, string> foreignKey in referencingForeignKeys)
            {
                ExecuteNonQuery("ALTER TABLE " + foreignKey.Key + " CHECK CONSTRAINT " + foreignKey.Value);
            }

            // Cleared before the commit, so a later import starts from an empty list.
            referencingForeignKeys.Clear();

            transaction.Commit();
            transaction.Dispose();
            // Set to null so a later RollbackTableImport does nothing and later commands run
            // outside any transaction.
            transaction = null;
        }

        public override void Dispose()
        {
            // Disposing a pending SqlTransaction rolls back its uncommitted work before the
            // connection closes.
            transaction?.Dispose();
            connection?.Dispose();
        }

        public override void FinalizeImport(List<DatabaseMigrationTable> tables)
        {
        }

        public override int GetDatabaseVersion()
        {
            // Returns 0 when DatabaseInfo has no row or a NULL version, through ExecuteScalar's
            // default(T).
            return ExecuteScalar<int>("SELECT DatabaseVersion FROM dbo.DatabaseInfo");
        }

        public override int GetLatestDatabaseVersion()
        {
            return DatabaseMigrationVersionProvider.GetLatestDatabaseVersion(Provider, DatabaseScriptsPath, Logger);
        }

        public override long GetRowCount(DatabaseMigrationTable table)
        {
            // COUNT_BIG returns bigint, which matches the long result.
            return ExecuteScalar<long>("SELECT COUNT_BIG(*) FROM " + GetFullName(table.Name));
        }

        /// <summary>
        /// The query yields one row per column of every non-system dbo table. The LEFT JOINs plus
        /// COALESCE give non-key columns a PrimaryKeyOrdinal of 0, and ordering by column_id adds
        /// Columns in ordinal order. For example, a table with an identity primary key ID and a
        /// column Name becomes one entry: ID with ordinal 1 and PrimaryKeyOrdinal 1, and Name with
        /// PrimaryKeyOrdinal 0.
        /// </summary>
        public override List<DatabaseMigrationTable> GetTables()
        {
            Dictionary<string, DatabaseMigrationTable> tables = new Dictionary<string, DatabaseMigrationTable>(StringComparer.OrdinalIgnoreCase);

            const string sql = @"
SELECT
    t.name AS TableName,
    c.name AS ColumnName,
    c.column_id AS Ordinal,
    c.is_nullable AS IsNullable,
    c.is_identity AS IsIdentity,
    c.is_computed AS IsComputed,
    CASE WHEN ty.name IN ('timestamp', 'rowversion') THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS IsRowVersion,
    CASE WHEN c.default_object_id <> 0 THEN CAST(1 AS bit) ELSE CAST(0 AS bit) END AS HasDefault,
    ty.name AS DataType,
    COALESCE(ic.key_ordinal, 0) AS PrimaryKeyOrdinal
FROM sys.tables t
INNER JOIN sys.schemas s ON s.schema_id = t.schema_id
INNER JOIN sys.columns c ON c.object_id = t.object_id
INNER JOIN sys.types ty ON ty.user_type_id = c.user_type_id
LEFT JOIN sys.indexes i ON i.object_id = t.object_id AND i.is_primary_key = 1
LEFT JOIN sys.index_columns ic ON ic.object_id = c.object_id AND ic.column_id = c.column_id AND ic.index_id = i.index_id
WHERE s.name = N'dbo'
    AND t.is_ms_shipped = 0
ORDER BY t.name, c.column_id";

            // The command has no transaction, so GetTables must run while no table import is
            // pending.
            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string tableName = Convert.ToString(reader["TableName"], CultureInfo.InvariantCulture);

                    if (!tables.TryGetValue(tableName, out DatabaseMigrationTable table))
                    {
                        table = new DatabaseMigrationTable { Name = tableName };
                        tables.Add(tableName, table);
                    }

                    table.Columns.Add(new DatabaseMigrationColumn
                    {
                        Name = Convert.ToString(reader["ColumnName"], CultureInfo.InvariantCulture),
                        Ordinal = Convert.ToInt32(reader["Ordinal"], CultureInfo.InvariantCulture),
                        IsNullable = Convert.ToBoolean(reader["IsNullable"], CultureInfo.InvariantCulture),
                        IsIdentity = Convert.ToBoolean(reader["IsIdentity"], CultureInfo.InvariantCulture),
                        IsComputed = Convert.ToBoolean(reader["IsComputed"], CultureInfo.InvariantCulture),
                        IsRowVersion = Convert.ToBoolean(reader["IsRowVersion"], CultureInfo.InvariantCulture),
                        HasDefault = Convert.ToBoolean(reader["HasDefault"], CultureInfo.InvariantCulture),
                        DataType = Convert.ToString(reader["DataType"], CultureInfo.InvariantCulture),
                        PrimaryKeyOrdinal = Convert.ToInt32(reader["PrimaryKeyOrdinal"], CultureInfo.InvariantCulture)
                    });
                }
            }

            // Dependencies are recorded on the tables, but the returned list is ordered only by
            // name, case-insensitively.
            ApplyDependencies(tables);

            return tables.Values.OrderBy(table => table.Name, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public override void ImportTable(DatabaseMigrationTable sourceTable, DatabaseMigrationTable targetTable, IEnumerable<Dictionary<string, DatabaseMigrationValue>> rows)
        {
            List<DatabaseMigrationColumn> columns = GetImportColumns(sourceTable, targetTable);

            // When no column can be imported, the rows are never enumerated and nothing is
            // written.
            if (columns.Count == 0)
            {
                return;
            }

            DataTable batch = CreateBatchTable(columns);

            foreach (Dictionary<string, DatabaseMigrationValue> row in rows)
            {
                AddRow(batch, columns, row);

                if (batch.Rows.Count >= BatchSize)
                {
                    WriteBatch(targetTable, columns, batch);
                    // Clear removes the rows but keeps the column layout, so the same DataTable is
                    // reused for the next batch.
                    batch.Clear();
                }
            }

            // Writes the last partial batch. An empty row source writes nothing.
            if (batch.Rows.Count > 0)
            {
                WriteBatch(targetTable, columns, batch);
            }
        }

        /// <summary>
        /// Can be called repeatedly: it reuses the existing connection and reopens it only if it is
        /// not open.
        /// </summary>
        public override void Open()
        {
            if (connection == null)
            {
                connection = new SqlConnection(ConnectionString);
            }

            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
        }

        /// <summary>
        /// This is an iterator, so the query runs only when enumeration starts. The reader keeps
        /// the connection busy until enumeration ends or the enumerator is disposed.
        /// SequentialAccess requires each row's columns to be read in increasing ordinal order. A
        /// CommandTimeout of 0 means no time limit.
        /// </summary>
        public override IEnumerable<Dictionary<string, DatabaseMigrationValue>> ReadRows(DatabaseMigrationTable table)
        {
            using (SqlCommand command = new SqlCommand(BuildSelectSql(table), connection))
            {
                command.CommandTimeout = 0;

                using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.SequentialAccess))
                {
                    List<DatabaseMigrationColumn> columns = table.TransferableColumns.ToList();

                    while (reader.Read())
                    {
                        yield return ReadCurrentRow(reader, columns);
                    }
                }
            }
        }

        public override void ResetChangeTracking()
        {
            // Each statement runs only if its object exists. Every ConnectionHistory row gets
            // Version set to eight zero bytes, and then the procedure runs. If a table import is
            // open, this joins its transaction.
            ExecuteNonQuery(@"
IF OBJECT_ID(N'dbo.ConnectionHistory', N'U') IS NOT NULL
    UPDATE dbo.ConnectionHistory SET Version = 0x0000000000000000;
IF OBJECT_ID(N'dbo.pr_UpdateAllConnectionCaches', N'P') IS NOT NULL
    EXEC dbo.pr_UpdateAllConnectionCaches;");
        }

        /// <summary>
        /// Does nothing when no transaction is pending. Because the constraint and trigger changes
        /// ran inside the transaction, rolling back also restores them.
        /// </summary>
        public override void RollbackTableImport()
        {
            transaction?.Rollback();
            transaction?.Dispose();
            transaction = null;
        }

        /// <summary>
        /// Updates every row of DatabaseInfo. While a table import is pending, the stamp commits or
        /// rolls back with that transaction.
        /// </summary>
        public override void StampDatabaseVersion(int version)
        {
            using (SqlCommand command = new SqlCommand("UPDATE dbo.DatabaseInfo SET DatabaseVersion = @DatabaseVersion", connection, transaction))
            {
                command.Parameters.Add(new SqlParameter("@DatabaseVersion", SqlDbType.Int) { Value = version });
                command.ExecuteNonQuery();
            }
        }

        private static void AddRow(DataTable batch, List<DatabaseMigrationColumn> columns, Dictionary<string, DatabaseMigrationValue> row)
        {
            DataRow dataRow = batch.NewRow();

            foreach (DatabaseMigrationColumn column in columns)
            {
                // Values are looked up by the column's LogicalName and stored under its physical
                // Name. A column missing from the source row becomes DBNull.
                dataRow[column.Name] = row.TryGetValue(column.LogicalName, out DatabaseMigrationValue value) ? value.ToProviderValue(column) : DBNull.Value;
            }

            batch.Rows.Add(dataRow);
        }

        /// <summary>
        /// Ordering by the primary key gives a repeatable row order. For example, columns ID and
        /// Name with primary key ID give "SELECT [ID], [Name] FROM [dbo].[Users] ORDER BY [ID]". A
        /// table without a key gets no ORDER BY.
        /// </summary>
        private static string BuildSelectSql(DatabaseMigrationTable table)
        {
            string selectedColumns = string.Join(", ", table.TransferableColumns.Select(column => QuoteName(column.Name)));
            string sql = "SELECT " + selectedColumns + " FROM " + GetFullName(table.Name);

            List<DatabaseMigrationColumn> primaryKeyColumns = table.PrimaryKeyColumns.ToList();

            if (primaryKeyColumns.Count > 0)
            {
                sql += " ORDER BY " + string.Join(", ", primaryKeyColumns.Select(column => QuoteName(column.Name)));
            }

            return sql;
        }

        private static DataTable CreateBatchTable(List<DatabaseMigrationColumn> columns)
        {
            DataTable table = new DataTable();

            foreach (DatabaseMigrationColumn column in columns)
            {
                // Typed as object so any provider value fits. SqlBulkCopy converts each value to
                // the destination column's type when writing.
                table.Columns.Add(column.Name, typeof(object));
            }

            return table;
        }

        private static string GetFullName(string tableName)
        {
            return "[dbo]." + QuoteName(tableName);
        }

        private static string QuoteName(string name)
        {
            // Doubles closing brackets so a name cannot end the quoting early. For example, a]b
            // becomes [a]]b].
            return "[" + name.Replace("]", "]]") + "]";
        }

        private static string QuoteString(string value)
        {
            // Doubles single quotes inside a SQL string literal. For example, O'Neil becomes
            // 'O''Neil'.
            return "'" + value.Replace("'", "''") + "'";
        }

        private void ApplyDependencies(Dictionary<string, DatabaseMigrationTable> tables)
        {
            const string sql = @"
SELECT
    parent_table.name AS ParentTable,
    referenced_table.name AS ReferencedTable
FROM sys.foreign_keys fk
INNER JOIN sys.tables parent_table ON parent_table.object_id = fk.parent_object_id
INNER JOIN sys.schemas parent_schema ON parent_schema.schema_id = parent_table.schema_id
INNER JOIN sys.tables referenced_table ON referenced_table.object_id = fk.referenced_object_id
INNER JOIN sys.schemas referenced_schema ON referenced_schema.schema_id = referenced_table.schema_id
WHERE parent_schema.name = N'dbo'
    AND referenced_schema.name = N'dbo'";

            using (SqlCommand command = new SqlCommand(sql, connection))
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string parentTable = Convert.ToString(reader["ParentTable"], CultureInfo.InvariantCulture);
                    string referencedTable = Convert.ToString(reader["ReferencedTable"], CultureInfo.InvariantCulture);

                    // Self-references are skipped, and only parent tables that GetTables collected
                    // get a dependency. The referenced name is stored in lower case.
                    if (!string.Equals(parentTable, referencedTable, StringComparison.OrdinalIgnoreCase) && tables.TryGetValue(parentTable, out DatabaseMigrationTable table))
                    {
                        table.DependsOn.Add(referencedTable.ToLowerInvariant());
                    }
                }
            }
        }

        /// <summary>
        /// The query finds enabled foreign keys in any schema whose target is this table, leaving
        /// out self-references, which the table's own NOCHECK already covers. QUOTENAME returns the
        /// names already quoted, so they go straight into ALTER TABLE. Keys that were already
        /// disabled are not recorded, so CommitTableImport leaves them disabled.
        /// </summary>
        private void DisableReferencingForeignKeys(DatabaseMigrationTable table)
        {
            referencingForeignKeys.Clear();

            const string sql = @"
SELECT QUOTENAME(s.name) + N'.' + QUOTENAME(t.name) AS ParentTable, QUOTENAME(fk.name) AS ForeignKeyName
FROM sys.foreign_keys fk
INNER JOIN sys.tables t ON t.object_id = fk.parent_object_id
INNER JOIN sys.schemas s ON s.schema_id = t.schema_id
WHERE fk.referenced_object_id = OBJECT_ID(@TableName)
    AND fk.parent_object_id <> fk.referenced_object_id
    AND fk.is_disabled = 0";

            using (SqlCommand command = new SqlCommand(sql, connection, transaction))
            {
                // OBJECT_ID receives the bracketed dbo name, for example [dbo].[Users].
                command.Parameters.Add(new SqlParameter("@TableName", GetFullName(table.Name)));

                using (SqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        referencingForeignKeys.Add(new KeyValuePair<string, string>(reader.GetString(0), reader.GetString(1)));
                    }
                }
            }

            foreach (KeyValuePair<string, string> foreignKey in referencingForeignKeys)
            {
                ExecuteNonQuery("ALTER TABLE " + foreignKey.Key + " NOCHECK CONSTRAINT " + foreignKey.Value);
            }
        }

        private void ExecuteNonQuery(string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, connection, transaction))
            {
                // A timeout of 0 means no limit. The transaction is null outside a table import,
                // so the command then runs on its own.
                command.CommandTimeout = 0;
                command.ExecuteNonQuery();
            }
        }

        private T ExecuteScalar<T>(string sql)
        {
            using (SqlCommand command = new SqlCommand(sql, connection, transaction))
            {
                object value = command.ExecuteScalar();

                // A null result means no row, and DBNull means a NULL value. Both give default(T).
                // Any other value is converted with the invariant culture, so a smallint version
                // still comes back as int.
                return value == null || value == DBNull.Value ? default(T) : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// For each identity column, the seed is the column's maximum, or 0 for an empty table, and
        /// CHECKIDENT RESEED sets the identity to it. For example, a maximum of 42 with increment 1
        /// makes the next generated value 43.
        /// </summary>
        private void ReseedIdentityColumns(DatabaseMigrationTable table)
        {
            foreach (DatabaseMigrationColumn identityColumn in table.Columns.Where(column => column.IsIdentity))
            {
                object maxValue;

                using (SqlCommand command = new SqlCommand("SELECT COALESCE(MAX(" + QuoteName(identityColumn.Name) + "), 0) FROM " + GetFullName(table.Name), connection, transaction))
                {
                    maxValue = command.ExecuteScalar();
                }

                string seed = Convert.ToString(maxValue, CultureInfo.InvariantCulture);
                ExecuteNonQuery($"DBCC CHECKIDENT ({QuoteString("dbo." + table.Name)}, RESEED, {seed})");
            }
        }

        private void WriteBatch(DatabaseMigrationTable targetTable, List<DatabaseMigrationColumn> columns, DataTable batch)
        {
            // KeepIdentity writes the source identity values instead of generating new ones.
            // TableLock takes a bulk update lock. KeepNulls stores nulls rather than column
            // defaults. Because the copy runs inside the transaction, a rollback discards every
            // batch.
            using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.KeepIdentity | SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.KeepNulls, transaction))
            {
                bulkCopy.DestinationTableName = GetFullName(targetTable.Name);
                bulkCopy.BatchSize = BatchSize;
                bulkCopy.BulkCopyTimeout = 0;

                foreach (DatabaseMigrationColumn column in columns)
                {
                    // Columns are mapped by name, so the target table's column order does not
                    // matter.
                    bulkCopy.ColumnMappings.Add(column.Name, column.Name);
                }

                bulkCopy.WriteToServer(batch);
            }
        }
    }
}
