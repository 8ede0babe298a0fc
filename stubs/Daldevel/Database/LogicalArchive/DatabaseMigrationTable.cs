// Stand-in for the maker's library (Daldevel): a table of a logical database archive, with its columns, dependencies, row count and row hash.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// DependsOn holds the logical names of the tables this one references by foreign key.
    /// Computed and generated columns are not transferable: the target computes them.
    /// </summary>
    public class DatabaseMigrationTable
    {
        public List<DatabaseMigrationColumn> Columns { get; } = new List<DatabaseMigrationColumn>();

        public HashSet<string> DependsOn { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public string Hash { get; set; }

        [JsonIgnore]
        public string LogicalName => Name?.ToLowerInvariant();

        public string Name { get; set; }

        [JsonIgnore]
        public IEnumerable<DatabaseMigrationColumn> PrimaryKeyColumns =>
            Columns.Where(column => column.PrimaryKeyOrdinal > 0).OrderBy(column => column.PrimaryKeyOrdinal);

        public long RowCount { get; set; }

        [JsonIgnore]
        public IEnumerable<DatabaseMigrationColumn> TransferableColumns =>
            Columns.Where(column => !column.IsComputed && !column.IsGenerated).OrderBy(column => column.Ordinal);

        public DatabaseMigrationColumn FindColumn(string logicalName)
        {
            return Columns.FirstOrDefault(column => string.Equals(column.LogicalName, logicalName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
