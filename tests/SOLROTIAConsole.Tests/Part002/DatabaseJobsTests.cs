using Microsoft.Data.Sqlite;
using SOLROTIA.Console.Common.Business.Action.Server.Database;
using SOLROTIA.Console.Common.Business.Action.Server.Database.GetVersion;
using SOLROTIA.Console.Common.Business.Action.Server.Database.Update;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Instance;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// The database commands of the command-line program: update and get-version.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class DatabaseJobsTests
{
    private readonly HostStandInCollection.Log log = new();

    [Fact]
    public void Update_RunsThePackagesUpdater_UpToItsSchemaVersion()
    {
        using var package = new ProductPackage();
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));
        var connectionString = new IISInstanceManager(log).GetInstances().Single().ConsoleConnectionString;
        using (var connection = new SqliteConnection(connectionString))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "UPDATE databaseinfo SET databaseversion = 1";
            command.ExecuteNonQuery();
        }

        Assert.True(new UpdateDatabaseAction(new DatabaseConfiguration(new DatabaseArguments { SOLROTIAPath = "solrotia" }, log)).Execute(), string.Join("; ", log.Errors));

        Assert.Equal(ProductPackage.SchemaVersion, new SqliteDatabaseAdapter(connectionString, log).GetDatabaseVersion());
    }

    [Fact]
    public void GetVersion_GivesTheDatabaseVersion()
    {
        using var instance = new IISSqliteInstance();
        int? version = null;

        Assert.True(new GetVersionAction(new GetVersionConfiguration(new DatabaseArguments { SOLROTIAPath = instance.SiteName }, log) { GetVersionCallBack = v => version = v }).Execute());

        Assert.Equal(1, version);
    }
}
