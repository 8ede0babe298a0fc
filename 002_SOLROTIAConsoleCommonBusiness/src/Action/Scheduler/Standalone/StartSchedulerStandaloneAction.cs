/*
 * Starts an already installed standalone scheduler. It rejects SQLite configurations, throws when
 * the service is not installed and then starts the service, with no deployment or configuration
 * steps.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;

public class StartSchedulerStandaloneAction(InstallSchedulerStandaloneConfiguration configuration) : BaseAction<InstallSchedulerStandaloneConfiguration>(configuration)
{
    protected override BaseTaskChainStep[] CreateSteps(InstallSchedulerStandaloneConfiguration configuration)
    {
        return 
        [
            new ValidateStandaloneSchedulerDatabase(configuration),
            new CheckSchedulerServiceIsInstalled(configuration),
            new StartSchedulerStep(configuration),
        ];
    }
}
