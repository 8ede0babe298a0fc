using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;

/// <summary>
/// The scheduler service to remove, and the database that records it.
/// </summary>
public interface IUninstallServiceConfiguration
{
    string CurrentInstanceName { get; }

    IDatabaseAdapter DatabaseAdapter { get; }

    SchedulerServiceManager ServiceManager { get; }
}
