using Daldevel.Server.EncryptionConfiguration.Enums;
using SOLROTIA.Common.Manager;
using Xunit;

namespace SOLROTIAConsole.Tests.Part005;

public class EncryptionConfigManagerTests : IDisposable
{
    private readonly string root = Path.Combine(Path.GetTempPath(), "solrotia-tests-" + Guid.NewGuid().ToString("N"));

    public void Dispose() => Directory.Delete(root, true);

    private string Folder(string name) => Directory.CreateDirectory(Path.Combine(root, name)).FullName;

    [Fact]
    public void GeneratingTheFileAgain_KeepsItsKeys()
    {
        var site = Folder("site");
        var original = EncryptionConfigManager.GenerateEncryptionFile(site, EncryptionConfigSecureMode.Custom);

        EncryptionConfigManager.GenerateEncryptionFile(site, EncryptionConfigSecureMode.Custom);

        Assert.Equal(original.DataEncryptionKey, EncryptionConfigManager.GetConfig(site).DataEncryptionKey);
        Assert.Equal(original.LoginKey.Modulus, EncryptionConfigManager.GetConfig(site).LoginKey.Modulus);
    }

    [Fact]
    public void ExportedKeys_ImportWithThePassword_AndNotWithAnother()
    {
        var source = Folder("source");
        var target = Folder("target");
        var file = Path.Combine(root, "keys.bin");
        var original = EncryptionConfigManager.GenerateEncryptionFile(source, EncryptionConfigSecureMode.Custom);

        EncryptionConfigManager.ExportKeysToFile(source, file, "Secret1!", true);

        Assert.False(EncryptionConfigManager.CanReadFile(file, "wrong"));
        Assert.Null(EncryptionConfigManager.ImportKeysFromFile(target, file, "wrong", EncryptionConfigSecureMode.Custom));
        Assert.False(EncryptionConfigManager.EncryptionFileExist(target));

        var imported = EncryptionConfigManager.ImportKeysFromFile(target, file, "Secret1!", EncryptionConfigSecureMode.Custom);
        Assert.Equal(original.PasswordStorageKey, imported.PasswordStorageKey);
        Assert.Equal(original.AttachmentStorageKey, EncryptionConfigManager.GetConfig(target).AttachmentStorageKey);
    }

    [Fact]
    public void RegenerateKeys_ReplacesTheKeys_AndKeepsTheLoginKey()
    {
        var site = Folder("site");
        var original = EncryptionConfigManager.GenerateEncryptionFile(site, EncryptionConfigSecureMode.Custom);

        var regenerated = EncryptionConfigManager.RegenerateKeys(site, EncryptionConfigSecureMode.Custom);

        Assert.NotEqual(original.DataEncryptionKey, regenerated.DataEncryptionKey);
        Assert.Equal(original.LoginKey.Modulus, EncryptionConfigManager.GetConfig(site).LoginKey.Modulus);
        Assert.Equal(regenerated.DataEncryptionKey, EncryptionConfigManager.GetConfig(site).DataEncryptionKey);
    }
}
