/*
 * Copies application database contents between database providers through a package file. Export
 * requires the source at its latest schema version, drops tables without a primary key, and writes
 * each remaining table's projected rows, then a manifest holding every table's row count and hash.
 * Import brings the package to the current logical schema and re-verifies those checksums. It then
 * checks the target's version and schema and inserts table by table, normalizing each row to the
 * target's types and precision and reading each table back to compare an order-independent hash.
 * Migrate checks both databases, exports to a temporary package and imports it; the two warning
 * sets live on the instance, so a warning logged in one phase is not repeated in a later phase of
 * the same service.
 */
using System.Data.SqlTypes;
using System.Security.Cryptography;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using SOLROTIA.Console.Common.Business.Helper.Log;
using NDatabaseUpdater = Daldevel.DatabaseUpgrade;

namespace SOLROTIA.Console.Common.Business.Database.Migration;

/// <summary>
/// Warning deduplication is per instance: a new instance logs every skip and normalization warning
/// again.
/// </summary>
public class DatabaseMigrationService
{
    /// <summary>
    /// Provider enum value that IsSqliteProvider compares against; it is cast rather than named, so
    /// it must equal the value the provider enum gives SQLite.
    /// </summary>
    private const int BrarovanSqliteProviderValue = 2;

    /// <summary>
    /// May be null: every log call goes through the null-conditional operator, so a null logger
    /// only silences output.
    /// </summary>
    private readonly ILogger logger;

    // Tracks which table/column pairs have already reported a provider normalization so the
    // warning is emitted once per column rather than once per row.
    private readonly HashSet<string> warnedNormalizationColumns = new(StringComparer.OrdinalIgnoreCase);

    // Tracks objects already warned as skipped so a source object absent from the target is
    // reported once rather than once per phase.
    private readonly HashSet<string> warnedSkippedObjects = new(StringComparer.OrdinalIgnoreCase);

    public DatabaseMigrationService(ILogger logger)
    {
        this.logger = logger;
    }

    /// <summary>
    /// Writes the package and returns the manifest's tables with their recorded row counts and
    /// hashes. A source below its latest version fails before the package path is touched, since
    /// the manifest records that single source version.
    /// </summary>
    public DatabaseMigrationResult Export(string sourceConnectionString, string packagePath, bool overwritePackage, string? databaseScriptsPath = null)
    {
        // The adapter is built from the connection string and disposed when Export returns,
        // including when it throws.
        using var source = DatabaseMigrationAdapterFactory.Create(sourceConnectionString, logger, databaseScriptsPath);
        source.Open();

        int sourceDatabaseVersion = source.GetDatabaseVersion();
        int latestSourceDatabaseVersion = source.GetLatestDatabaseVersion();
        if (sourceDatabaseVersion != latestSourceDatabaseVersion)
        {
            throw new InvalidOperationException($"Source database must be upgraded before export. Current version: {sourceDatabaseVersion}; latest {source.Provider} version: {latestSourceDatabaseVersion}.");
        }

        // Tables without a primary key are removed from this list here, so they appear neither in
        // the package nor in its manifest.
        var sourceTables = source.GetTables();
        SkipTablesWithoutPrimaryKey(sourceTables);

        // The package follows the BRAROVAN logical schema, which is deliberately independent of
        // what each provider calls its internal migration marker (databaseinfo vs DatabaseInfo).
        var packageUpdater = new BrarovanLogicalArchiveUpdater();
        // Tables is the same list object as sourceTables; counts and hashes are set during the
        // loop and the manifest is written only after it.
        var manifest = new DatabaseMigrationManifest
        {
            SourceProvider = source.Provider,
            SourceDatabaseVersion = sourceDatabaseVersion,
            LogicalSchemaVersion = packageUpdater.CurrentLogicalSchemaVersion,
            Tables = sourceTables
        };

        // Logged on every export, before any data is written.
        logger?.LogWarning("The migration package contains database contents, including sensitive data. Store it securely and delete it after import.");

        using var package = DatabaseMigrationPackage.Create(packagePath, overwritePackage);
        // Tables are written in the order SortTablesForInsert returns, and each gets its own rows
        // stream and its own hash.
        foreach (var table in BaseDatabaseMigrationAdapter.SortTablesForInsert(sourceTables))
        {
            logger?.LogInfo($"Exporting table {table.Name}...");
            long count = 0;
            // A fresh ordered hash per table, fed the exact serialized text written to the file,
            // so ValidatePackageChecksums can recompute it by reading the rows back in the same
            // order.
            using var hash = new DatabaseMigrationHash();
            // The inner using disposes the rows writer when the table's rows end, before the count
            // and hash are stored and before the next table's writer is created.
            using (var rowsWriter = package.CreateRowsWriter(table))
            {
                foreach (var row in source.ReadRows(table))
                {
                    // Only the table's transferable columns are kept, and ValidatePackageChecksums
                    // applies the same projection, so both hashes cover the same columns.
                    var projected = DatabaseMigrationHash.ProjectRow(row, table.TransferableColumns);
                    // The row is serialized once and that one string feeds both the hash and the
                    // file, so the hash covers exactly the text written.
                    string serializedRow = package.SerializeRow(projected);
                    hash.AddSerializedRow(serializedRow);
                    rowsWriter.WriteLine(serializedRow);
                    count++;
                }
            }

            // RowCount and Hash are set only after the table's rows are fully read; a read failure
            // throws out of Export before any manifest is written.
            table.RowCount = count;
            table.Hash = hash.GetHash();
        }

        package.WriteManifest(manifest);
        // The result reports the manifest's tables with their counts and hashes; TargetProvider
        // and TargetDatabaseVersion are not set by an export.
        return new DatabaseMigrationResult
        {
            SourceProvider = source.Provider,
            SourceDatabaseVersion = sourceDatabaseVersion,
            Tables = manifest.Tables
        };
    }

    /// <summary>
    /// Package checksums, versions, schema, SQLite fixed-point values and the existing-data check
    /// all run before PrepareSqliteTargetForOverwrite or any table import. The target must already
    /// exist at its latest schema version.
    /// </summary>
    public DatabaseMigrationResult Import(string packagePath, string targetConnectionString, bool overwriteTarget, string? databaseScriptsPath = null)
    {
        // The package follows the current BRAROVAN logical schema, which can lag the server's own
        // schema when a package from an older release is imported after a server upgrade.
        // Bring it forward first; a package already at the current schema is used as-is.
        using var upgraded = new BrarovanLogicalArchiveUpdater().UpgradeToCurrent(packagePath);
        // All later reads use the upgraded path, which may differ from packagePath; the package is
        // disposed before the upgraded object when Import returns.
        using var package = DatabaseMigrationPackage.OpenRead(upgraded.PackagePath);
        var packageManifest = package.ReadManifest();
        logger?.LogInfo("Validating migration package integrity...");
        // Reads every row of every package table before the target is opened, so a damaged or
        // altered package fails here with the target unchanged.
        ValidatePackageChecksums(package, packageManifest);

        using var target = DatabaseMigrationAdapterFactory.Create(targetConnectionString, logger, databaseScriptsPath);
        target.Open();
        // Called before any version or schema check, so it precedes every read and write of the
        // target below.
        target.AcquireExclusiveTargetOwnership();

        int targetDatabaseVersion = target.GetDatabaseVersion();
        int targetLatestDatabaseVersion = target.GetLatestDatabaseVersion();
        if (targetDatabaseVersion != targetLatestDatabaseVersion)
        {
            throw new InvalidOperationException($"Target database must be created and upgraded before import. Current version: {targetDatabaseVersion}; latest {target.Provider} version: {targetLatestDatabaseVersion}.");
        }

        // When source and target are the same provider, their schema versions must match.
        if (packageManifest.SourceProvider == target.Provider && packageManifest.SourceDatabaseVersion != targetDatabaseVersion)
        {
            // Only packages from the same provider are held to an exact version; across providers,
            // compatibility is decided by ValidateMigrationSchema.
            throw new InvalidOperationException($"Migration package schema version ({packageManifest.SourceDatabaseVersion}) does not match the target {target.Provider} database version ({targetDatabaseVersion}). Re-export from a source at the same version, or upgrade the package's source database before exporting.");
        }

        // Same filtering as Export: target tables without a primary key drop out, so a package
        // table whose only counterpart lacks a key is then skipped as missing from the target.
        var targetTables = target.GetTables();
        SkipTablesWithoutPrimaryKey(targetTables);
        logger?.LogInfo("Validating target schema...");
        // Removes package tables and columns the target lacks from the in-memory manifest, so the
        // schema check, the SQLite scan and the import loop see only what will be transferred.
        SkipSourceObjectsMissingFromTarget(packageManifest, targetTables);
        ValidateMigrationSchema(packageManifest, targetTables, target.Provider);
        // An extra full pass over the package for SQLite targets, run here so an unstorable
        // decimal fails before any table is cleared.
        ValidateSqliteFixedPointValues(package, packageManifest, targetTables, target.Provider);

        // Without overwriteTarget, any user data stops the import before anything is changed; with
        // it, existing data is accepted and handled by the steps below.
        if (target.HasUserData(targetTables) && !overwriteTarget)
        {
            throw new InvalidOperationException("Target database already contains data. Use the overwrite option to clear and import into this target.");
        }

        // SQLite fast path: clear only the tables that actually differ before the import loop runs.
        // An unchanged table (same row count and content hash as a previous import) is left
        // untouched, so overwriting an already-imported target rewrites nothing.
        var tablesToClear = PrepareSqliteTargetForOverwrite(package, packageManifest, target, targetTables, targetLatestDatabaseVersion, overwriteTarget);

        // Both counters count tables, not rows, and feed only the completion message.
        long importedCount = 0;
        long skippedCount = 0;
        foreach (var targetTable in BaseDatabaseMigrationAdapter.SortTablesForInsert(targetTables))
        {
            // Package tables are matched by LogicalName, not by physical Name.
            var sourceTable = packageManifest.FindTable(targetTable.LogicalName);
            if (sourceTable == null)
            {
                // A target table with no package counterpart (for example one added by a newer
                // server) is left as the freshly created schema provides it - empty.
                logger?.LogInfo($"Skipping table {targetTable.Name} (not in the migration package); leaving it empty.");
                continue;
            }
            // Computed once per table and reused for the skip check, the expected hash and
            // verification, so all three project the same columns.
            var importColumns = BaseDatabaseMigrationAdapter.GetImportColumns(sourceTable, targetTable);

            // Record the expected row count before any insert runs.
            targetTable.RowCount = sourceTable.RowCount;
            // For non-SQLite targets or imports without overwrite the set is empty, so the test
            // rests on the row count and the full hash comparison; counts come first so a mismatch
            // avoids hashing both sides. An empty package table against an empty target table
            // compares equal and is skipped.
            if (!tablesToClear.Contains(targetTable.LogicalName)
                && target.GetRowCount(targetTable) == sourceTable.RowCount
                && TargetTableAlreadyImported(package, target, sourceTable, targetTable, importColumns, targetLatestDatabaseVersion))
            {
                // Same rows already present: the package's checksums and the target's schema are
                // already verified above, so skip both the reinsert and the read-back.
                logger?.LogInfo($"Skipping table {targetTable.Name} (already imported: {sourceTable.RowCount} rows).");
                skippedCount++;
                continue;
            }

            logger?.LogInfo($"Importing table {targetTable.Name}...");
            // Unordered hash of the rows as normalized for the target, so the read-back in
            // VerifyTargetTable may return rows in any order.
            using var expectedHash = new DatabaseMigrationUnorderedHash();
            long count = 0;

            // Lazy iterator: the package is read, and count and expectedHash advance, only as
            // ImportTable enumerates it, which is why count is checked after the call.
            IEnumerable<Dictionary<string, DatabaseMigrationValue>> NormalizedRows()
            {
                foreach (var row in package.ReadRows(sourceTable))
                {
                    // Each row is normalized before hashing, so the expectation matches what
                    // HashRows computes from the read-back with the same normalization.
                    var normalizedRow = NormalizeRowForTarget(row, targetTable, targetLatestDatabaseVersion, target.Provider);
                    expectedHash.AddSerializedRow(package.SerializeRow(DatabaseMigrationHash.ProjectRow(normalizedRow, importColumns)));
                    count++;
                    yield return normalizedRow;
                }
            }

            try
            {
                // Expectations are accumulated against the rows as the import loop consumes the
                // stream, so verification never needs a second read of the package. The adapter
                // must therefore consume the stream completely, and a count mismatch fails the import.
                target.BeginTableImport(targetTable);
                target.ImportTable(sourceTable, targetTable, NormalizedRows());

                // Example: a table recorded with 500 rows where the adapter stopped after 300
                // gives count 300 and throws here, before CommitTableImport, so the catch below
                // calls RollbackTableImport.
                if (count != sourceTable.RowCount)
                {
                    throw new InvalidOperationException($"Import of table '{targetTable.Name}' processed {count} of {sourceTable.RowCount} package rows; the adapter did not fully consume the data.");
                }

                target.CommitTableImport(targetTable);
            }
            catch (Exception prior)
            {
                // A rollback failure is only logged, so the exception that caused the failure is
                // still the one the caller sees.
                try
                {
                    target.RollbackTableImport();
                }
                catch (Exception rollbackException)
                {
                    logger?.LogError(rollbackException);
                }

                // FlattenMessages puts the whole inner-exception chain into the message, and the
                // original exception is kept as InnerException.
                throw new InvalidOperationException($"Failed importing table '{targetTable.Name}': {FlattenMessages(prior)}", prior);
            }

            // Comparing the target's incremental hash against the package's expectations closes
            // any loss the successful insert statements would not have reported.
            string targetHash = expectedHash.GetHash();
            // Runs after the commit, so a mismatch throws with this table's rows already committed
            // and no rollback call; tables imported earlier also stay in place.
            VerifyTargetTable(package, target, targetTable, importColumns, targetLatestDatabaseVersion, sourceTable.RowCount, targetHash);
            // Hash is set only after verification succeeds; skipped tables do not get it set here.
            targetTable.Hash = targetHash;
            importedCount++;
        }

        // Adapter-specific; runs after every successful table import.
        target.FinalizeImport(targetTables);
        // The stamped version is the target's own latest version, not the package's source
        // version, and is reached only when every table was imported or skipped without error.
        target.StampDatabaseVersion(targetLatestDatabaseVersion);

        logger?.LogInfo("Resetting change tracking and invalidating caches...");
        target.ResetChangeTracking();

        logger?.LogInfo($"Import complete: {importedCount} table(s) imported, {skippedCount} already present and skipped.");

        // Tables is the target's list, with RowCount taken from the package for each matched table
        // and Hash set on the imported ones.
        return new DatabaseMigrationResult
        {
            SourceProvider = packageManifest.SourceProvider,
            TargetProvider = target.Provider,
            SourceDatabaseVersion = packageManifest.SourceDatabaseVersion,
            TargetDatabaseVersion = targetLatestDatabaseVersion,
            Tables = targetTables
        };
    }

    /// <summary>
    /// Checks both databases first so an incompatible pair fails before the export runs; the
    /// package lives in a new temporary directory that is removed afterwards unless the import
    /// fails.
    /// </summary>
    public DatabaseMigrationResult Migrate(string sourceConnectionString, string targetConnectionString, bool overwriteTarget, string? databaseScriptsPath = null)
    {
        ValidateMigrationCompatibility(sourceConnectionString, targetConnectionString, databaseScriptsPath);

        // Each call gets its own uniquely named directory, so concurrent migrations do not share a
        // package path.
        var temporaryDirectory = Directory.CreateTempSubdirectory("brarovan-db-migration-");
        string packagePath = Path.Combine(temporaryDirectory.FullName, "migration.dvlsdb");
        bool keepPackage = false;

        try
        {
            // overwritePackage is true because the directory was just created; an export failure
            // reaches the finally block with keepPackage false, so the partial package is deleted.
            Export(sourceConnectionString, packagePath, overwritePackage: true, databaseScriptsPath);

            try
            {
                return Import(packagePath, targetConnectionString, overwriteTarget, databaseScriptsPath);
            }
            catch
            {
                // Preserve the exported package so the operator can resume with `server db import`
                // instead of re-exporting the whole source.
                keepPackage = true;
                logger?.LogWarning("Import failed. The exported package was kept so you can resume without re-exporting:");
                logger?.LogWarning("  " + packagePath);
                logger?.LogWarning("Resume with: server db import --package-path \"" + packagePath + "\" --target <target-connection-string> --overwrite-target");
                // A bare throw rethrows the import exception with its stack trace, after
                // keepPackage is set so the finally block leaves the directory in place.
                throw;
            }
        }
        finally
        {
            // The Exists check skips the delete when the directory is already gone.
            if (!keepPackage && Directory.Exists(temporaryDirectory.FullName))
            {
                Directory.Delete(temporaryDirectory.FullName, recursive: true);
            }
        }
    }

    /// <summary>
    /// Compares type families, not raw names. Examples: nvarchar and text are both 'text', so
    /// compatible; decimal with sqlite-text passes the fixed-point rule; int against sqlite-real
    /// passes through IsCompatibleWithSqlite; float against sqlite-integer is 'double' versus
    /// 'sqlite-integer' and fails every rule.
    /// </summary>
    private static bool AreCompatibleMigrationTypes(string? sourceType, string? targetType)
    {
        string sourceFamily = GetMigrationTypeFamily(sourceType);
        string targetFamily = GetMigrationTypeFamily(targetType);
        // Case-insensitive, though GetMigrationTypeFamily already returns lower-case families.
        if (string.Equals(sourceFamily, targetFamily, StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // Fixed-point decimals can be stored exactly in SQLite TEXT columns.
        if (targetFamily == "sqlite-text" && sourceFamily == "decimal" ||
            sourceFamily == "sqlite-text" && targetFamily == "decimal")
        {
            return true;
        }

        // Tried in both argument orders because either side may be the SQLite column; two
        // different non-SQLite families fall to the default false.
        return IsCompatibleWithSqlite(sourceFamily, targetFamily)
               || IsCompatibleWithSqlite(targetFamily, sourceFamily);
    }

    /// <summary>
    /// Slicing from index 7 drops the 'sqlite-' prefix, so 'sqlite-real' reads as REAL; every
    /// caller passes a sqlite-numeric or sqlite-real column, which is long enough for the slice.
    /// </summary>
    private static InvalidOperationException CreateFixedPointStorageException(
        DatabaseMigrationColumn column,
        DatabaseMigrationValue value)
    {
        return new InvalidOperationException($"SQLite {column.DataType[7..].ToUpperInvariant()} column '{column.Name}' cannot losslessly store fixed-point decimal '{value.Value}'. Use a TEXT column for exact decimal migration.");
    }

    /// <summary>
    /// Follows InnerException to the end; an outer 'A' wrapping 'B' yields 'A -&gt; B'. Only the
    /// single InnerException chain is followed.
    /// </summary>
    private static string FlattenMessages(Exception exception)
    {
        var parts = new List<string>();
        for (Exception? current = exception; current != null; current = current.InnerException)
        {
            parts.Add(current.Message);
        }

        return string.Join(" -> ", parts);
    }

    /// <summary>
    /// Maps a provider type name to the family name AreCompatibleMigrationTypes compares. Null
    /// becomes an empty string; names with a 'sqlite-' prefix stay as they are, so each SQLite
    /// affinity is its own family.
    /// </summary>
    private static string GetMigrationTypeFamily(string? dataType)
    {
        string normalized = dataType?.ToLowerInvariant() ?? string.Empty;
        if (normalized.StartsWith("sqlite-", StringComparison.Ordinal))
        {
            return normalized;
        }

        if (normalized is "uniqueidentifier" or "uuid")
        {
            return "guid";
        }

        if (normalized is "nvarchar" or "varchar" or "nchar" or "ntext" or "char" or "text"
            or "character varying" or "character" or "xml")
        {
            return "text";
        }

        if (normalized is "bit" or "boolean" or "bool")
        {
            return "boolean";
        }

        if (normalized is "tinyint" or "smallint" or "int" or "integer" or "bigint")
        {
            return "integer";
        }

        // SQL Server's money/smallmoney and PostgreSQL's numeric are fixed-point decimals
        // with different scales. They belong in one migration family even though their DDL
        // differs.
        if (normalized is "decimal" or "numeric" or "money" or "smallmoney")
        {
            return "decimal";
        }

        // REAL/FLOAT/double precision are binary floating point. Keep them separate from
        // fixed-point storage so converting them to SQLite INTEGER remains incompatible,
        // while still being able to widen from REAL to double precision.
        if (normalized is "float" or "real" or "double precision")
        {
            return "double";
        }

        if (normalized is "datetime" or "datetime2" or "smalldatetime" or "date"
            or "time" or "timestamp without time zone" or "timestamp with time zone")
        {
            return "datetime";
        }

        // A bare 'timestamp' lands here with the binary types, while the 'timestamp with/without
        // time zone' names were already matched as datetime above.
        if (normalized is "binary" or "varbinary" or "image" or "timestamp"
            or "rowversion" or "bytea")
        {
            return "binary";
        }

        // An unlisted name returns itself in lower case, so it is compatible only with the
        // identical name.
        return normalized;
    }

    /// <summary>
    /// The first argument is the SQLite family. Example: 'sqlite-real' accepts 'integer', so an int
    /// source column may target a SQLite REAL column, and NormalizeSqliteRealValue then rejects
    /// integers beyond ±2^53 one value at a time.
    /// </summary>
    private static bool IsCompatibleWithSqlite(string sqliteTypeFamily, string otherTypeFamily)
    {
        return sqliteTypeFamily switch
        {
            "sqlite-text" => otherTypeFamily is "text" or "guid" or "datetime",
            "sqlite-integer" => otherTypeFamily is "integer" or "boolean",
            "sqlite-numeric" => otherTypeFamily is "integer" or "decimal" or "double",
            "sqlite-real" => otherTypeFamily is "integer" or "decimal" or "double",
            "sqlite-blob" => otherTypeFamily == "binary",
            _ => false
        };
    }

    /// <summary>
    /// Every SQLite check in this class goes through this comparison.
    /// </summary>
    private static bool IsSqliteProvider(DatabaseMigrationProvider provider)
        => provider == (DatabaseMigrationProvider)BrarovanSqliteProviderValue;

    private static DatabaseMigrationValue NormalizeSqliteIntegerDecimalValue(
        DatabaseMigrationValue value,
        DatabaseMigrationColumn column)
    {
        // Only whole-number decimal/money values can be stored losslessly as integers.
        if (value.Value.Contains('.') || !long.TryParse(value.Value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out long integerValue))
        {
            // Example: '42' becomes the integer 42; '42.0' throws because of the dot even though
            // it is whole, and a value outside the long range fails TryParse and throws too.
            throw CreateFixedPointStorageException(column, value);
        }

        return DatabaseMigrationValue.FromObject(integerValue);
    }

    /// <summary>
    /// Dispatches on the package value's Kind, not the source column type. Example: kind 'boolean'
    /// with 'True' becomes 1, 'integer' '7' becomes 7, 'decimal' '3' becomes 3 while '3.5' throws;
    /// unlisted kinds such as dates pass on as strings.
    /// </summary>
    private static DatabaseMigrationValue NormalizeSqliteNumericValue(
        DatabaseMigrationValue value,
        DatabaseMigrationColumn column)
    {
        // Boolean and integer values are written as INTEGER, whole decimals as INTEGER,
        // single/double values as double precision, and everything else remains TEXT.
        return value.Kind switch
        {
            "boolean" => DatabaseMigrationValue.FromObject(
                string.Equals(value.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase) ? 1L : 0L),
            "integer" => DatabaseMigrationValue.FromObject(
                long.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture)),
            "decimal" => NormalizeSqliteIntegerDecimalValue(value, column),
            "single" or "double" => DatabaseMigrationValue.FromObject(
                double.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture)),
            _ => new DatabaseMigrationValue { Kind = "string", Value = value.Value }
        };
    }

    /// <summary>
    /// A decimal is always rejected for a REAL column, and integers pass only within ±2^53, the
    /// range in which a double holds every integer exactly; all other kinds are parsed as double.
    /// </summary>
    private static DatabaseMigrationValue NormalizeSqliteRealValue(
        DatabaseMigrationValue value,
        DatabaseMigrationColumn column)
    {
        if (value.Kind == "decimal")
        {
            throw CreateFixedPointStorageException(column, value);
        }

        if (value.Kind == "integer")
        {
            // Example: 9007199254740992 passes, 9007199254740993 throws.
            const long sqliteRealIntegerLimit = 9007199254740992L; // 2^53
            if (long.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture) > sqliteRealIntegerLimit
                || long.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture) < -sqliteRealIntegerLimit)
            {
                throw new InvalidOperationException($"SQLite REAL column '{column.Name}' cannot losslessly store integer '{value.Value}'.");
            }
        }

        // Representable integers are converted to double so they are bound as REAL.
        return DatabaseMigrationValue.FromObject(
            double.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Rewrites row values in place as typed values chosen by the target column's declared type,
    /// lower-cased. Columns missing from the row and null values are left alone, and a type with no
    /// case here keeps the package value unchanged. Parsing uses the invariant culture, and a value
    /// that does not parse throws to the caller.
    /// </summary>
    private static void NormalizeValueKindsForTarget(
        Dictionary<string, DatabaseMigrationValue> row,
        DatabaseMigrationTable targetTable)
    {
        foreach (var targetColumn in targetTable.TransferableColumns)
        {
            if (!row.TryGetValue(targetColumn.LogicalName, out var value) || value.Kind == "null")
            {
                continue;
            }

            switch (targetColumn.DataType?.ToLowerInvariant())
            {
                case "uniqueidentifier":
                case "uuid":
                {
                    // The package text must be in a format Guid.Parse accepts, or the row fails.
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(Guid.Parse(value.Value));
                    break;
                }
                case "bool":
                case "bit":
                case "boolean":
                {
                    // Example: a boolean 'true' becomes true by the case-insensitive compare; a
                    // numeric '0' becomes false and '2' true; any other kind must convert to a
                    // 64-bit integer.
                    bool boolValue = value.Kind == "boolean"
                        ? string.Equals(value.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase)
                        : Convert.ToInt64(value.Value, System.Globalization.CultureInfo.InvariantCulture) != 0;
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(boolValue);
                    break;
                }
                case "decimal":
                case "numeric":
                case "money":
                case "smallmoney":
                {
                    // Parsed with the invariant culture, so the result does not depend on the
                    // machine's culture settings.
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(decimal.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                }
                case "real": // PostgreSQL float4
                {
                    // float4 has single precision, so the value is parsed as float.
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(float.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                }
                case "double precision": // PostgreSQL float8
                case "float":
                {
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(double.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                }
                // Provider-specific precision adjustments happen afterwards in NormalizeProviderPrecision.
                case "date":
                case "datetime":
                case "datetime2":
                case "smalldatetime":
                case "timestamp without time zone":
                case "timestamp with time zone":
                {
                    // RoundtripKind keeps a 'Z' value as UTC and an offset-free value as
                    // unspecified, rather than reading either as local time.
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(
                        DateTime.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind));
                    break;
                }
                case "time":
                case "time without time zone":
                case "time with time zone":
                {
                    // Read as a duration, e.g. '13:45:30' becomes 13 h 45 min 30 s.
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(TimeSpan.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                }
                // SQLite TEXT receives the raw package text whatever its kind, relabelled as a
                // string.
                case "sqlite-text":
                {
                    row[targetColumn.LogicalName] = new DatabaseMigrationValue { Kind = "string", Value = value.Value };
                    break;
                }
                case "sqlite-integer":
                {
                    // Example: boolean 'False' becomes 0 and integer '15' becomes 15, while a
                    // decimal '15.0' fails long.Parse.
                    long integerValue = value.Kind == "boolean"
                        ? (string.Equals(value.Value, bool.TrueString, StringComparison.OrdinalIgnoreCase) ? 1L : 0L)
                        : long.Parse(value.Value, System.Globalization.CultureInfo.InvariantCulture);
                    row[targetColumn.LogicalName] = DatabaseMigrationValue.FromObject(integerValue);
                    break;
                }
                case "sqlite-numeric":
                {
                    row[targetColumn.LogicalName] = NormalizeSqliteNumericValue(value, targetColumn);
                    break;
                }
                case "sqlite-real":
                {
                    row[targetColumn.LogicalName] = NormalizeSqliteRealValue(value, targetColumn);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Recomputes each table's count and hash from the package with the same projection and ordered
    /// hash Export used, and compares them with the manifest. Runs before
    /// SkipSourceObjectsMissingFromTarget, so tables the target will not take are still checked.
    /// </summary>
    private static void ValidatePackageChecksums(DatabaseMigrationPackage package, DatabaseMigrationManifest manifest)
    {
        foreach (var table in manifest.Tables)
        {
            using var hash = new DatabaseMigrationHash();
            long count = 0;
            foreach (var row in package.ReadRows(table))
            {
                string serializedRow = package.SerializeRow(DatabaseMigrationHash.ProjectRow(row, table.TransferableColumns));
                hash.AddSerializedRow(serializedRow);
                count++;
            }

            ValidatePackageTableChecksum(table, count, hash.GetHash());
        }
    }

    /// <summary>
    /// A blank hash is rejected outright rather than compared, so a manifest without checksums
    /// cannot pass; the hash comparison ignores case.
    /// </summary>
    private static void ValidatePackageTableChecksum(DatabaseMigrationTable sourceTable, long actualCount, string actualHash)
    {
        if (string.IsNullOrWhiteSpace(sourceTable.Hash))
        {
            throw new InvalidDataException($"Migration package checksums are missing table '{sourceTable.Name}'.");
        }

        if (sourceTable.RowCount != actualCount || !string.Equals(sourceTable.Hash, actualHash, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidDataException($"Migration package data for table '{sourceTable.Name}' does not match its checksum. Expected {sourceTable.RowCount} rows and hash {sourceTable.Hash}, got {actualCount} rows and hash {actualHash}.");
        }
    }

    /// <summary>
    /// Scans every package row for decimal values headed to SQLite NUMERIC or REAL columns.
    /// Example: '12' into NUMERIC is allowed because NormalizeSqliteIntegerDecimalValue will store
    /// it as an integer; '12.5' into NUMERIC and any decimal into REAL throw. Non-SQLite targets
    /// return at once.
    /// </summary>
    private static void ValidateSqliteFixedPointValues(
        DatabaseMigrationPackage package,
        DatabaseMigrationManifest manifest,
        List<DatabaseMigrationTable> targetTables,
        DatabaseMigrationProvider targetProvider)
    {
        if (!IsSqliteProvider(targetProvider))
        {
            return;
        }

        // ToDictionary throws if two target tables share a logical name, ignoring case.
        var targetTablesLookup = targetTables.ToDictionary(table => table.LogicalName, StringComparer.OrdinalIgnoreCase);
        foreach (var sourceTable in manifest.Tables)
        {
            if (!targetTablesLookup.TryGetValue(sourceTable.LogicalName, out var targetTable))
            {
                continue;
            }

            foreach (var row in package.ReadRows(sourceTable))
            {
                foreach (var targetColumn in targetTable.TransferableColumns)
                {
                    if ((targetColumn.DataType is "sqlite-numeric" or "sqlite-real")
                        && row.TryGetValue(targetColumn.LogicalName, out var value)
                        && value.Kind == "decimal")
                    {
                        if (targetColumn.DataType == "sqlite-numeric" && !value.Value.Contains('.'))
                        {
                            continue;
                        }

                        throw CreateFixedPointStorageException(targetColumn, value);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Counts and hashes any row sequence, from the package or the target, after the normalization
    /// and projection Import applies, so two such results can be compared directly.
    /// </summary>
    private (long Count, string Hash) HashRows(
        DatabaseMigrationPackage package,
        IEnumerable<Dictionary<string, DatabaseMigrationValue>> rows,
        DatabaseMigrationTable targetTable,
        List<DatabaseMigrationColumn> importColumns,
        int targetDatabaseVersion,
        DatabaseMigrationProvider targetProvider)
    {
        // The order-independent digest makes the expectation identical whether a table is
        // imported now or was left in place by an earlier overwrite import.
        long count = 0;
        using var hash = new DatabaseMigrationUnorderedHash();
        foreach (var row in rows)
        {
            // NormalizeRowForTarget builds a new dictionary, so the enumerated row itself is not
            // changed.
            var normalizedRow = NormalizeRowForTarget(row, targetTable, targetDatabaseVersion, targetProvider);
            hash.AddSerializedRow(package.SerializeRow(DatabaseMigrationHash.ProjectRow(normalizedRow, importColumns)));
            count++;
        }

        return (count, hash.GetHash());
    }

    /// <summary>
    /// Adjusts already typed values to what the target provider stores and logs each affected
    /// column once. On PostgreSQL the continue after each adjustment means a value gets at most one
    /// of them. On SQL Server only 'datetime' columns are touched, and other providers pass
    /// unchanged.
    /// </summary>
    private void NormalizeProviderPrecision(Dictionary<string, DatabaseMigrationValue> row, DatabaseMigrationTable targetTable, DatabaseMigrationProvider targetProvider)
    {
        foreach (var targetColumn in targetTable.TransferableColumns)
        {
            if (!row.TryGetValue(targetColumn.LogicalName, out var value) || value.Kind == "null")
            {
                continue;
            }

            string dataType = targetColumn.DataType?.ToLowerInvariant() ?? string.Empty;

            if (targetProvider == DatabaseMigrationProvider.PostgreSql)
            {
                // PostgreSQL cannot store NUL (U+0000) in text/varchar values and rejects them
                // for the whole insert, which would abort the entire import.
                if (value.Kind == "string" && value.Value != null && value.Value.IndexOf('\0') >= 0)
                {
                    // Example: 'a\0b' is stored as 'ab'.
                    row[targetColumn.LogicalName] = new DatabaseMigrationValue { Kind = value.Kind, Value = value.Value.Replace("\0", string.Empty) };
                    WarnNormalizationOnce($"{targetTable.Name}.{targetColumn.Name}", "removed NUL (0x00) characters not permitted in PostgreSQL text");
                    continue;
                }

                bool isTimestampColumn = dataType is "timestamp without time zone" or "timestamp with time zone"
                    or "time without time zone" or "time with time zone";
                if (isTimestampColumn && value.HasSubMicrosecondPrecision())
                {
                    row[targetColumn.LogicalName] = value.WithMicrosecondPrecision();
                    WarnNormalizationOnce($"{targetTable.Name}.{targetColumn.Name}", "sub-microsecond precision truncated to microseconds (PostgreSQL resolution)");
                    continue;
                }

                // A PostgreSQL date column keeps only the day, so a value carrying a time of day
                // is reduced to its date.
                if (dataType == "date" && value.HasTimeOfDay())
                {
                    row[targetColumn.LogicalName] = value.WithDateOnly();
                    WarnNormalizationOnce($"{targetTable.Name}.{targetColumn.Name}", "time component dropped to fit a PostgreSQL date column");
                }
            }
            else if (targetProvider == DatabaseMigrationProvider.MicrosoftSql
                     && value.Kind == "datetime" && dataType == "datetime")
            {
                // Only a 'datetime' column is rounded; datetime2 and smalldatetime values pass
                // unchanged here.
                row[targetColumn.LogicalName] = RoundToSqlServerDateTime(value, targetTable, targetColumn);
            }
        }
    }

    /// <summary>
    /// Returns a new case-insensitive dictionary, so the caller's row is not modified and lookups
    /// by logical name ignore case. Kind conversion runs before the provider adjustments, which act
    /// on the converted values.
    /// </summary>
    private Dictionary<string, DatabaseMigrationValue> NormalizeRowForTarget(
        Dictionary<string, DatabaseMigrationValue> row,
        DatabaseMigrationTable targetTable,
        int targetDatabaseVersion,
        DatabaseMigrationProvider targetProvider)
    {
        var normalizedRow = new Dictionary<string, DatabaseMigrationValue>(row, StringComparer.OrdinalIgnoreCase);

        // The database-info row always takes the target's version, added if absent, so hashes and
        // the imported row agree with the version Import stamps whatever version the package came
        // from.
        if (string.Equals(targetTable.LogicalName, "databaseinfo", StringComparison.OrdinalIgnoreCase))
        {
            normalizedRow["databaseversion"] = new DatabaseMigrationValue
            {
                Kind = "integer",
                Value = targetDatabaseVersion.ToString()
            };
        }

        NormalizeValueKindsForTarget(normalizedRow, targetTable);
        NormalizeProviderPrecision(normalizedRow, targetTable, targetProvider);
        return normalizedRow;
    }

    /// <summary>
    /// Returns the logical names of tables the import loop must not treat as already present. The
    /// set is empty unless overwriting a SQLite target, where it holds the differing tables plus
    /// all that depend on them, and those tables are cleared before any import.
    /// </summary>
    private HashSet<string> PrepareSqliteTargetForOverwrite(
        DatabaseMigrationPackage package,
        DatabaseMigrationManifest manifest,
        IDatabaseMigrationAdapter target,
        List<DatabaseMigrationTable> targetTables,
        int targetDatabaseVersion,
        bool overwriteTarget)
    {
        var tablesToClear = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        if (!overwriteTarget || !IsSqliteProvider(target.Provider))
        {
            return tablesToClear;
        }

        // The cheap pass: a source table is already imported when its target row count and full
        // content hash (using the import's normalization) match the package. Only the
        // tables that differ get cleared; everything already present is left exactly as it is.
        // Tables the source does not carry (target-only additions) are left out of this pass:
        // they are not package imports and are left empty by the import loop.
        var matchingTables = targetTables.Where(targetTable => manifest.FindTable(targetTable.LogicalName) != null).ToList();
        foreach (var targetTable in matchingTables)
        {
            var sourceTable = manifest.FindTable(targetTable.LogicalName);
            var importColumns = BaseDatabaseMigrationAdapter.GetImportColumns(sourceTable, targetTable);
            // The row count is compared first so a count mismatch skips the two full hash passes.
            if (target.GetRowCount(targetTable) != sourceTable.RowCount
                || !TargetTableAlreadyImported(package, target, sourceTable, targetTable, importColumns, targetDatabaseVersion))
            {
                tablesToClear.Add(targetTable.LogicalName);
            }
        }

        // A cleared table may be the parent of an unchanged one, whose rows the clear in turn
        // deletes - so close the set upwards: every matching table depending on a cleared table
        // is cleared too, until there is nothing left to add.
        bool expanded;
        // Example: if A differs, B lists A in DependsOn and C lists B, one pass may add only B
        // when C comes earlier in the list, so the loop repeats until a pass adds nothing; the set
        // only grows and is bounded by matchingTables, so it ends.
        do
        {
            expanded = false;
            foreach (var targetTable in matchingTables)
            {
                if (!tablesToClear.Contains(targetTable.LogicalName)
                    && targetTable.DependsOn.Any(tablesToClear.Contains))
                {
                    tablesToClear.Add(targetTable.LogicalName);
                    expanded = true;
                }
            }
        } while (expanded);

        if (tablesToClear.Count > 0)
        {
            var tablesToBeCleared = matchingTables.Where(targetTable => tablesToClear.Contains(targetTable.LogicalName)).ToList();
            // Clearing happens only through the concrete SQLite adapter; any other adapter type
            // reporting the SQLite provider gets the set back with nothing cleared.
            if (target is SqliteDatabaseMigrationAdapter sqliteTarget)
            {
                sqliteTarget.PrepareForOverwrite(tablesToBeCleared);
            }
        }

        return tablesToClear;
    }

    /// <summary>
    /// Rounds only when the value parses and lies within SqlDateTime's range; unparseable,
    /// out-of-range and already representable values come back as the same object with no warning.
    /// </summary>
    private DatabaseMigrationValue RoundToSqlServerDateTime(
        DatabaseMigrationValue value,
        DatabaseMigrationTable targetTable,
        DatabaseMigrationColumn column)
    {
        // SQL Server 'datetime' resolution is ~3.33 ms, so a value with finer precision is
        // rounded to the nearest representable value. SQL Server datetime covers
        // 1753-01-01 .. 9999-12-31 only; out-of-range values are left for the provider to reject.
        if (!DateTime.TryParse(value.Value, System.Globalization.CultureInfo.InvariantCulture,
                System.Globalization.DateTimeStyles.RoundtripKind, out var dateTime))
        {
            return value;
        }

        if (dateTime < SqlDateTime.MinValue.Value || dateTime > SqlDateTime.MaxValue.Value)
        {
            return value;
        }

        // SqlDateTime(DateTime) rounds to SQL Server's datetime resolution; Kind is not part of storage.
        var rounded = new SqlDateTime(dateTime).Value;
        // Example: 12:00:00.001 rounds to 12:00:00.000 and 12:00:00.002 to about 12:00:00.0033,
        // each warned once per column; 12:00:00.000 is already exact and returns here.
        if (rounded == dateTime)
        {
            return value;
        }

        WarnNormalizationOnce($"{targetTable.Name}.{column.Name}", "rounded to SQL Server 'datetime' resolution (~3.33 ms)");
        // The rounded ticks are rebuilt with the original DateTimeKind, which SqlDateTime.Value
        // does not keep, and written in round-trip 'O' format so later parsing restores the same
        // kind.
        return new DatabaseMigrationValue
        {
            Kind = value.Kind,
            Value = new DateTime(rounded.Ticks, dateTime.Kind).ToString("O", System.Globalization.CultureInfo.InvariantCulture)
        };
    }

    /// <summary>
    /// Mutates the manifest: tables the target lacks leave manifest.Tables and columns it lacks
    /// leave the table's Columns. Iterating ToList copies lets those removals happen inside the
    /// loops. Each skipped object is logged once per instance, and the row count is shown only when
    /// above zero.
    /// </summary>
    private void SkipSourceObjectsMissingFromTarget(DatabaseMigrationManifest manifest, List<DatabaseMigrationTable> targetTables)
    {
        var targetTablesLookup = targetTables.ToDictionary(table => table.LogicalName, StringComparer.OrdinalIgnoreCase);
        foreach (var sourceTable in manifest.Tables.ToList())
        {
            if (!targetTablesLookup.TryGetValue(sourceTable.LogicalName, out var targetTable))
            {
                manifest.Tables.Remove(sourceTable);
                if (warnedSkippedObjects.Add(sourceTable.Name))
                {
                    string contents = sourceTable.RowCount > 0 ? $" ({sourceTable.RowCount} rows)" : string.Empty;
                    logger?.LogWarning($"Skipping source table '{sourceTable.Name}'{contents}: the target schema has no matching table, so its data will not be transferred.");
                }
                continue;
            }

            // Only transferable columns are checked, but the removal is from Columns, the table's
            // full column list.
            foreach (var sourceColumn in sourceTable.TransferableColumns.ToList())
            {
                if (targetTable.FindColumn(sourceColumn.LogicalName) == null)
                {
                    sourceTable.Columns.Remove(sourceColumn);
                    if (warnedSkippedObjects.Add($"{sourceTable.Name}.{sourceColumn.Name}"))
                    {
                        logger?.LogWarning($"Skipping source column '{sourceTable.Name}.{sourceColumn.Name}': the target table has no matching column, so its data will not be transferred.");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes entries in place, so the caller continues with the reduced list; the Where is
    /// materialized first because the list changes inside the loop.
    /// </summary>
    private void SkipTablesWithoutPrimaryKey(List<DatabaseMigrationTable> tables)
    {
        foreach (var table in tables.Where(table => !table.PrimaryKeyColumns.Any()).ToList())
        {
            tables.Remove(table);
            if (warnedSkippedObjects.Add(table.Name))
            {
                logger?.LogWarning($"Skipping table '{table.Name}': it has no primary key, so it cannot be deterministically migrated or verified. Its data will not be transferred.");
            }
        }
    }

    /// <summary>
    /// Decides by hashing the whole package table and the whole target table with identical
    /// normalization and projection, so each call reads both tables completely.
    /// </summary>
    private bool TargetTableAlreadyImported(
        DatabaseMigrationPackage package,
        IDatabaseMigrationAdapter target,
        DatabaseMigrationTable sourceTable,
        DatabaseMigrationTable targetTable,
        List<DatabaseMigrationColumn> importColumns,
        int targetDatabaseVersion)
    {
        var (sourceCount, sourceHash) = HashRows(package, package.ReadRows(sourceTable), targetTable, importColumns, targetDatabaseVersion, target.Provider);
        var (targetCount, targetHash) = HashRows(package, target.ReadRows(targetTable), targetTable, importColumns, targetDatabaseVersion, target.Provider);
        // Example: the same 10 rows in any order give equal counts and hashes; one changed value
        // on either side gives different hashes.
        return sourceCount == targetCount && string.Equals(sourceHash, targetHash, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Runs the Export and Import version and schema checks against live databases before anything
    /// is exported. It does not take target ownership, check for existing data or scan SQLite
    /// fixed-point values; those still run in Import. Skips logged here are recorded in
    /// warnedSkippedObjects, so Import does not log them again.
    /// </summary>
    private void ValidateMigrationCompatibility(string sourceConnectionString, string targetConnectionString, string? databaseScriptsPath)
    {
        logger?.LogInfo("Validating source and target compatibility before export...");
        // Both adapters are disposed when this method returns, so Export and Import each open
        // their own.
        using var source = DatabaseMigrationAdapterFactory.Create(sourceConnectionString, logger, databaseScriptsPath);
        source.Open();
        using var target = DatabaseMigrationAdapterFactory.Create(targetConnectionString, logger, databaseScriptsPath);
        target.Open();

        int sourceDatabaseVersion = source.GetDatabaseVersion();
        int latestSourceDatabaseVersion = source.GetLatestDatabaseVersion();
        if (sourceDatabaseVersion != latestSourceDatabaseVersion)
        {
            throw new InvalidOperationException($"Source database must be upgraded before migration. Current version: {sourceDatabaseVersion}; latest {source.Provider} version: {latestSourceDatabaseVersion}.");
        }

        int targetDatabaseVersion = target.GetDatabaseVersion();
        int latestTargetDatabaseVersion = target.GetLatestDatabaseVersion();
        if (targetDatabaseVersion != latestTargetDatabaseVersion)
        {
            throw new InvalidOperationException($"Target database must be created and upgraded before migration. Current version: {targetDatabaseVersion}; latest {target.Provider} version: {latestTargetDatabaseVersion}.");
        }

        // Different providers may have different versions; ValidateMigrationSchema decides
        // compatibility then.
        if (source.Provider == target.Provider && sourceDatabaseVersion != targetDatabaseVersion)
        {
            throw new InvalidOperationException($"Source ({sourceDatabaseVersion}) and target ({targetDatabaseVersion}) {source.Provider} database versions do not match.");
        }

        var sourceTables = source.GetTables();
        var targetTables = target.GetTables();
        SkipTablesWithoutPrimaryKey(sourceTables);
        SkipTablesWithoutPrimaryKey(targetTables);

        // A throwaway manifest over the live source tables, without a logical schema version,
        // counts or hashes, used only for the two checks below.
        var manifest = new DatabaseMigrationManifest
        {
            SourceProvider = source.Provider,
            SourceDatabaseVersion = sourceDatabaseVersion,
            Tables = sourceTables
        };
        SkipSourceObjectsMissingFromTarget(manifest, targetTables);
        ValidateMigrationSchema(manifest, targetTables, target.Provider);

        logger?.LogInfo("Source and target are compatible. Starting export...");
    }

    // Source and target versions may differ, but every transferable source column must exist in the
    // target schema with a compatible type, and every target column the package lacks must be
    // nullable or defaulted. Without that, a newer target could never be populated from an older
    // package and the import would fail opaquely at insert time.
    private void ValidateMigrationSchema(
        DatabaseMigrationManifest manifest,
        List<DatabaseMigrationTable> targetTables,
        DatabaseMigrationProvider targetProvider)
    {
        // When neither side is SQLite the shared validator does the whole job; with SQLite on
        // either side the family rules below apply instead.
        if (!IsSqliteProvider(manifest.SourceProvider) && !IsSqliteProvider(targetProvider))
        {
            DatabaseMigrationSchemaValidator.Validate(manifest, targetTables);
            return;
        }

        var targetTablesLookup = targetTables.ToDictionary(table => table.LogicalName, StringComparer.OrdinalIgnoreCase);

        foreach (var sourceTable in manifest.Tables)
        {
            if (!targetTablesLookup.TryGetValue(sourceTable.LogicalName, out var targetTable))
            {
                throw new InvalidOperationException($"Target database is missing table '{sourceTable.Name}'.");
            }

            foreach (var sourceColumn in sourceTable.TransferableColumns)
            {
                var targetColumn = targetTable.FindColumn(sourceColumn.LogicalName);
                if (targetColumn == null)
                {
                    throw new InvalidOperationException($"Target database is missing column '{sourceTable.Name}.{sourceColumn.Name}'.");
                }

                // Row-version target columns skip the type check. Example: source 'money' against
                // target 'sqlite-text' passes as fixed-point; source 'float' against
                // 'sqlite-integer' throws.
                if (!targetColumn.IsRowVersion && !AreCompatibleMigrationTypes(sourceColumn.DataType, targetColumn.DataType))
                {
                    throw new InvalidOperationException($"Column '{sourceTable.Name}.{sourceColumn.Name}' has incompatible types: source '{sourceColumn.DataType}', target '{targetColumn.DataType}'.");
                }
            }

            // Target columns the package does not fill must accept a missing value: nullable or
            // defaulted ones pass, NOT NULL without a default throws, and row-version columns are
            // exempt.
            foreach (var targetColumn in targetTable.TransferableColumns)
            {
                if (targetColumn.IsRowVersion || sourceTable.FindColumn(targetColumn.LogicalName) != null)
                {
                    continue;
                }

                if (targetColumn.IsNullable || targetColumn.HasDefault)
                {
                    continue;
                }

                throw new InvalidOperationException($"Migration package is missing required target column '{targetTable.Name}.{targetColumn.Name}' (NOT NULL with no default).");
            }
        }
    }

    /// <summary>
    /// Reads the committed table back from the target and recomputes count and unordered hash with
    /// HashRows; any difference from the package-derived expectation throws.
    /// </summary>
    private void VerifyTargetTable(
        DatabaseMigrationPackage package,
        IDatabaseMigrationAdapter target,
        DatabaseMigrationTable targetTable,
        List<DatabaseMigrationColumn> importColumns,
        int targetDatabaseVersion,
        long expectedCount,
        string expectedHash)
    {
        var (actualCount, actualHash) = HashRows(
            package,
            target.ReadRows(targetTable),
            targetTable,
            importColumns,
            targetDatabaseVersion,
            target.Provider);

        if (actualCount != expectedCount
            || !string.Equals(actualHash, expectedHash, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException($"Verification failed for table '{targetTable.Name}'. Expected {expectedCount} rows and hash {expectedHash}, got {actualCount} rows and hash {actualHash}.");
        }
    }

    /// <summary>
    /// Keyed only by table and column, so after a column's first warning, any other kind of
    /// normalization on that column is not logged.
    /// </summary>
    private void WarnNormalizationOnce(string columnKey, string message)
    {
        if (warnedNormalizationColumns.Add(columnKey))
        {
            logger?.LogWarning($"Column '{columnKey}': {message}.");
        }
    }
}
