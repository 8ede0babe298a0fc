using Microsoft.Data.Sqlite;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Config;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.GoOffline;
using SOLROTIA.Console.Common.Business.Action.Server.GoOnline;
using SOLROTIA.Console.Common.Business.Action.Server.Keys.Regenerate;
using SOLROTIA.Console.Common.Business.Action.Server.ValidateConsolePassword;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Daldevel.RemoteDesktopManager.Managers;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// The server jobs of the command-line program, run as it runs them on a SQLite instance in the IIS stand-in.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class ServerJobsTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();
    private readonly HostStandInCollection.Log log = new();

    public void Dispose() => instance.Dispose();

    [Fact]
    public void GoOfflineThenOnline_AddsAndRemovesTheOfflinePage()
    {
        var page = Path.Combine(instance.InstallationPath, "app_offline.htm");
        DefaultSOLROTIAServerConfiguration Configuration() => new(new SOLROTIACommandArguments { SOLROTIAPath = instance.SiteName }, log);

        Assert.True(new GoOfflineAction(Configuration()).Execute());
        Assert.Contains("offline", File.ReadAllText(page));

        Assert.True(new GoOnlineAction(Configuration()).Execute());
        Assert.False(File.Exists(page));
    }

    [Fact]
    public void RegenerateKeys_OnSqlite_LeavesEveryValueReadableUnderTheNewKeys()
    {
        var old = instance.EncryptionConfig;
        using (var connection = new SqliteConnection(instance.Database.ConnectionString))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "CREATE TABLE loginhistory (id TEXT, tokenexpirationdate TEXT);"
                + "CREATE TABLE domainconfiguration (id TEXT PRIMARY KEY, administrationencryptedpassword TEXT);"
                + "INSERT INTO domainconfiguration VALUES (@id, @password);";
            command.Parameters.AddWithValue("@id", Guid.NewGuid().ToString());
            command.Parameters.AddWithValue("@password", UnsafeAdvancedEncryptionManager.AdvancedEncrypt("Domain1!", old.PasswordStorageKey));
            command.ExecuteNonQuery();
        }

        instance.Database.SaveAppSettings(new[] { new AppSetting { Name = "Secret", Value = "kept", Encrypt = true, IsDirty = true } }, old);
        Assert.True(new ConfigurePasswordAction(new ConfigurePasswordConfiguration(new PasswordCommandArguments { SOLROTIAPath = instance.SiteName, Password = "Console1!" }, log)).Execute());
        var arguments = new RegenerateKeysArguments { SOLROTIAPath = instance.SiteName, ConsolePassword = "Console1!", FilePath = Path.Combine(instance.Root, "keys.bak"), Password = "Keys1!", Quiet = true };

        Assert.True(new RegenerateKeysAction(new RegenerateKeysConfiguration(arguments, log)).Execute(), string.Join("\n", log.Errors));

        var current = EncryptionConfigManager.GetConfig(instance.InstallationPath);
        Assert.NotEqual(old.PasswordStorageKey, current.PasswordStorageKey);
        Assert.Equal("kept", instance.Database.GetAppSettings(current).Single(s => s.Name == "Secret").Value);
        var password = new PasswordCommandArguments { SOLROTIAPath = instance.SiteName, ConsolePassword = "Console1!" };
        Assert.True(new ValidateConsolePasswordAction<PasswordCommandArguments>(new ConfigurePasswordConfiguration(password, log)).Execute());
        using (var connection = new SqliteConnection(instance.Database.ConnectionString))
        {
            connection.Open();
            using var command = connection.CreateCommand();
            command.CommandText = "SELECT administrationencryptedpassword FROM domainconfiguration";
            Assert.Equal("Domain1!", UnsafeAdvancedEncryptionManager.AdvancedDecrypt((string)command.ExecuteScalar(), current.PasswordStorageKey));
        }
    }

    [Fact]
    public void WebConfig_ClientCertificateNegotiation_IsWrittenInTheFile_AndAFolderWithoutOneIsSkipped()
    {
        File.WriteAllText(Path.Combine(instance.InstallationPath, "web.config"),
            "<configuration><system.webServer><security><access sslFlags=\"Ssl\" /></security></system.webServer></configuration>");
        var helper = new WebConfigHelper(instance.SiteName, "/", instance.InstallationPath, log);

        Assert.True(helper.SetClientCertificateNegotiation(true));

        Assert.True(new WebConfigHelper(instance.SiteName, "/", instance.InstallationPath, log).GetClientCertificateNegotiation());
        Assert.Contains("sslFlags=\"Ssl, SslNegotiateCert\"", File.ReadAllText(Path.Combine(instance.InstallationPath, "web.config")));
        Assert.True(new WebConfigHelper(instance.SiteName, "/", instance.Root, log).SetClientCertificateNegotiation(true));
        Assert.False(File.Exists(Path.Combine(instance.Root, "web.config")));
        Assert.Empty(log.Errors);
    }
}
