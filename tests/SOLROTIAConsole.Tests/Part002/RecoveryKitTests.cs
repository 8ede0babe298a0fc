using Daldevel.Server.EncryptionConfiguration.Enums;
using Newtonsoft.Json.Linq;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

[Collection(HostStandInCollection.Name)]
public class RecoveryKitTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();
    private readonly HostStandInCollection.Log log = new();

    public void Dispose() => instance.Dispose();

    private bool Generate(string kitPath, string keysPassword)
    {
        var arguments = new GenerateRecoveryKitArguments
        {
            SOLROTIAPath = instance.SiteName,
            RecoveryKitPath = kitPath,
            EncryptionKeysPassword = keysPassword,
            RecoveryKitSaveLocation = "Local",
            RecoveryKitResponseTypeIncludePassword = true
        };
        return new GenerateRecoveryKitAction(new GenerateRecoveryKitConfiguration(arguments, log)).Execute();
    }

    [Fact]
    public void Kit_HoldsTheResponseFileAndTheKeys_ThatImportOnlyWithThePassword()
    {
        var kits = Directory.CreateDirectory(Path.Combine(instance.Root, "kits")).FullName;

        Assert.True(Generate(kits, "Kit-Secret1"), string.Join("; ", log.Errors));

        var kit = Assert.Single(Directory.GetFiles(kits, "*_recoveryKit.zip"));
        var unzipped = Path.Combine(instance.Root, "unzipped");
        Assert.True(ZipHelper.UnzipFile(kit, unzipped, false));
        Assert.Equal(new[] { "EncryptionKeys.bin", "server_install.json" }, Directory.GetFiles(unzipped).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
        var keys = Path.Combine(unzipped, "EncryptionKeys.bin");
        var response = JObject.Parse(File.ReadAllText(Path.Combine(unzipped, "server_install.json")));

        Assert.Equal("server install", (string)response["command"]);
        Assert.Equal("Kit-Secret1", (string)response["imported-keys-password"]);

        var target = Directory.CreateDirectory(Path.Combine(instance.Root, "restored")).FullName;
        Assert.Null(EncryptionConfigManager.ImportKeysFromFile(target, keys, "Wrong-Secret1", EncryptionConfigSecureMode.Custom));
        var imported = EncryptionConfigManager.ImportKeysFromFile(target, keys, "Kit-Secret1", EncryptionConfigSecureMode.Custom);
        Assert.Equal(instance.EncryptionConfig.DataEncryptionKey, imported.DataEncryptionKey);
        Assert.Equal(instance.EncryptionConfig.PasswordStorageKey, imported.PasswordStorageKey);
        Assert.Equal(instance.EncryptionConfig.TokenStorageKey, imported.TokenStorageKey);
    }

    [Fact]
    public void Action_Fails_WhenTheKitIsRefusedOrCannotBeWritten()
    {
        var kits = Directory.CreateDirectory(Path.Combine(instance.Root, "kits")).FullName;
        var taken = Directory.CreateDirectory(Path.Combine(kits, "kit.zip")).FullName;

        Assert.False(Generate(kits, " "));
        Assert.False(Generate(Path.Combine(instance.Root, "missing", "kit.zip"), "Kit-Secret1"));
        Assert.False(Generate(taken, "Kit-Secret1"));

        Assert.Empty(Directory.GetFiles(kits, "*", SearchOption.AllDirectories));
        Assert.False(Directory.Exists(Path.Combine(instance.Root, "missing")));
    }
}
