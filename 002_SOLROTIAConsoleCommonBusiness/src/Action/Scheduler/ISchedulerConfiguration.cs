using System;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
/// The scheduler service of an instance and the database row that records it.
/// </summary>
public interface ISchedulerConfiguration : IActionConfiguration
{
    IDatabaseAdapter DatabaseAdapter { get; }

    Guid SchedulerAppId { get; set; }

    SchedulerServiceManager ServiceManager { get; }
}
