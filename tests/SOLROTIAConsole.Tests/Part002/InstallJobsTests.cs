using System.IO.Compression;
using Newtonsoft.Json.Linq;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// Server install and upgrade from a product package on SQLite, as the install and upgrade commands run them.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class InstallJobsTests : IDisposable
{
    private readonly ProductPackage package = new();

    public void Dispose() => package.Dispose();

    [Fact]
    public void IISInstall_IsFoundAfterwards_WithItsDatabaseAtTheSchemaVersion()
    {
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));

        var instance = Assert.Single(new IISInstanceManager(package.Log).GetInstances());
        Assert.Equal(package.InstallationPath, instance.InstallationPath);
        Assert.Equal(ProductPackage.SchemaVersion, instance.Database.Version);
    }

    [Fact]
    public void KestrelInstall_IsFoundAfterwards_WithItsDatabaseAtTheSchemaVersion()
    {
        var arguments = package.Arguments<KestrelAdvancedInstallArguments>();
        arguments.InstanceType = InstanceType.Kestrel;
        arguments.KestrelHttpListenerUri = "http://localhost:5000";

        Assert.True(package.Install(arguments), string.Join("; ", package.Log.Errors));

        var instance = Assert.Single(new KestrelInstanceManager(package.Log).GetInstances());
        Assert.Equal(package.InstallationPath, instance.InstallationPath);
        Assert.Equal(ProductPackage.SchemaVersion, instance.Database.Version);
    }

    [Fact]
    public void FailedInstall_IntoAFolderThatHeldFiles_KeepsThem()
    {
        // Without appsettings.json the install fails at the connection string, after the content is copied, and rolls back.
        File.Delete(Path.Combine(package.Root, "package", "appsettings.json"));
        File.Delete(package.Zip);
        ZipFile.CreateFromDirectory(Path.Combine(package.Root, "package"), package.Zip);
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(package.InstallationPath).FullName, "mine.txt"), "kept");

        Assert.False(package.Install(package.Arguments<InstallArguments>()));
        Assert.Equal("kept", File.ReadAllText(Path.Combine(package.InstallationPath, "mine.txt")));
    }

    [Fact]
    public void UpgradeWithTheSamePackage_KeepsTheConnectionStrings_AndTheKeysReadTheSettings()
    {
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));
        var appSettings = Path.Combine(package.InstallationPath, "appsettings.json");
        var connectionStrings = JObject.Parse(File.ReadAllText(appSettings))["ConnectionStrings"].ToString();
        var database = new SqliteDatabaseAdapter(new IISInstanceManager(package.Log).GetInstances().Single().ConsoleConnectionString, package.Log);
        database.SaveAppSettings(new[] { new AppSetting { Name = "Secret", Value = "kept", Encrypt = true } }, EncryptionConfigManager.GetConfig(package.InstallationPath));
        var arguments = new UpgradeArguments { SOLROTIAPath = "solrotia", UpgradeZipPath = package.Zip, AcceptEula = true, Quiet = true, SkipSignatureValidation = true };
        var configuration = new UpgradeConfiguration(arguments, package.Log, null) { Confirm = _ => true };
        configuration.PreInstallCheckContext = new PreInstallCheckContext { ShowCheckFailed = package.Log.LogError, ShowWarning = package.Log.LogWarning, ShowInformation = package.Log.LogInfo, CurrentInstanceInformation = new IISInstanceManager(package.Log).GetInstance("solrotia") };

        try
        {
            Assert.True(new UpgradeAction(configuration).Execute(), string.Join("; ", package.Log.Errors));
        }
        finally
        {
            Directory.Delete(configuration.TempFolder.TempServerDirectory, true);
            Directory.Delete(configuration.TempFolder.TempInstallationDirectory, true);
        }

        Assert.Equal(connectionStrings, JObject.Parse(File.ReadAllText(appSettings))["ConnectionStrings"].ToString());
        Assert.Equal("kept", database.GetAppSettings(EncryptionConfigManager.GetConfig(package.InstallationPath)).Single(s => s.Name == "Secret").Value);
    }
}
