// Stand-in for the maker's library (Daldevel): a column of a table in a logical database archive.
using Newtonsoft.Json;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    /// <summary>
    /// DataType is the provider's own type name (nvarchar, character varying, sqlite-text …).
    /// LogicalName is the lower-case name, so that engines that fold identifiers differently
    /// (PostgreSQL) still match. PrimaryKeyOrdinal is 0 outside the primary key.
    /// </summary>
    public class DatabaseMigrationColumn
    {
        public string DataType { get; set; }

        public bool HasDefault { get; set; }

        public bool IsComputed { get; set; }

        public bool IsGenerated { get; set; }

        public bool IsIdentity { get; set; }

        public bool IsNullable { get; set; }

        public bool IsRowVersion { get; set; }

        [JsonIgnore]
        public string LogicalName => Name?.ToLowerInvariant();

        public string Name { get; set; }

        public int Ordinal { get; set; }

        public int PrimaryKeyOrdinal { get; set; }
    }
}
