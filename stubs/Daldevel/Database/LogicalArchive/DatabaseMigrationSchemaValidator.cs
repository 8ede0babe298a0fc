// Stand-in for the maker's library (Daldevel): the check that a SQL Server or PostgreSQL target can hold what a logical archive carries.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Daldevel.DatabaseUpgrade.LogicalArchive
{
    public static class DatabaseMigrationSchemaValidator
    {
        /// <summary>
        /// Every source table and transferable column must exist in the target with a type of the
        /// same family (text, integer, guid …); every target column the archive lacks must be
        /// nullable, defaulted, an identity or a row version. Throws InvalidOperationException.
        /// </summary>
        public static void Validate(DatabaseMigrationManifest manifest, List<DatabaseMigrationTable> targetTables)
        {
            var targets = targetTables.ToDictionary(table => table.LogicalName, StringComparer.OrdinalIgnoreCase);
            foreach (DatabaseMigrationTable source in manifest.Tables)
            {
                if (!targets.TryGetValue(source.LogicalName, out DatabaseMigrationTable target))
                {
                    throw new InvalidOperationException($"Target database is missing table '{source.Name}'.");
                }

                foreach (DatabaseMigrationColumn column in source.TransferableColumns)
                {
                    DatabaseMigrationColumn targetColumn = target.FindColumn(column.LogicalName)
                        ?? throw new InvalidOperationException($"Target database is missing column '{source.Name}.{column.Name}'.");
                    if (!column.IsRowVersion && !targetColumn.IsRowVersion && GetFamily(column.DataType) != GetFamily(targetColumn.DataType))
                    {
                        throw new InvalidOperationException($"Column '{source.Name}.{column.Name}' has incompatible types: source '{column.DataType}', target '{targetColumn.DataType}'.");
                    }
                }

                foreach (DatabaseMigrationColumn targetColumn in target.TransferableColumns)
                {
                    if (source.FindColumn(targetColumn.LogicalName) == null
                        && !(targetColumn.IsNullable || targetColumn.HasDefault || targetColumn.IsIdentity || targetColumn.IsRowVersion))
                    {
                        throw new InvalidOperationException($"Migration package is missing required target column '{target.Name}.{targetColumn.Name}' (NOT NULL with no default).");
                    }
                }
            }
        }

        private static string GetFamily(string dataType)
        {
            string type = dataType?.ToLowerInvariant() ?? string.Empty;
            switch (type)
            {
                case "uniqueidentifier":
                case "uuid":
                    return "guid";
                case "nvarchar":
                case "varchar":
                case "nchar":
                case "char":
                case "ntext":
                case "text":
                case "xml":
                case "character varying":
                case "character":
                case "json":
                case "jsonb":
                    return "text";
                case "bit":
                case "bool":
                case "boolean":
                    return "boolean";
                case "tinyint":
                case "smallint":
                case "int":
                case "integer":
                case "bigint":
                    return "integer";
                case "decimal":
                case "numeric":
                case "money":
                case "smallmoney":
                    return "decimal";
                case "float":
                case "real":
                case "double precision":
                    return "double";
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                case "datetimeoffset":
                case "timestamp without time zone":
                case "timestamp with time zone":
                    return "datetime";
                case "time":
                case "time without time zone":
                case "time with time zone":
                    return "time";
                // SQL Server's timestamp is its row version, a binary value.
                case "binary":
                case "varbinary":
                case "image":
                case "timestamp":
                case "rowversion":
                case "bytea":
                    return "binary";
                default:
                    return type;
            }
        }
    }
}
