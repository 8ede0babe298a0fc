using Daldevel.Server.EncryptionConfiguration.Enums;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Database.Schema;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

// App settings are stored encrypted under the instance's keys by 002's SQLite adapter.
public class EncryptionTests : IDisposable
{
    private readonly string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"))).FullName;
    private readonly SqliteDatabaseAdapter adapter;
    private readonly SqliteSOLROTIADatabaseUpdater file;

    public EncryptionTests()
    {
        var connectionString = $"Data Source={Path.Combine(root, "instance.db")};Mode=ReadWriteCreate";
        adapter = new SqliteDatabaseAdapter(connectionString, null);
        Assert.True(adapter.CreateDatabase());
        file = new SqliteSOLROTIADatabaseUpdater(null, connectionString);
        file.ExecuteNonQuery(
            "CREATE TABLE databaseinfo (databaseversion INTEGER NOT NULL DEFAULT 0, consoleinfo TEXT); INSERT INTO databaseinfo DEFAULT VALUES; " +
            "CREATE TABLE appsettings (name TEXT PRIMARY KEY, value TEXT, encrypt INTEGER NOT NULL, creationdate TEXT, createdbyusername TEXT, createdbyloggedusername TEXT, modifieddate TEXT, modifiedusername TEXT, modifiedloggedusername TEXT);");
    }

    public void Dispose() => Directory.Delete(root, true);

    private Daldevel.Server.EncryptionConfiguration.Models.EncryptionConfig Keys(string name) =>
        EncryptionConfigManager.GenerateEncryptionFile(Directory.CreateDirectory(Path.Combine(root, name)).FullName, EncryptionConfigSecureMode.Custom);

    [Fact]
    public void AppSettings_ReadBackUnderTheInstanceKey_AndNotUnderAnother()
    {
        var keys = Keys("instance");
        var settings = new[]
        {
            new AppSetting { Name = "SmtpPassword", Value = "s3cret!", Encrypt = true },
            new AppSetting { Name = "SmtpHost", Value = "mail.local" }
        };

        Assert.True(adapter.SaveAppSettings(settings, keys));

        Assert.True(adapter.HasAppSettings());
        Assert.DoesNotContain("s3cret", file.ExecuteScalar<string>("SELECT value FROM appsettings WHERE name = 'SmtpPassword'"));
        var read = adapter.GetAppSettings(keys).ToDictionary(s => s.Name, s => s.Value);
        Assert.Equal("s3cret!", read["SmtpPassword"]);
        Assert.Equal("mail.local", read["SmtpHost"]);
        Assert.True(read.ContainsKey("AppSettingVersionId"));
        Assert.DoesNotContain(adapter.GetAppSettings(Keys("other")), s => s.Value == "s3cret!");
    }
}
