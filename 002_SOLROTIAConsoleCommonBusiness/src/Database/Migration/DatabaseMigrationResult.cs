/*
 * Carries a migration's outcome: provider and schema version on each side plus the tables
 * involved; Tables starts as an empty list, not null.
 */
using Daldevel.DatabaseUpgrade.LogicalArchive;
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Database.Migration
{
    public class DatabaseMigrationResult
    {
        public int SourceDatabaseVersion { get; set; }

        public DatabaseMigrationProvider SourceProvider { get; set; }

        public List<DatabaseMigrationTable> Tables { get; set; } = new System.Collections.Generic.List<DatabaseMigrationTable>();

        public int TargetDatabaseVersion { get; set; }

        public DatabaseMigrationProvider TargetProvider { get; set; }
    }
}
