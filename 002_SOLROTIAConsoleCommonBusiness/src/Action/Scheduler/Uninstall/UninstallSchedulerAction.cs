/*
 * Builds the scheduler uninstall action in three ordered steps: a progress message, a basic check
 * of the instance, and the service uninstall. FailedActionMessage supplies the text for a failed
 * run.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall;

/// <summary>
///     SOLROTIA Scheduler uninstall action
/// </summary>
public class UninstallSchedulerAction : BaseAction<UninstallSchedulerConfiguration>
{
    /// <summary>
    ///     SOLROTIA Scheduler uninstall action
    /// </summary>
    public UninstallSchedulerAction(UninstallSchedulerConfiguration configuration) : base(configuration)
    {
    }

    /// <summary>
    ///     Failed action message
    /// </summary>
    public override string FailedActionMessage => "Scheduler Service Uninstallation failed.";

    /// <summary>
    /// The instance check runs before UninstallService. UninstallService is created with neverFails
    /// false, so its exceptions are not suppressed.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(UninstallSchedulerConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Uninstalling Scheduler Service..."),
            new CheckInstanceCanDoBasicAction(configuration),
            new UninstallService<UninstallSchedulerConfiguration>(configuration, false)
        };
    }
}
