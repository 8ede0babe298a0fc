// Stand-in for the maker's library (Daldevel): the manifest of a logical database archive (source engine and version, tables).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    public class DatabaseMigrationManifest
    {
        public int LogicalSchemaVersion { get; set; }

        public int SourceDatabaseVersion { get; set; }

        public DatabaseMigrationProvider SourceProvider { get; set; }

        public List<DatabaseMigrationTable> Tables { get; set; } = new List<DatabaseMigrationTable>();

        public DatabaseMigrationTable FindTable(string logicalName)
        {
            return Tables.FirstOrDefault(table => string.Equals(table.LogicalName, logicalName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
