/*
 * Moves data into and out of a PostgreSQL database for a migration, working only on the dbo
 * schema. GetTables reads table and column metadata plus foreign-key dependencies from
 * information_schema, ReadRows streams a table out in primary-key order, and ImportTable writes
 * rows in with binary COPY. A table import runs Open, then BeginTableImport, ImportTable, and then
 * CommitTableImport, or RollbackTableImport on failure. FinalizeImport runs once after all tables.
 * All of this shares one connection and the open transaction, which the SQL-text helpers attach to
 * their commands.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Npgsql;
using NpgsqlTypes;
namespace SOLROTIA.Console.Common.Business.Database.Migration;


internal class PostgreSqlDatabaseMigrationAdapter : BaseDatabaseMigrationAdapter
{
	/// <summary>
	/// Holds the parsed connection string; a CommandTimeout of 0 means Npgsql waits without a time
	/// limit.
	/// </summary>
	private readonly NpgsqlConnectionStringBuilder connectionStringBuilder;
	
	/// <summary>
	/// Stays null until Open runs; most methods dereference it with ! and so need Open first.
	/// </summary>
	private NpgsqlConnection? connection;
	
	/// <summary>
	/// Is non-null only between BeginTableImport and CommitTableImport or RollbackTableImport.
	/// </summary>
	private NpgsqlTransaction? transaction;
	
	public PostgreSqlDatabaseMigrationAdapter(
		string connectionString,
		ILogger logger,
		string databaseScriptsPath) : base(connectionString, logger, databaseScriptsPath)
	{
		this.connectionStringBuilder = new NpgsqlConnectionStringBuilder(connectionString)
		{
			CommandTimeout = 0
		};
	}

	public override string DatabaseName => this.connectionStringBuilder.Database;

	public override DatabaseMigrationProvider Provider => DatabaseMigrationProvider.PostgreSql;

	/// <summary>
	/// Takes no lock for this provider; the method does nothing.
	/// </summary>
	public override void AcquireExclusiveTargetOwnership()
	{
	}

	public override void BeginTableImport(DatabaseMigrationTable table)
	{
		// The transaction is opened first so the trigger change and the delete roll back together
		// with the imported rows.
		this.transaction = this.connection!.BeginTransaction();

		// Turns off user-defined triggers during the load; PostgreSQL's internal constraint
		// triggers stay active.
		this.ExecuteNonQuery($"ALTER TABLE {GetFullName(table.Name)} DISABLE TRIGGER USER");
		this.ExecuteNonQuery($"DELETE FROM {GetFullName(table.Name)}");
	}

	public override void CommitTableImport(DatabaseMigrationTable table)
	{
		// Runs after the rows are copied, so each identity sequence continues from the imported
		// maximum.
		this.ResetIdentityColumns(table);

		this.ExecuteNonQuery($"ALTER TABLE {GetFullName(table.Name)} ENABLE TRIGGER USER");

		this.transaction!.Commit();
		this.transaction.Dispose();
		// Clearing the field makes a later RollbackTableImport do nothing.
		this.transaction = null;
	}

	public override void Dispose()
	{
		this.transaction?.Dispose();
		this.connection?.Dispose();
	}

	public override void FinalizeImport(List<DatabaseMigrationTable> tables)
	{
		this.ResetRowVersionSequence(tables);
	}

	public override int GetDatabaseVersion()
	{
		// Returns 0 when the table has no row or the value is null, through ExecuteScalar's
		// default.
		return this.ExecuteScalar<int>("SELECT DatabaseVersion FROM dbo.DatabaseInfo");
	}

	public override int GetLatestDatabaseVersion()
	{
		return DatabaseMigrationVersionProvider.GetLatestDatabaseVersion(this.Provider, this.DatabaseScriptsPath, this.Logger);
	}

	public override long GetRowCount(DatabaseMigrationTable table)
	{
		return this.ExecuteScalar<long>($"SELECT COUNT(*) FROM {GetFullName(table.Name)}");
	}

	public override List<DatabaseMigrationTable> GetTables()
	{
		// Case-insensitive keys let the dependency query match table names regardless of case.
		var tables = new Dictionary<string, DatabaseMigrationTable>(StringComparer.OrdinalIgnoreCase);

		const string sql = @"
SELECT
    c.table_name AS TableName,
    c.column_name AS ColumnName,
    c.ordinal_position AS Ordinal,
    c.is_nullable = 'YES' AS IsNullable,
    c.is_identity = 'YES' AS IsIdentity,
    c.is_generated <> 'NEVER' AS IsGenerated,
    c.column_default IS NOT NULL AS HasDefault,
    c.data_type AS DataType,
    COALESCE(pk.ordinal_position, 0) AS PrimaryKeyOrdinal
FROM information_schema.columns c
INNER JOIN information_schema.tables t ON t.table_schema = c.table_schema AND t.table_name = c.table_name
LEFT JOIN (
    SELECT kcu.table_name, kcu.column_name, kcu.ordinal_position
    FROM information_schema.table_constraints tc
    INNER JOIN information_schema.key_column_usage kcu ON kcu.constraint_schema = tc.constraint_schema AND kcu.constraint_name = tc.constraint_name
    WHERE tc.table_schema = 'dbo'
        AND tc.constraint_type = 'PRIMARY KEY'
) pk ON pk.table_name = c.table_name AND pk.column_name = c.column_name
WHERE c.table_schema = 'dbo'
    AND t.table_type = 'BASE TABLE'
ORDER BY c.table_name, c.ordinal_position";
		using var command = new NpgsqlCommand(sql, this.connection);
		using var reader = command.ExecuteReader();

		while (reader.Read())
		{
			// The query is ordered by table and ordinal, so each table's Columns fills in column
			// order.
			var tableName = Convert.ToString(reader["TableName"], CultureInfo.InvariantCulture)!;

			// The first row seen for a table creates its entry.
			if (!tables.TryGetValue(tableName, out var table))
			{
				table = new DatabaseMigrationTable
				{
					Name = tableName
				};
				tables.Add(tableName, table);
			}

			var columnName = Convert.ToString(reader["ColumnName"], CultureInfo.InvariantCulture)!;
			var dataType = Convert.ToString(reader["DataType"], CultureInfo.InvariantCulture)!;

			// PrimaryKeyOrdinal is 0 for columns outside the key. IsRowVersion holds only for a
			// bytea column named version in any case.
			table.Columns.Add(new DatabaseMigrationColumn
			{
				Name = columnName,
				Ordinal = Convert.ToInt32(reader["Ordinal"], CultureInfo.InvariantCulture),
				IsNullable = Convert.ToBoolean(reader["IsNullable"], CultureInfo.InvariantCulture),
				IsIdentity = Convert.ToBoolean(reader["IsIdentity"], CultureInfo.InvariantCulture),
				IsGenerated = Convert.ToBoolean(reader["IsGenerated"], CultureInfo.InvariantCulture),
				HasDefault = Convert.ToBoolean(reader["HasDefault"], CultureInfo.InvariantCulture),
				IsRowVersion = string.Equals(columnName, "version", StringComparison.OrdinalIgnoreCase) && string.Equals(dataType, "bytea", StringComparison.OrdinalIgnoreCase),
				DataType = dataType,
				PrimaryKeyOrdinal = Convert.ToInt32(reader["PrimaryKeyOrdinal"], CultureInfo.InvariantCulture)
			});
		}

		// The connection runs one command at a time, so the column reader is closed before the
		// dependency query.
		reader.Close();
		this.ApplyDependencies(tables);

		// Tables come back sorted by name, ignoring case.
		return tables.Values.OrderBy(table => table.Name, StringComparer.OrdinalIgnoreCase).ToList();
	}

	public override void ImportTable(DatabaseMigrationTable sourceTable, DatabaseMigrationTable targetTable, IEnumerable<Dictionary<string, DatabaseMigrationValue?>> rows)
	{
		var columns = GetImportColumns(sourceTable, targetTable);

		// With nothing to copy, no COPY command is started.
		if (columns.Count == 0)
		{
			return;
		}

		var columnList = string.Join(", ", columns.Select(column => QuoteName(column.Name)));

		// Binary COPY takes values in exactly the order of columnList.
		using var writer = this.connection!.BeginBinaryImport($"COPY {GetFullName(targetTable.Name)} ({columnList}) FROM STDIN (FORMAT BINARY)");

		foreach (var row in rows)
		{
			writer.StartRow();

			foreach (var column in columns)
			{
				// A column missing from the row is written as NULL; any other value is converted
				// for the target column first.
				var value = row.TryGetValue(column.LogicalName, out var currentValue) ? currentValue!.ToProviderValue(column) : DBNull.Value;

				if (value is DBNull)
				{
					writer.WriteNull();
					continue;
				}

				writer.Write(value);
			}
		}

		// Without Complete, disposing the Npgsql importer discards the copied rows.
		writer.Complete();
	}

	public override void Open()
	{
		// Reuses an existing connection, so Open can be called more than once.
		this.connection ??= PostgreSqlClient.CreateConnection(this.connectionStringBuilder.ConnectionString);

		if (this.connection.State != ConnectionState.Open)
		{
			this.connection.Open();
		}
	}

	/// <summary>
	/// This is an iterator: the query runs only when enumeration starts, and the reader stays open
	/// until enumeration ends.
	/// </summary>
	public override IEnumerable<Dictionary<string, DatabaseMigrationValue?>> ReadRows(DatabaseMigrationTable table)
	{
		using var command = new NpgsqlCommand(BuildSelectSql(table), this.connection);
		command.CommandTimeout = 0;
		// SequentialAccess requires columns to be read in order. The list below comes from
		// TransferableColumns, like the SELECT list in BuildSelectSql, so the orders match.
		using var reader = command.ExecuteReader(CommandBehavior.SequentialAccess);
		var columns = table.TransferableColumns.ToList();

		while (reader.Read())
		{
			yield return ReadCurrentRow(reader, columns);
		}
	}

	public override void ResetChangeTracking()
	{
		// to_regclass and to_regprocedure give NULL for missing objects, so the block skips each
		// step whose table or function does not exist. Otherwise it sets every connectionhistory
		// version to an eight-byte zero value and then calls the cache procedure.
		this.ExecuteNonQuery(@"
DO $$
BEGIN
    IF to_regclass('dbo.connectionhistory') IS NOT NULL THEN
        UPDATE dbo.connectionhistory SET version = '\x0000000000000000'::bytea;
    END IF;
    IF to_regprocedure('dbo.pr_updateallconnectioncaches()') IS NOT NULL THEN
        PERFORM dbo.pr_updateallconnectioncaches();
    END IF;
END $$;");
	}

	public override void RollbackTableImport()
	{
		// Does nothing when no table import is open.
		this.transaction?.Rollback();
		this.transaction?.Dispose();
		this.transaction = null;
	}

	public override void StampDatabaseVersion(int version)
	{
		using var command = new NpgsqlCommand("UPDATE dbo.DatabaseInfo SET DatabaseVersion = @DatabaseVersion", this.connection)
		{
			Transaction = this.transaction
		};
		command.Parameters.Add(new NpgsqlParameter("@DatabaseVersion", version));
		command.ExecuteNonQuery();
	}

	/// <summary>
	/// Example: table Users with columns Id and Name, keyed on Id, gives SELECT "Id", "Name" FROM
	/// "dbo"."Users" ORDER BY "Id".
	/// </summary>
	private static string BuildSelectSql(DatabaseMigrationTable table)
	{
		var columnList = string.Join(", ", table.TransferableColumns.Select(column => QuoteName(column.Name)));
		var sql = $"SELECT {columnList} FROM {GetFullName(table.Name)}";

		var primaryKeyColumns = table.PrimaryKeyColumns.ToList();
		// Without a primary key no ORDER BY is added, and row order is not defined.
		if (primaryKeyColumns.Count > 0)
		{
			sql += " ORDER BY " + string.Join(", ", primaryKeyColumns.Select(column => QuoteName(column.Name)));
		}

		return sql;
	}

	private static string GetFullName(string tableName) => $"{QuoteName("dbo")}.{QuoteName(tableName)}";

	/// <summary>
	/// Doubles embedded double quotes, so a"b becomes "a""b". Quoted names keep their case and must
	/// match the stored name exactly.
	/// </summary>
	private static string QuoteName(string name) => "\"" + name.Replace("\"", "\"\"", StringComparison.Ordinal) + "\"";

	/// <summary>
	/// Doubles single quotes for use in SQL string literals, so O'Neil becomes 'O''Neil'.
	/// </summary>
	private static string QuoteString(string value) => "'" + value.Replace("'", "''", StringComparison.Ordinal) + "'";

	private void ApplyDependencies(Dictionary<string, DatabaseMigrationTable> tables)
	{
		const string dependencySql = @"
SELECT
    tc.table_name AS ParentTable,
    ccu.table_name AS ReferencedTable
FROM information_schema.table_constraints tc
INNER JOIN information_schema.constraint_column_usage ccu ON ccu.constraint_schema = tc.constraint_schema AND ccu.constraint_name = tc.constraint_name
WHERE tc.table_schema = 'dbo'
    AND tc.constraint_type = 'FOREIGN KEY'";

		using var command = new NpgsqlCommand(dependencySql, this.connection);
		using var reader = command.ExecuteReader();

		while (reader.Read())
		{
			var parentTable = Convert.ToString(reader["ParentTable"], CultureInfo.InvariantCulture)!;
			var referencedTable = Convert.ToString(reader["ReferencedTable"], CultureInfo.InvariantCulture)!;

			// Self-references are skipped so a table never depends on itself. Referencing tables
			// not collected by GetTables are ignored.
			if (!string.Equals(parentTable, referencedTable, StringComparison.OrdinalIgnoreCase) && tables.TryGetValue(parentTable, out var table))
			{
				table.DependsOn.Add(referencedTable.ToLowerInvariant());
			}
		}
	}

	private void ExecuteNonQuery(string sql)
	{
		using var command = new NpgsqlCommand(sql, this.connection)
		{
			Transaction = this.transaction,
			CommandTimeout = 0
		};
		command.ExecuteNonQuery();
	}

	private T ExecuteScalar<T>(string sql)
	{
		using var command = new NpgsqlCommand(sql, this.connection)
		{
			Transaction = this.transaction
		};
		var value = command.ExecuteScalar();

		// A missing row or a SQL NULL yields default(T), for example 0 for int.
		if (value is null || value == DBNull.Value)
		{
			return default!;
		}

		return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
	}

	private long GetMaxRowVersionValue(List<DatabaseMigrationTable> tables)
	{
		// Starting at 1 keeps the result at least 1 when no table has a usable version value.
		var value = 1L;

		foreach (var table in tables)
		{
			var column = table.FindColumn("version");
			if (column is null || !string.Equals(column.DataType, "bytea", StringComparison.OrdinalIgnoreCase))
			{
				continue;
			}

			// bytea sorts bytewise, so DESC LIMIT 1 returns the largest eight-byte big-endian
			// value, as long as the high bit is clear.
			using var command = new NpgsqlCommand($"SELECT {QuoteName(column.Name)} FROM {GetFullName(table.Name)} WHERE {QuoteName(column.Name)} IS NOT NULL ORDER BY {QuoteName(column.Name)} DESC LIMIT 1", this.connection)
			{
				Transaction = this.transaction
			};

			// Values of any other length are ignored. Example: bytes 00 00 00 00 00 00 01 00
			// decode to 256.
			if (command.ExecuteScalar() is byte[] bytes && bytes.Length == 8)
			{
				value = Math.Max(value, System.Buffers.Binary.BinaryPrimitives.ReadInt64BigEndian(bytes));
			}
		}

		return value;
	}

	private void ResetIdentityColumns(DatabaseMigrationTable table)
	{
		foreach (var column in table.Columns.Where(column => column.IsIdentity))
		{
			// The third setval argument is is_called. On an empty table it is false, so the next
			// value is 1. With a maximum of 42 it is true, so the next value is 43.
			var sql = $@"
SELECT setval(
    pg_get_serial_sequence({QuoteString("dbo." + table.Name)}, {QuoteString(column.Name)}),
    COALESCE(MAX({QuoteName(column.Name)}), 1),
    MAX({QuoteName(column.Name)}) IS NOT NULL)
FROM {GetFullName(table.Name)}";

			this.ExecuteNonQuery(sql);
		}
	}

	private void ResetRowVersionSequence(List<DatabaseMigrationTable> tables)
	{
		var rowVersionValue = this.GetMaxRowVersionValue(tables);
		// is_called is true, so a maximum of 500 makes the next sequence value 501.
		this.ExecuteNonQuery($"SELECT setval('dbo.rowversion_seq', {rowVersionValue.ToString(CultureInfo.InvariantCulture)}, true)");
	}
}
