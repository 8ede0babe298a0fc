/*
 * Adapts a file-based SQLite database to the logical migration workflow, serving either as a
 * source (GetTables, ReadRows) or as a target (the import methods). The constructor reduces the
 * connection string to a database file. Open lazily creates a single unpooled read-write
 * connection, and every command runs on that connection together with the transaction field, when
 * one is set. The import methods depend on call order: Open must run before anything that uses the
 * connection, and BeginTableImport sets the transaction that ImportTable and CommitTableImport
 * rely on. Incoming kind/text values are converted to SQLite integers, reals, text or blobs,
 * chosen by the column type derived from its declared type.
 */
using System.Globalization;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Microsoft.Data.Sqlite;

namespace SOLROTIA.Console.Common.Business.Database.Migration;

internal sealed class SqliteDatabaseMigrationAdapter : BaseDatabaseMigrationAdapter
{
    /// <summary>
    /// Reported through Provider by casting it to the provider enum.
    /// </summary>
    private const int BrarovanSqliteProviderValue = 2;

    /// <summary>
    /// Holds the connection string after ValidateFileDatabase has replaced DataSource with the
    /// resolved file, so DatabaseName and new connections both see the file path.
    /// </summary>
    private readonly SqliteConnectionStringBuilder connectionStringBuilder;
    /// <summary>
    /// Created on the first Open and reused afterwards; methods that dereference it with ! require
    /// Open to have run.
    /// </summary>
    private SqliteConnection? connection;
    /// <summary>
    /// Set only after the exclusive lock sequence succeeds, so a failed attempt can be retried and
    /// a successful one is not repeated.
    /// </summary>
    private bool hasExclusiveTargetOwnership;
    /// <summary>
    /// The per-table import transaction; while it is set, the single-argument ExecuteNonQuery and
    /// ExecuteScalar enlist their commands in it.
    /// </summary>
    private SqliteTransaction? transaction;

    public SqliteDatabaseMigrationAdapter(string connectionString, ILogger logger, string databaseScriptsPath)
        : base(connectionString, logger, databaseScriptsPath)
    {
        connectionStringBuilder = new SqliteConnectionStringBuilder(connectionString);
        // Validation happens here, so a non-file connection string fails before any connection is
        // created.
        ValidateFileDatabase(connectionStringBuilder);
    }

    public override string DatabaseName => connectionStringBuilder.DataSource;

    public override global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationProvider Provider => (global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationProvider)BrarovanSqliteProviderValue;

    public override void AcquireExclusiveTargetOwnership()
    {
        if (hasExclusiveTargetOwnership)
            return;

        try
        {
            // In exclusive locking mode SQLite keeps a lock it has taken until the connection
            // closes, so the EXCLUSIVE transaction below leaves the file locked even after COMMIT
            // ends it.
            ExecuteNonQuery("PRAGMA locking_mode = EXCLUSIVE;");
            ExecuteNonQuery("BEGIN EXCLUSIVE;");
            ExecuteNonQuery("COMMIT;");
            hasExclusiveTargetOwnership = true;
        }
        catch (SqliteException exception)
        {
            try
            {
                ExecuteNonQuery("ROLLBACK;");
            }
            catch (SqliteException)
            {
                // No matching transaction was opened if the lock probe failed before BEGIN.
            }

            // The lock ends with the connection, so it lasts for this adapter's lifetime.
            throw new InvalidOperationException($"Could not acquire exclusive ownership of SQLite target '{DatabaseName}'. Stop all other processes using this database and retry the migration.", exception);
        }
    }

    public override void BeginTableImport(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable table)
    {
        // The transaction is stored before the DELETE, so the single-argument ExecuteNonQuery
        // enlists the DELETE in it; the cleared table and the rows inserted later commit or roll
        // back together.
        transaction = connection!.BeginTransaction();
        ExecuteNonQuery($"DELETE FROM {QuoteName(table.Name)}");
    }

    public override void CommitTableImport(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable table)
    {
        // Requires an earlier BeginTableImport; clearing the field afterwards lets later commands
        // run outside any transaction.
        transaction!.Commit();
        transaction.Dispose();
        transaction = null;
    }

    public override void Dispose()
    {
        // The transaction is disposed before the connection it belongs to.
        transaction?.Dispose();
        connection?.Dispose();
    }

    public override void FinalizeImport(List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable> tables)
    {
        ValidateForeignKeys();
    }

    public override int GetDatabaseVersion()
    {
        // ExecuteScalar returns default for no row or NULL, so an empty DatabaseInfo table reads
        // as version 0.
        return ExecuteScalar<int>($"SELECT {QuoteName("DatabaseVersion")} FROM {QuoteName("DatabaseInfo")}");
    }

    public override int GetLatestDatabaseVersion()
    {
        return DatabaseMigrationVersionProvider.GetLatestDatabaseVersion(Provider, DatabaseScriptsPath, Logger);
    }

    public override long GetRowCount(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable table)
    {
        return ExecuteScalar<long>($"SELECT COUNT(*) FROM {QuoteName(table.Name)}");
    }

    public override List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable> GetTables()
    {
        List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable> tables = new();

        using SqliteCommand tableCommand = new("SELECT name FROM sqlite_schema WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name COLLATE NOCASE;", connection);
        using SqliteDataReader tableReader = tableCommand.ExecuteReader();

        while (tableReader.Read())
        {
            string tableName = tableReader.GetString(0);
            tables.Add(GetTable(tableName));
        }

        return tables;
    }

    public override void ImportTable(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable sourceTable,
                                     global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable targetTable,
                                     IEnumerable<Dictionary<string, global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue>> rows)
    {
        List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn> columns = GetImportColumns(sourceTable, targetTable);
        // With no shared columns nothing is inserted; the DELETE from BeginTableImport still
        // stands.
        if (columns.Count == 0)
        {
            return;
        }

        string columnNames = string.Join(", ", columns.Select(column => QuoteName(column.Name)));
        // Parameters are numbered by position, e.g. three columns give "$value0, $value1,
        // $value2".
        string parameterNames = string.Join(", ", columns.Select((_, index) => $"$value{index}"));

        using SqliteCommand insertCommand = new($"INSERT INTO {QuoteName(targetTable.Name)} ({columnNames}) VALUES ({parameterNames});", connection, transaction);
        for (int index = 0; index < columns.Count; index++)
        {
            // The parameters are created once and only their values change per row, so one
            // prepared INSERT serves the whole table.
            insertCommand.Parameters.Add(new SqliteParameter($"$value{index}", DBNull.Value));
        }

        foreach (Dictionary<string, global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue> row in rows)
        {
            for (int index = 0; index < columns.Count; index++)
            {
                global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn column = columns[index];
                // Values are looked up by LogicalName while the SQL uses Name; a row without that
                // key inserts NULL for the column.
                insertCommand.Parameters[index].Value = row.TryGetValue(column.LogicalName, out global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue? value)
                    ? ConvertToSqliteValue(value, column)
                    : DBNull.Value;
            }

            insertCommand.ExecuteNonQuery();
        }
    }

    public override void Open()
    {
        // The connection is only created when none exists, so repeated Open calls reuse it and
        // just reopen it if it is closed.
        connection ??= CreateReadWriteConnection(connectionStringBuilder);

        if (connection.State != System.Data.ConnectionState.Open)
        {
            connection.Open();
        }

        // Also issued as a statement, so enforcement holds for this connection each time Open
        // runs.
        ExecuteNonQuery("PRAGMA foreign_keys = ON;");
    }

    public void PrepareForOverwrite(List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable> tables)
    {
        // An empty list skips the transaction and the foreign key check entirely.
        if (tables.Count == 0)
        {
            return;
        }

        using SqliteTransaction overwriteTransaction = connection!.BeginTransaction();
        try
        {
            // Deferring foreign key checks to commit lets rows be deleted in any intermediate
            // state; violations that remain at commit make it fail and reach the catch block.
            ExecuteNonQuery("PRAGMA defer_foreign_keys = ON;", overwriteTransaction);

            // Tables are deleted in the order SortTablesForDelete returns, all within the one
            // local transaction.
            foreach (global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable table in SortTablesForDelete(tables))
            {
                ExecuteNonQuery($"DELETE FROM {QuoteName(table.Name)}", overwriteTransaction);
            }

            overwriteTransaction.Commit();
        }
        catch
        {
            try
            {
                overwriteTransaction.Rollback();
            }
            catch (InvalidOperationException)
            {
                // The overwrite transaction may already be terminated after a fatal SQLite error.
            }

            // The original failure is rethrown after the rollback attempt, so a rollback error
            // never hides it.
            throw;
        }

        // Runs a check over the whole database, not only the cleared tables.
        ValidateForeignKeys();
    }

    public override IEnumerable<Dictionary<string, global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue>> ReadRows(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable table)
    {
        // ReadRows is an iterator: this SQL is built and executed only when enumeration starts,
        // and the reader stays open until enumeration finishes or is disposed.
        string columnNames = string.Join(", ", table.TransferableColumns.Select(column => QuoteName(column.Name)));
        string sql = $"SELECT {columnNames} FROM {QuoteName(table.Name)}";
        List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn> primaryKeyColumns = table.PrimaryKeyColumns.ToList();
        if (primaryKeyColumns.Count > 0)
        {
            // For example, table Orders with columns Id and Name and primary key Id gives SELECT
            // "Id", "Name" FROM "Orders" ORDER BY "Id"; without a primary key no ORDER BY is
            // added.
            sql += $" ORDER BY {string.Join(", ", primaryKeyColumns.Select(column => QuoteName(column.Name)))}";
        }

        using SqliteCommand command = new(sql, connection);
        using SqliteDataReader reader = command.ExecuteReader(System.Data.CommandBehavior.SequentialAccess);
        // The SELECT list is built from this same column list, so ordinals line up;
        // SequentialAccess requires ReadCurrentRow to read columns in ascending order.
        List<global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn> readableColumns = table.TransferableColumns.ToList();

        while (reader.Read())
        {
            yield return ReadCurrentRow(reader, readableColumns);
        }
    }

    public override void ResetChangeTracking()
    {
        // SQLite source databases do not currently have a tracking table.
    }

    public override void RollbackTableImport()
    {
        // Null-conditional calls let this run safely when no table import was begun.
        transaction?.Rollback();
        transaction?.Dispose();
        transaction = null;
    }

    public override void StampDatabaseVersion(int version)
    {
        using SqliteCommand command = new($"UPDATE {QuoteName("DatabaseInfo")} SET {QuoteName("DatabaseVersion")} = $databaseVersion;", connection);
        // The version is passed as a parameter; the UPDATE has no WHERE, so every DatabaseInfo row
        // gets it.
        _ = command.Parameters.AddWithValue("$databaseVersion", version);
        _ = command.ExecuteNonQuery();
    }

    private static long ConvertToSqliteIntegerDecimalValue(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue value,
                                                           global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn targetColumn)
    {
        // NumberStyles.Integer admits only an optional sign and surrounding whitespace, so "42"
        // gives 42 while "42.5", "1e3" or a value beyond the long range throw the fixed-point
        // error.
        if (!long.TryParse(value.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long longValue) ||
            value.Value.IndexOf('.') >= 0)
        {
            throw CreateFixedPointStorageException(targetColumn, value);
        }

        return longValue;
    }

    private static object ConvertToSqliteNumericValue(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue value,
                                                      global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn targetColumn)
    {
        return value.Kind switch
        {
            "boolean" => string.Equals(value.Value, "true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L,
            "integer" => long.Parse(value.Value, CultureInfo.InvariantCulture),
            "decimal" => ConvertToSqliteIntegerDecimalValue(value, targetColumn),
            "single" or
            "double" => double.Parse(value.Value, CultureInfo.InvariantCulture),
            _ => value.Value,
        };
    }

    private static object ConvertToSqliteRealValue(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue value,
                                                   global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn targetColumn)
    {
        // Decimals are always rejected, because a double cannot hold every fixed-point value
        // exactly.
        if (value.Kind == "decimal")
        {
            throw CreateFixedPointStorageException(targetColumn, value);
        }

        // Doubles represent every integer exactly only within ±2^53, so 9007199254740992 is
        // accepted and 9007199254740993 throws.
        if (value.Kind == "integer" &&
            (long.Parse(value.Value, CultureInfo.InvariantCulture) > (1L << 53) ||
            long.Parse(value.Value, CultureInfo.InvariantCulture) < -(1L << 53)))
        {
            throw new InvalidOperationException($"SQLite REAL column '{targetColumn.Name}' cannot losslessly store integer '{value.Value}'.");
        }

        return double.Parse(value.Value, CultureInfo.InvariantCulture);
    }

    private static object ConvertToSqliteValue(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue value, global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn targetColumn)
    {
        // A null kind becomes NULL before the column type is considered, whatever that type is.
        if (value.Kind == "null")
        {
            return DBNull.Value;
        }

        return targetColumn.DataType switch
        {
            "sqlite-text" => value.Value,
            "sqlite-integer" => value.Kind == "boolean"
                ? string.Equals(value.Value, "true", StringComparison.OrdinalIgnoreCase) ? 1L : 0L
                : long.Parse(value.Value, CultureInfo.InvariantCulture),
            "sqlite-numeric" => ConvertToSqliteNumericValue(value, targetColumn),
            "sqlite-real" => ConvertToSqliteRealValue(value, targetColumn),
            "sqlite-blob" => Convert.FromBase64String(value.Value),
            _ => value.ToProviderValue(targetColumn),
        };
    }

    private static InvalidOperationException CreateFixedPointStorageException(global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn targetColumn,
                                                                             global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationValue value)
    {
        // [7..] removes the seven-character "sqlite-" prefix, e.g. "sqlite-numeric" becomes
        // "NUMERIC" and "sqlite-real" becomes "REAL".
        return new InvalidOperationException($"SQLite {targetColumn.DataType[7..].ToUpperInvariant()} column '{targetColumn.Name}' cannot losslessly store fixed-point decimal '{value.Value}'. Use a TEXT column for exact decimal migration.");
    }

    private static SqliteConnection CreateReadWriteConnection(SqliteConnectionStringBuilder source)
    {
        // ReadWrite mode opens an existing file without creating one; turning pooling off means
        // Dispose really closes the file, which is what ends the exclusive lock.
        SqliteConnectionStringBuilder builder = new(source.ConnectionString)
        {
            Mode = SqliteOpenMode.ReadWrite,
            Pooling = false,
            ForeignKeys = true,
        };

        return new SqliteConnection(builder.ConnectionString);
    }

    /// <summary>
    /// The checks follow SQLite's affinity rules in order, and the order matters: "FLOATING POINT"
    /// contains "INT" and maps to integer, "VARCHAR(20)" maps to text, "DECIMAL(10,2)" falls
    /// through to numeric, and an empty type maps to blob.
    /// </summary>
    private static string GetMigrationDataType(string? declaredType)
    {
        string value = declaredType?.Trim().ToUpperInvariant() ?? string.Empty;

        if (value.Contains("INT", StringComparison.Ordinal))
        {
            return "sqlite-integer";
        }

        if (value.Contains("CHAR", StringComparison.Ordinal) ||
            value.Contains("CLOB", StringComparison.Ordinal) ||
            value.Contains("TEXT", StringComparison.Ordinal))
        {
            return "sqlite-text";
        }

        if (value.Contains("BLOB", StringComparison.Ordinal) ||
            value.Length == 0)
        {
            return "sqlite-blob";
        }

        if (value.Contains("REAL", StringComparison.Ordinal) ||
            value.Contains("FLOA", StringComparison.Ordinal) ||
            value.Contains("DOUB", StringComparison.Ordinal))
        {
            return "sqlite-real";
        }

        return "sqlite-numeric";
    }

    private static string QuoteName(string value)
    {
        // Embedded double quotes are doubled, so a"b becomes "a""b".
        return $"\"{value.Replace("\"", "\"\"")}\"";
    }

    private static string QuoteString(string value)
    {
        return $"'{value.Replace("'", "''")}'";
    }

    private static void ValidateFileDatabase(SqliteConnectionStringBuilder builder)
    {
        if (!SqliteClient.TryGetDatabaseFile(builder.ConnectionString, out string databaseFile))
        {
            throw new InvalidOperationException("Logical database migration requires a file-based SQLite connection string.");
        }

        // The builder is changed in place, so the resolved file path replaces whatever the caller
        // supplied as the data source.
        builder.DataSource = databaseFile;
    }

    /// <summary>
    /// Enlists in the current import transaction when one is set; PrepareForOverwrite uses the
    /// overload below to pass its own local transaction instead.
    /// </summary>
    private void ExecuteNonQuery(string sql)
    {
        using SqliteCommand command = new(sql, connection, transaction);
        _ = command.ExecuteNonQuery();
    }

    private void ExecuteNonQuery(string sql, SqliteTransaction? commandTransaction)
    {
        using SqliteCommand command = new(sql, connection, commandTransaction);
        _ = command.ExecuteNonQuery();
    }

    private T? ExecuteScalar<T>(string sql)
    {
        using SqliteCommand command = new(sql, connection, transaction);
        object? value = command.ExecuteScalar();
        if (value == null || value == DBNull.Value)
        {
            // A query with no rows yields null, so both that case and a NULL value return default
            // for T.
            return default;
        }

        // SQLite integers come back as long, and ChangeType narrows them, e.g. 5L to int 5; a
        // value outside T's range throws.
        return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture)!;
    }

    private global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable GetTable(string tableName)
    {
        global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationTable table = new()
        {
            Name = tableName,
        };

        using SqliteCommand command = new($"PRAGMA table_xinfo({QuoteString(tableName)});", connection);
        using SqliteDataReader columnReader = command.ExecuteReader();

        while (columnReader.Read())
        {
            // table_xinfo also lists hidden columns, such as generated ones; a nonzero hidden flag
            // skips them, so only ordinary columns are migrated.
            if (columnReader.GetInt32(columnReader.GetOrdinal("hidden")) != 0)
            {
                continue;
            }

            string columnName = columnReader.GetString(columnReader.GetOrdinal("name"));
            string declaredType = columnReader.IsDBNull(columnReader.GetOrdinal("type")) ? string.Empty : columnReader.GetString(columnReader.GetOrdinal("type"));
            int primaryKeyOrdinal = columnReader.GetInt32(columnReader.GetOrdinal("pk"));
            bool notNull = columnReader.GetInt32(columnReader.GetOrdinal("notnull")) != 0;

            table.Columns.Add(new global::Daldevel.DatabaseUpgrade.LogicalArchive.DatabaseMigrationColumn
            {
                Name = columnName,
                DataType = GetMigrationDataType(declaredType),
                Ordinal = columnReader.GetInt32(columnReader.GetOrdinal("cid")) + 1,
                IsNullable = !notNull && primaryKeyOrdinal == 0,
                HasDefault = !columnReader.IsDBNull(columnReader.GetOrdinal("dflt_value")),
                PrimaryKeyOrdinal = primaryKeyOrdinal,
            });
        }

        using SqliteCommand foreignKeyCommand = new($"PRAGMA foreign_key_list({QuoteString(tableName)});", connection);
        using SqliteDataReader foreignKeyReader = foreignKeyCommand.ExecuteReader();
        while (foreignKeyReader.Read())
        {
            string dependencyTableName = foreignKeyReader.GetString(foreignKeyReader.GetOrdinal("table"));
            // Self-references are ignored, so a table never depends on itself; names are
            // lowercased so dependency matching does not depend on letter case.
            if (!string.Equals(tableName, dependencyTableName, StringComparison.OrdinalIgnoreCase))
            {
                _ = table.DependsOn.Add(dependencyTableName.ToLowerInvariant());
            }
        }

        return table;
    }

    private void ValidateForeignKeys()
    {
        using SqliteCommand command = new("PRAGMA foreign_key_check;", connection);
        using SqliteDataReader reader = command.ExecuteReader();
        // Only the first violation is reported; the row gives the child table, its rowid and the
        // referenced parent table.
        if (reader.Read())
        {
            string table = reader.GetString(0);
            long rowId = reader.GetInt64(1);
            string referencedParent = reader.GetString(2);
            throw new InvalidOperationException($"SQLite foreign key validation failed for table '{table}', row {rowId}, referencing '{referencedParent}'.");
        }
    }
}
