using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall;

/// <summary>
///     Class representing the configuration for the uninstallation of SOLROTIA Scheduler
/// </summary>
public class UninstallSchedulerConfiguration : SchedulerConfiguration<SOLROTIACommandArguments>, IUninstallServiceConfiguration
{
    /// <summary>
    ///     Class representing the configuration for the uninstallation of SOLROTIA Scheduler
    /// </summary>
    public UninstallSchedulerConfiguration(SOLROTIACommandArguments arguments, ILogger logger) : base(arguments, logger)
    {
    }
}
