/*
 * Provides the shared base for provider-specific migration adapters. Subclasses supply connection
 * handling, version reads and stamps, row reading and per-table import, while the base keeps the
 * constructor inputs and adds provider-neutral helpers. The static helpers decide which columns a
 * table import carries and order tables so dependencies come before dependents for inserts and
 * after them for deletes. ReadCurrentRow turns the current data record into a row keyed
 * case-insensitively by logical column name, for subclasses that read rows.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.Database.Migration
{
    internal abstract class BaseDatabaseMigrationAdapter : IDatabaseMigrationAdapter, IDisposable
    {
        protected string ConnectionString { get; }
        protected string DatabaseScriptsPath { get; }
        protected ILogger Logger { get; }

        protected BaseDatabaseMigrationAdapter(string connectionString, ILogger logger, string databaseScriptsPath)
        {
            ConnectionString = connectionString;
            Logger = logger;
            DatabaseScriptsPath = databaseScriptsPath;
        }

        public abstract string DatabaseName { get; }

        public abstract DatabaseMigrationProvider Provider { get; }

        public bool HasUserData(List<DatabaseMigrationTable> tables)
        {
            foreach (var table in tables)
            {
                // GetRowCount runs first for each table, but the logical table databaseinfo never
                // counts, so a target holding rows only there is treated as empty; an empty list
                // returns false.
                if (GetRowCount(table) > 0 && !string.Equals(table.LogicalName, "databaseinfo", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        public abstract void AcquireExclusiveTargetOwnership();

        public abstract void BeginTableImport(DatabaseMigrationTable table);

        public abstract void CommitTableImport(DatabaseMigrationTable table);

        public abstract void Dispose();

        public abstract void FinalizeImport(List<DatabaseMigrationTable> tables);

        public abstract int GetDatabaseVersion();

        public abstract int GetLatestDatabaseVersion();

        public abstract long GetRowCount(DatabaseMigrationTable table);

        public abstract List<DatabaseMigrationTable> GetTables();

        // Imports only columns that exist on both the source inventory and the target table
        // contract. Target-only optional columns remain at their ordinary database defaults.
        public abstract void ImportTable(
            DatabaseMigrationTable sourceTable,
            DatabaseMigrationTable targetTable,
            IEnumerable<Dictionary<string, DatabaseMigrationValue>> rows);

        public abstract void Open();

        public abstract IEnumerable<Dictionary<string, DatabaseMigrationValue>> ReadRows(DatabaseMigrationTable table);

        public abstract void ResetChangeTracking();

        public abstract void RollbackTableImport();

        public abstract void StampDatabaseVersion(int version);

        /// <summary>
        /// Walks the target's transferable columns in order and returns target column objects.
        /// Row-version columns on either side are skipped. Target columns absent from the source
        /// are skipped when nullable or defaulted, otherwise the import fails. Example: target Id,
        /// Name (required), Note (nullable) against source Id only skips Note, then throws for
        /// Name.
        /// </summary>
        internal static List<DatabaseMigrationColumn> GetImportColumns(
            DatabaseMigrationTable sourceTable,
            DatabaseMigrationTable targetTable)
        {
            var columns = new List<DatabaseMigrationColumn>();

            foreach (var targetColumn in targetTable.TransferableColumns)
            {
                var sourceColumn = sourceTable.FindColumn(targetColumn.LogicalName);

                if (targetColumn.IsRowVersion || sourceColumn?.IsRowVersion == true)
                {
                    continue;
                }

                if (sourceColumn == null)
                {
                    if (targetColumn.IsNullable || targetColumn.HasDefault)
                    {
                        continue;
                    }

                    throw new InvalidOperationException(
                        $"Required target column '{targetTable.Name}.{targetColumn.Name}' is missing from the migration package and has no default value.");
                }

                columns.Add(targetColumn);
            }

            return columns;
        }

        internal static List<DatabaseMigrationTable> SortTablesForDelete(List<DatabaseMigrationTable> tables)
        {
            // Reversing the insert order deletes dependent tables before the tables they depend
            // on, e.g. insert C, B, A becomes delete A, B, C.
            return SortTablesForInsert(tables).AsEnumerable().Reverse().ToList();
        }

        /// <summary>
        /// Depth-first topological sort that appends a table only after all its listed
        /// dependencies. ToDictionary throws on duplicate logical names, and dependencies naming
        /// tables outside the list are ignored. Roots are visited in Name order and dependencies in
        /// name order, so equal input always yields the same order. Example: A depends on B and B
        /// on C gives C, B, A.
        /// </summary>
        internal static List<DatabaseMigrationTable> SortTablesForInsert(List<DatabaseMigrationTable> tables)
        {
            var tableByName = tables.ToDictionary(
                table => table.LogicalName,
                StringComparer.OrdinalIgnoreCase);
            var visiting = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var visited = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var sortedTables = new List<DatabaseMigrationTable>();

            void Visit(DatabaseMigrationTable table)
            {
                if (visited.Contains(table.LogicalName))
                {
                    return;
                }

                // visiting holds the tables on the current recursion path, so meeting one again
                // means a cycle; A depending on B and B on A throws at A.
                if (!visiting.Add(table.LogicalName))
                {
                    throw new InvalidOperationException($"Circular table dependency detected at '{table.Name}'.");
                }

                foreach (var dependencyName in table.DependsOn.OrderBy(dependency => dependency, StringComparer.OrdinalIgnoreCase))
                {
                    if (tableByName.TryGetValue(dependencyName, out var dependency))
                    {
                        Visit(dependency);
                    }
                }

                visiting.Remove(table.LogicalName);
                visited.Add(table.LogicalName);
                sortedTables.Add(table);
            }

            foreach (var table in tables.OrderBy(table => table.Name, StringComparer.OrdinalIgnoreCase))
            {
                Visit(table);
            }

            return sortedTables;
        }

        protected static Dictionary<string, DatabaseMigrationValue> ReadCurrentRow(
            IDataRecord record,
            IEnumerable<DatabaseMigrationColumn> columns)
        {
            var row = new Dictionary<string, DatabaseMigrationValue>(StringComparer.OrdinalIgnoreCase);

            foreach (var column in columns)
            {
                // The record is looked up by physical Name while the row is keyed by LogicalName;
                // a column absent from the record makes GetOrdinal fail.
                var value = record.GetValue(record.GetOrdinal(column.Name));
                row[column.LogicalName] = DatabaseMigrationValue.FromObject(value);
            }

            return row;
        }
    }
}
