using System.Data;
using Daldevel.DatabaseUpgrade.LogicalArchive;
using SOLROTIA.Console.Common.Business.Database.Migration;
using SOLROTIA.Console.Common.Business.Database.Schema;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

// 002's logical migration: export a SQLite instance to a package, import it into another SQLite file.
public class DatabaseMigrationTests : IDisposable
{
    private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"))).FullName;
    private readonly DatabaseMigrationService service = new(null);

    public void Dispose() => Directory.Delete(root, true);

    private string ConnectionString(string name) => $"Data Source={Path.Combine(root, name)};Mode=ReadWriteCreate";

    private SqliteSOLROTIADatabaseUpdater Database(string name, string vault)
    {
        var host = new SqliteSOLROTIADatabaseUpdater(null, ConnectionString(name));
        host.ExecuteNonQuery("CREATE TABLE DatabaseInfo (id INTEGER PRIMARY KEY, DatabaseVersion INTEGER NOT NULL DEFAULT 0); INSERT INTO DatabaseInfo (id) VALUES (1); " + vault);
        return host;
    }

    private static string[] Rows(SqliteSOLROTIADatabaseUpdater host, string columns) =>
        host.GetData($"SELECT {columns} FROM vault ORDER BY id").Rows.Cast<DataRow>()
            .Select(row => string.Join("|", row.ItemArray.Select(Convert.ToString))).ToArray();

    private const string Vault = "CREATE TABLE vault (id TEXT PRIMARY KEY, name TEXT NOT NULL, score INTEGER, ratio REAL, icon BLOB);";
    private const string VaultColumns = "id, name, score, ratio, hex(icon)";

    private string Export()
    {
        Database("source.db", Vault + "INSERT INTO vault VALUES ('a1', 'Accounting', 3, 0.5, x'0A0B'), ('b2', 'Backups', NULL, NULL, NULL);");
        var package = Path.Combine(root, "migration.dvlsdb");
        service.Export(ConnectionString("source.db"), package, false);
        return package;
    }

    // A package as a PostgreSQL server exports it: a numeric column, whose values are fixed-point decimals.
    private string PostgreSqlPackage(decimal amount)
    {
        var table = new DatabaseMigrationTable { Name = "vault" };
        table.Columns.Add(new DatabaseMigrationColumn { Name = "id", DataType = "character varying", Ordinal = 1, PrimaryKeyOrdinal = 1 });
        table.Columns.Add(new DatabaseMigrationColumn { Name = "amount", DataType = "numeric", Ordinal = 2, IsNullable = true });
        var path = Path.Combine(root, "postgresql.dvlsdb");
        using var package = DatabaseMigrationPackage.Create(path, true);
        using var hash = new DatabaseMigrationHash();
        using (var writer = package.CreateRowsWriter(table))
        {
            var row = package.SerializeRow(new() { ["id"] = DatabaseMigrationValue.FromObject("a1"), ["amount"] = DatabaseMigrationValue.FromObject(amount) });
            hash.AddSerializedRow(row);
            writer.WriteLine(row);
        }

        table.RowCount = 1;
        table.Hash = hash.GetHash();
        package.WriteManifest(new DatabaseMigrationManifest { SourceProvider = DatabaseMigrationProvider.PostgreSql, LogicalSchemaVersion = 1, Tables = { table } });
        return path;
    }

    [Fact]
    public void ExportThenImport_GivesTheSameRows()
    {
        var package = Export();
        var target = Database("target.db", Vault);

        var result = service.Import(package, ConnectionString("target.db"), false);

        Assert.Equal(result.SourceProvider, result.TargetProvider);
        Assert.Equal(Rows(new SqliteSOLROTIADatabaseUpdater(null, ConnectionString("source.db")), VaultColumns), Rows(target, VaultColumns));
        Assert.Equal(new[] { "a1|Accounting|3|0.5|0A0B", "b2|Backups|||" }, Rows(target, VaultColumns));
    }

    [Fact]
    public void Import_RefusesATamperedPackage_BeforeOpeningTheTarget()
    {
        var package = Export();
        var tampered = Path.Combine(root, "tampered.dvlsdb");
        using (var original = DatabaseMigrationPackage.OpenRead(package))
        using (var copy = DatabaseMigrationPackage.Create(tampered, false))
        {
            var manifest = original.ReadManifest();
            foreach (var table in manifest.Tables)
            {
                using var writer = copy.CreateRowsWriter(table);
                foreach (var row in original.ReadRows(table))
                {
                    writer.WriteLine(copy.SerializeRow(row).Replace("Accounting", "Acc0unting"));
                }
            }

            copy.WriteManifest(manifest);
        }

        // The target file does not exist: opening it would fail with another error.
        var error = Assert.Throws<InvalidDataException>(() => service.Import(tampered, $"Data Source={Path.Combine(root, "absent.db")};Mode=ReadWrite", false));
        Assert.Contains("checksum", error.Message);
        Assert.False(File.Exists(Path.Combine(root, "absent.db")));
    }

    [Fact]
    public void PostgreSqlDecimal_IsKeptExactInSqliteText_AndRefusedByAnSqliteRealColumn()
    {
        var text = Database("text.db", "CREATE TABLE vault (id TEXT PRIMARY KEY, amount TEXT);");
        service.Import(PostgreSqlPackage(12.25m), ConnectionString("text.db"), false);
        Assert.Equal(new[] { "a1|12.25|text" }, Rows(text, "id, amount, typeof(amount)"));

        var real = Database("real.db", "CREATE TABLE vault (id TEXT PRIMARY KEY, amount REAL); INSERT INTO vault VALUES ('z9', 1.5);");
        var error = Assert.Throws<InvalidOperationException>(() => service.Import(PostgreSqlPackage(12.25m), ConnectionString("real.db"), true));
        Assert.Contains("cannot losslessly store fixed-point decimal '12.25'", error.Message);
        Assert.Equal(new[] { "z9|1.5" }, Rows(real, "id, amount"));
    }
}
