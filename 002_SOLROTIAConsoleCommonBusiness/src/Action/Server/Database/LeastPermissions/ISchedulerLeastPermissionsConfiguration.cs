namespace SOLROTIA.Console.Common.Business.Action.Server.Database.LeastPermissions;

/// <summary>
/// Least permissions of the database user the scheduler runs as.
/// </summary>
public interface ISchedulerLeastPermissionsConfiguration : ILeastPermissionsConfiguration
{
    string SchedulerDBUser { get; }
}
