using Daldevel.RemoteDesktopManager;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Database.Schema;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

// 002's database adapters' reads: the SQLite adapter's on a real SQLite file, and the log filter the SQL Server and PostgreSQL adapters share.
public class DatabaseHelperTests : IDisposable
{
    private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"))).FullName;
    private readonly string connectionString;
    private readonly SqliteSOLROTIADatabaseUpdater host;

    public DatabaseHelperTests()
    {
        connectionString = $"Data Source={Path.Combine(root, "instance.db")};Mode=ReadWriteCreate";
        host = new SqliteSOLROTIADatabaseUpdater(new Logger(), connectionString);
        host.ExecuteNonQuery("CREATE TABLE DatabaseInfo (DatabaseVersion INTEGER NOT NULL DEFAULT 0); INSERT INTO DatabaseInfo DEFAULT VALUES;");
    }

    public void Dispose() => Directory.Delete(root, true);

    [Fact]
    public void LogMessages_WrittenByTheAdapter_AreReadBackWithTheirTypes()
    {
        host.ExecuteNonQuery("CREATE TABLE logmessage (id TEXT PRIMARY KEY DEFAULT (lower(hex(randomblob(16)))), message TEXT, title TEXT, category INTEGER, messagetype INTEGER, username TEXT, " +
                             "creationdate TEXT NOT NULL DEFAULT (strftime('%Y-%m-%dT%H:%M:%fZ', 'now')));");
        var adapter = new SqliteDatabaseAdapter(connectionString, null);

        adapter.AddLogMessage("Upgrade", "Database upgraded", LogMessageCategory.Startup, LogMessageType.Warning);

        var log = Assert.Single(adapter.GetServerLogs(new LogFilter()));
        Assert.Equal(("Upgrade", "Database upgraded", LogMessageType.Warning), (log.Title, log.Message, log.MessageType));
        Assert.NotEqual(Guid.Empty, log.Id);
        Assert.InRange(log.CreationDate.ToUniversalTime(), DateTime.UtcNow.AddMinutes(-5), DateTime.UtcNow.AddMinutes(5));
    }

    [Fact]
    public void AFileWithoutTheInfoTable_HasNoVersionNumber()
    {
        Assert.False(new SqliteDatabaseAdapter($"Data Source={Path.Combine(root, "empty.db")};Mode=ReadWriteCreate", null).HasVersionNumber());
        Assert.True(new SqliteDatabaseAdapter(connectionString, null).HasVersionNumber());
    }

    [Fact]
    public void ALogFilterWithoutCriteria_GivesNoWhereClause_ForTheSqlServerAndPostgreSqlLogs()
    {
        var (where, parameters) = new LogMessageWhereClauseBuilder().Build(new LogFilter());

        Assert.Equal(string.Empty, where);
        Assert.Empty(parameters);
    }

    private sealed class Logger : SOLROTIA.Console.Common.Business.Helper.Log.ILogger
    {
        public bool DebugMode { get; set; }
        public void LogError(Exception ex) { }
        public void LogError(string message) { }
        public void LogInfo(string message) { }
        public void LogWarning(string message) { }
    }
}
