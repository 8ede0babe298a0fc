using System.ComponentModel;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Windows;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// The gateway keeps its settings in the machine's common data folder, so the test puts back what was there.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class GatewayTests : IDisposable
{
    private const string ServiceName = "DaldevelGateway";
    private readonly string settingsFile = Path.Combine(new DaldevelGatewayManager().GatewayFolder, "gateway.json");
    private readonly string[] folders = { new DaldevelGatewayManager().GatewayFolder, Path.GetDirectoryName(new DaldevelGatewayManager().GatewayFolder) };
    private readonly string[] foldersMade;
    private readonly string previousSettings;
    private readonly HostStandInCollection.Log log = new();

    public GatewayTests()
    {
        BrarovanConsoleServiceRegistry.Register();
        foldersMade = folders.Where(f => !Directory.Exists(f)).ToArray();
        previousSettings = File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null;
        ServiceInstallerManager.Install(ServiceName, "Daldevel Gateway", "stand-in", Path.Combine(Path.GetTempPath(), "gateway.exe"), ServiceAccount.LocalSystem, null, null);
        using var controller = new ServiceController(ServiceName);
        controller.Start();
    }

    public void Dispose()
    {
        ServiceInstallerManager.Uninstall(ServiceName);
        if (previousSettings != null)
        {
            File.WriteAllText(settingsFile, previousSettings);
        }
        else
        {
            File.Delete(settingsFile);
        }

        foreach (var folder in foldersMade.Where(Directory.Exists))
        {
            Directory.Delete(folder, true);
        }
    }

    private bool Edit(InstallDaldevelGatewayArguments arguments)
    {
        var temp = Path.Combine(Path.GetTempPath(), "DaldevelGateway");
        var before = Directory.Exists(temp) ? Directory.GetDirectories(temp) : new string[0];
        try
        {
            return new EditDaldevelGatewayAction(new InstallDaldevelGatewayConfiguration(arguments, log)).Execute();
        }
        finally
        {
            // The configuration and its base each make a download folder; the edit downloads nothing.
            foreach (var folder in Directory.GetDirectories(temp).Except(before))
            {
                Directory.Delete(folder, true);
            }
        }
    }

    private static ServiceControllerStatus Status()
    {
        using var controller = new ServiceController(ServiceName);
        return controller.Status;
    }

    [Fact]
    public void BadExternalUrl_FailsBeforeTheServiceIsStopped()
    {
        Assert.False(Edit(new InstallDaldevelGatewayArguments { GatewayExternalUrl = "not a url" }));

        Assert.Contains(log.Errors, e => e.Contains("GatewayExternalUrl"));
        Assert.Equal(ServiceControllerStatus.Running, Status());
        Assert.Equal(previousSettings, File.Exists(settingsFile) ? File.ReadAllText(settingsFile) : null);
    }

    [Fact]
    public void Edit_NamingNoKey_KeepsTheProvisionerKey()
    {
        var key = Path.Combine(Path.GetTempPath(), "provisioner-" + Guid.NewGuid().ToString("N") + ".pem");
        File.WriteAllText(key, "key");
        try
        {
            Assert.True(Edit(new InstallDaldevelGatewayArguments { GatewayExternalUrl = "https://gw.example.com/", GatewayProvisionerPublicKeyFilePath = key }), string.Join("; ", log.Errors));
            Assert.True(Edit(new InstallDaldevelGatewayArguments { GatewayExternalUrl = "https://gw.example.com/", GatewayHttpListenerPort = 7373 }), string.Join("; ", log.Errors));

            Assert.Equal(key, new DaldevelGatewayManager().GetDaldevelGatewayArguments().GatewayProvisionerPublicKeyFilePath);
        }
        finally
        {
            File.Delete(key);
        }
    }

    [Fact]
    public void Edit_WritesTheSettings_AndRestartsTheService()
    {
        var id = Guid.NewGuid().ToString();

        Assert.True(Edit(new InstallDaldevelGatewayArguments { GatewayId = id, GatewayExternalUrl = "https://gw.example.com:7171/", GatewayHttpListenerPort = 7272, GatewayTcpListenerPort = 8282, GatewayRecordingPath = "/var/rec" }), string.Join("; ", log.Errors));

        var saved = new DaldevelGatewayManager().GetDaldevelGatewayArguments();
        Assert.Equal(id, saved.GatewayId);
        Assert.Equal("https://gw.example.com:7171/", saved.GatewayExternalUrl);
        Assert.Equal(7272, saved.GatewayHttpListenerPort);
        Assert.Equal(8282, saved.GatewayTcpListenerPort);
        Assert.Equal("/var/rec", saved.GatewayRecordingPath);
        Assert.False(saved.GatewayListenerEnableHttps);
        Assert.Equal(ServiceControllerStatus.Running, Status());
    }
}
