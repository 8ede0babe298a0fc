/*
 * Stops the standalone scheduler. It throws if the service is not installed and then stops it, and
 * unlike install and start it runs no SQLite check.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;

public class StopSchedulerStandaloneAction(InstallSchedulerStandaloneConfiguration configuration) : BaseAction<InstallSchedulerStandaloneConfiguration>(configuration)
{
    protected override BaseTaskChainStep[] CreateSteps(InstallSchedulerStandaloneConfiguration configuration)
    {
        return 
        [
            new CheckSchedulerServiceIsInstalled(configuration),
            new StopSchedulerStep(configuration)
        ];
    }
}
