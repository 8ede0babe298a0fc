using System.ServiceProcess;
using Microsoft.Web.Administration;
using SOLROTIA.Console.Common.Business.Action.Server;
using SOLROTIA.Console.Common.Business.Action.Server.Modify;
using SOLROTIA.Console.Common.Business.Action.Server.StartAppPool;
using SOLROTIA.Console.Common.Business.Action.Server.StopAppPool;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// The instance commands of the command-line program: modify, start and stop.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class InstanceJobsTests
{
    private readonly HostStandInCollection.Log log = new();

    [Fact]
    public void Modify_WritesTheNewNameAndDescription_ReadBackFromTheDatabase()
    {
        using var instance = new IISSqliteInstance();
        var arguments = new InstanceArguments { Instance = instance.SiteName + "/" };
        arguments.Name.ImportArg(true, "Renamed server");
        arguments.ServerDescription.ImportArg(true, "Moved to the new hall");

        Assert.True(new ModifyAction(new ModifyConfiguration(arguments, log)).Execute(), string.Join("; ", log.Errors));

        var settings = instance.Database.GetAppSettings(instance.EncryptionConfig).ToDictionary(s => s.Name, s => s.Value);
        Assert.Equal("Renamed server", settings["ServerName"]);
        Assert.Equal("Moved to the new hall", settings["ServerDescription"]);
    }

    [Fact]
    public void IISStopThenStart_SetTheApplicationPoolState()
    {
        using var instance = new IISSqliteInstance();
        DefaultSOLROTIAServerConfiguration Configuration() => new(new SOLROTIACommandArguments { SOLROTIAPath = instance.SiteName }, log);
        ObjectState State()
        {
            using var serverManager = new ServerManager();
            return serverManager.ApplicationPools.Single(pool => pool.Name == "solrotia").State;
        }

        Assert.True(new StopAppPoolAction(Configuration()).Execute(), string.Join("; ", log.Errors));
        Assert.Equal(ObjectState.Stopped, State());

        Assert.True(new StartAppPoolAction(Configuration()).Execute(), string.Join("; ", log.Errors));
        Assert.Equal(ObjectState.Started, State());
    }

    [Fact]
    public void KestrelStopThenStart_SetTheServiceState()
    {
        using var package = new ProductPackage();
        var install = package.Arguments<KestrelAdvancedInstallArguments>();
        install.InstanceType = InstanceType.Kestrel;
        install.KestrelHttpListenerUri = "http://localhost:5000";
        Assert.True(package.Install(install), string.Join("; ", package.Log.Errors));
        var arguments = new SOLROTIACommandArguments { SOLROTIAPath = package.InstallationPath, InstanceType = InstanceType.Kestrel };
        ServiceControllerStatus State()
        {
            using var service = new ServiceController(((KestrelInstance)new KestrelInstanceManager(log).GetInstance(package.InstallationPath)).InternalServiceName);
            return service.Status;
        }

        Assert.True(new StopAppPoolAction(new DefaultSOLROTIAServerConfiguration(arguments, log)).Execute(), string.Join("; ", log.Errors));
        Assert.Equal(ServiceControllerStatus.Stopped, State());

        Assert.True(new StartAppPoolAction(new DefaultSOLROTIAServerConfiguration(arguments, log)).Execute(), string.Join("; ", log.Errors));
        Assert.Equal(ServiceControllerStatus.Running, State());
    }
}
