using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.CLI.Command;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Windows;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part001;

/// <summary>
/// The security provider's passphrase, set through the command-line program's command set as Program runs it.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class SecurityProviderCommandTests
{
    [Fact]
    public void ConfigurePassPhrase_RefusesAWrongOne_AndWritesTheRightOneToTheEncryptionFile()
    {
        BrarovanConsoleServiceRegistry.Register();
        using var instance = new IISSqliteInstance();
        var settings = instance.Database.GetDataSourceSettings();
        settings.SecurityProviderName = SharedPasswordSecurityProvider.ProviderName;
        settings.SecurityProviderSettings = SerializationManager.SaveObjectToString(
            new SharedPasswordSecurityProviderConfiguration(SharedPasswordSecurityProvider.PreparePassphrase("Right phrase"), false));
        Assert.True(instance.Database.SaveDataSourceSettings(settings));
        var output = new StringWriter();
        var previousOut = Console.Out;
        Console.SetOut(output);
        try
        {
            new SOLROTIACommandSet(InstanceType.IIS).Run(new[] { "secProvider", "configurePassPhrase", $"--solrotia={instance.SiteName}/", "-q", "-p", "Wrong phrase" });
            Assert.Contains("Passphrase is invalid", output.ToString());
            Assert.Null(EncryptionConfigManager.GetConfig(instance.InstallationPath).SecurityProviderConfiguration);

            new SOLROTIACommandSet(InstanceType.IIS).Run(new[] { "secProvider", "configurePassPhrase", $"--solrotia={instance.SiteName}/", "-q", "-p", "Right phrase" });
        }
        finally
        {
            Console.SetOut(previousOut);
        }

        var saved = EncryptionConfigManager.GetConfig(instance.InstallationPath).SecurityProviderConfiguration;
        Assert.Equal(SharedPasswordSecurityProvider.ProviderName, saved.SecurityProviderName);
        Assert.Equal(SharedPasswordSecurityProvider.PreparePassphrase("Right phrase"), StringUtils.FromSecureString(saved.Passphrase));
    }
}
