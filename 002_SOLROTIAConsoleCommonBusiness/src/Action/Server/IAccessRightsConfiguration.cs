using System.ServiceProcess;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Action.Server;

/// <summary>
/// Accounts that run the web application and the scheduler, which are given rights on the
/// installation's files.
/// </summary>
public interface IAccessRightsConfiguration : IActionConfiguration
{
    ProcessModelIdentityType AppPoolIdentityType { get; }

    string AppPoolName { get; }

    string AppPoolUsername { get; }

    string InstallationPath { get; }

    bool IsKestrelInstallation { get; }

    ServiceAccount KestrelServiceAccount { get; }

    string KestrelServiceAccountUsername { get; }

    ServiceAccount SchedulerServiceAccount { get; }

    string SchedulerServiceUsername { get; }

    bool ShouldAddSchedulerRights { get; }
}
