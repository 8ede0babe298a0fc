using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Install;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Start;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Stop;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Windows;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

/// <summary>
/// The scheduler commands of the command-line program on an instance's scheduler service.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class SchedulerJobsTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();
    private readonly HostStandInCollection.Log log = new();
    private readonly SOLROTIACommandArguments arguments;

    public SchedulerJobsTests()
    {
        BrarovanConsoleServiceRegistry.Register();
        arguments = new SOLROTIACommandArguments { SOLROTIAPath = instance.SiteName };
    }

    public void Dispose()
    {
        if (Scheduler().IsInstalled)
        {
            ServiceInstallerManager.Uninstall(new SchedulerSettings(new IISInstanceManager(log).GetInstance(instance.SiteName)).ServiceName());
        }

        instance.Dispose();
    }

    private Scheduler Scheduler() => new IISInstanceManager(log).GetInstance(instance.SiteName).Scheduler;

    [Fact]
    public void Install_RegistersTheService_ThatStartStopAndUninstallThenReach()
    {
        // The install goes on to grant the service account read access to the encryption file, which Mono's file
        // access API does not implement; the service is registered before that.
        new InstallSchedulerAction(new InstallSchedulerConfiguration(new InstallSchedulerArguments { SOLROTIAPath = instance.SiteName, AcceptEula = true }, log)).Execute();
        Assert.True(Scheduler().IsInstalled, string.Join("; ", log.Errors));

        Assert.True(new StartSchedulerAction(new SchedulerConfiguration<SOLROTIACommandArguments>(arguments, log)).Execute(), string.Join("; ", log.Errors));
        Assert.True(Scheduler().IsRunning);

        Assert.True(new StopSchedulerAction(new SchedulerConfiguration<SOLROTIACommandArguments>(arguments, log)).Execute(), string.Join("; ", log.Errors));
        Assert.False(Scheduler().IsRunning);

        var service = new ServiceHelper(new SchedulerSettings(new IISInstanceManager(log).GetInstance(instance.SiteName)).ServiceName());
        Assert.True(service.Start() && service.Stop());
        Assert.False(service.IsRunning);

        Assert.True(new UninstallSchedulerAction(new UninstallSchedulerConfiguration(arguments, log)).Execute(), string.Join("; ", log.Errors));
        Assert.False(Scheduler().IsInstalled);
    }
}
