using Daldevel.Server.EncryptionConfiguration.Enums;
using Daldevel.Server.EncryptionConfiguration.Models;
using Microsoft.Data.Sqlite;
using Microsoft.Web.Administration;
using Newtonsoft.Json;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// A server instance as the IIS instance manager finds it: a site in the IIS store whose folder holds the server
/// library, its appsettings.json naming a SQLite console database, and its encryption file. The product builds the
/// SQLite schema only through its deployed upgrade library, so the two tables the jobs read are made here.
/// </summary>
public sealed class IISSqliteInstance : IDisposable
{
    public IISSqliteInstance()
    {
        try
        {
            Build();
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    public string Root { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    public string InstallationPath => Path.Combine(Root, "server");

    public string SiteName => "Solrotia";

    public SqliteDatabaseAdapter Database { get; private set; }

    public EncryptionConfig EncryptionConfig { get; private set; }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable(ServerManager.StoreVariable, null);
        SqliteConnection.ClearAllPools();
        Directory.Delete(Root, true);
    }

    private void Build()
    {
        Environment.SetEnvironmentVariable(ServerManager.StoreVariable, Path.Combine(Root, "applicationHost.xml"));
        Directory.CreateDirectory(InstallationPath);
        File.WriteAllText(Path.Combine(InstallationPath, "Daldevel.Server.dll"), string.Empty);
        var connectionString = SqliteClient.GetConnectionString(new ConnectionStringParameters { FilePath = Path.Combine(Root, "console.db") });
        var settings = new AppSettingsFile { ConnectionStrings = new ConnectionStrings { LocalSqlServer = connectionString } };
        File.WriteAllText(Path.Combine(InstallationPath, "appsettings.json"), JsonConvert.SerializeObject(settings));
        EncryptionConfig = EncryptionConfigManager.GenerateEncryptionFile(InstallationPath, EncryptionConfigSecureMode.Custom);

        Database = new SqliteDatabaseAdapter(connectionString, new HostStandInCollection.Log());
        Database.CreateDatabase();
        using (var connection = new SqliteConnection(connectionString))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "CREATE TABLE databaseinfo (databaseversion INTEGER, consoleinfo TEXT, settings TEXT, datasourcesettingmodifiedloggedusername TEXT, datasourcesettingmodifiedusername TEXT, connectioncacheid TEXT, intelligentcacheid TEXT);"
                + " INSERT INTO databaseinfo (databaseversion) VALUES (1);"
                + "CREATE TABLE appsettings (name TEXT PRIMARY KEY, value TEXT, encrypt INTEGER, creationdate TEXT, createdbyusername TEXT, createdbyloggedusername TEXT, modifieddate TEXT, modifiedusername TEXT, modifiedloggedusername TEXT);";
            command.ExecuteNonQuery();
        }

        Database.InitializeDataSourceSettings();
        Database.SaveAppSettings(new[] { new AppSetting { Name = "ServerName", Value = "Test server" } }, EncryptionConfig);
        new IISHelper().CreateApplicationPool("solrotia", IISHelper.FrameWorkRuntimeV40, ManagedPipelineMode.Integrated, ProcessModelIdentityType.ApplicationPoolIdentity);
        new IISHelper().CreateWebsite(SiteName, "http", "*", 8080, InstallationPath, "solrotia", "", null, null);
    }
}
