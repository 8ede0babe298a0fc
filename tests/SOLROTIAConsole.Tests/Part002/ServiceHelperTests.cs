using System.ComponentModel;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Windows;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

[Collection(HostStandInCollection.Name)]
public class ServiceHelperTests : IDisposable
{
    private readonly string name = "SolrotiaTest" + Guid.NewGuid().ToString("N").Substring(0, 8);
    private readonly string exePath = Path.Combine(Path.GetTempPath(), "solrotia-tests", "svc.exe");

    public ServiceHelperTests() => BrarovanConsoleServiceRegistry.Register();

    public void Dispose()
    {
        // The service store may be the machine's (/etc/mono/registry), so the service is removed whatever happened.
        try
        {
            ServiceInstallerManager.Uninstall(name);
        }
        catch (Win32Exception)
        {
            // Already uninstalled by the test.
        }
    }

    private ServiceControllerStatus FreshStatus()
    {
        using var controller = new ServiceController(name);
        return controller.Status;
    }

    [Fact]
    public void Service_IsInstalledStartedStoppedAndUninstalled()
    {
        ServiceInstallerManager.Install(name, "Solrotia test", "test service", exePath, ServiceAccount.LocalSystem, null, null);

        Assert.Equal(ServiceControllerStatus.Stopped, FreshStatus());
        var service = new ServiceHelper(name);
        Assert.True(service.IsRegistered);
        Assert.Equal(exePath, service.ExePath);
        Assert.Equal(Path.GetDirectoryName(exePath), service.ApplicationPath);
        Assert.Equal(ServiceAccount.LocalSystem, service.ServiceAccount);
        Assert.Equal(ServiceStartMode.Automatic, service.GetServiceStartMode());

        Assert.True(service.Start());
        Assert.Equal(ServiceControllerStatus.Running, FreshStatus());
        Assert.True(new ServiceHelper(name).IsRunning);

        Assert.True(service.Stop());
        Assert.Equal(ServiceControllerStatus.Stopped, FreshStatus());

        ServiceInstallerManager.Uninstall(name);
        Assert.Throws<InvalidOperationException>(() => FreshStatus());
        Assert.False(new ServiceHelper(name).IsRegistered);
    }

    [Fact]
    public void Register_KeepsTheAccountAndPath_AndUnregisterRemovesIt()
    {
        var service = new ServiceHelper(name);
        Assert.False(service.IsRegistered);

        service.Register("Solrotia test", "test service", exePath, ServiceAccount.NetworkService);

        Assert.True(service.IsRegistered);
        Assert.Equal(ServiceAccount.NetworkService, new ServiceHelper(name).ServiceAccount);
        Assert.Equal(exePath, new ServiceHelper(name).ExePath);
        Assert.True(service.SetStartMode(ServiceStartMode.Manual));
        using (var controller = new ServiceController(name))
        {
            Assert.Equal(ServiceStartMode.Manual, controller.StartType);
        }

        service.Unregister();

        Assert.False(service.IsRegistered);
        Assert.True(ServiceHelper.WaitForServiceDeletion(name, 1000));
    }
}
