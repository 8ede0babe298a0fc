/*
 * Uninstalls the standalone scheduler. It shows a message, removes the service through the shared
 * uninstall step and then empties the installation directory while keeping the folder. No database
 * validation runs first.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps;
using SOLROTIA.Console.Common.Business.Action.Scheduler.Uninstall.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone;

public class UninstallSchedulerStandaloneAction(InstallSchedulerStandaloneConfiguration configuration) : BaseAction<InstallSchedulerStandaloneConfiguration>(configuration)
{
    protected override BaseTaskChainStep[] CreateSteps(InstallSchedulerStandaloneConfiguration configuration)
    {
        return
        [
            new Message(configuration, "Uninstalling Scheduler Service..."),
            new UninstallService<InstallSchedulerStandaloneConfiguration>(configuration, false),
            new DeleteInstallationFilesStep(configuration)
        ];
    }
}
