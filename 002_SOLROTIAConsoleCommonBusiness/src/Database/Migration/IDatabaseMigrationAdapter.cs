/*
 * Defines one side of a table-by-table database copy, which is disposed of when the copy is done.
 * It exposes the table list, version numbers and row counts, and it reads rows as dictionaries
 * keyed by string. On the target side it can take exclusive ownership, begin, import, commit or
 * roll back each table, finalise the whole table list and stamp a version.
 */
namespace SOLROTIA.Console.Common.Business.Database.Migration;

using System;
using System.Collections.Generic;
using Daldevel.DatabaseUpgrade.LogicalArchive;

internal interface IDatabaseMigrationAdapter : IDisposable
{
    string DatabaseName { get; }

    DatabaseMigrationProvider Provider { get; }

    void AcquireExclusiveTargetOwnership();

    void BeginTableImport(DatabaseMigrationTable table);

    void CommitTableImport(DatabaseMigrationTable table);

    void FinalizeImport(List<DatabaseMigrationTable> tables);

    int GetDatabaseVersion();

    int GetLatestDatabaseVersion();

    long GetRowCount(DatabaseMigrationTable table);

    List<DatabaseMigrationTable> GetTables();

    bool HasUserData(List<DatabaseMigrationTable> tables);

    /// <summary>
    /// The rows are streamed as an IEnumerable, and both the source and the target table
    /// descriptions are passed in.
    /// </summary>
    void ImportTable(DatabaseMigrationTable sourceTable, DatabaseMigrationTable targetTable, IEnumerable<Dictionary<string, DatabaseMigrationValue>> rows);

    void Open();

    IEnumerable<Dictionary<string, DatabaseMigrationValue>> ReadRows(DatabaseMigrationTable table);

    void ResetChangeTracking();

    void RollbackTableImport();

    void StampDatabaseVersion(int version);
}
