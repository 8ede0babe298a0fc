/*
 * Guard step used by the start and stop actions. When the service manager reports that the service
 * is not installed, it throws a SolrotiaException instead of returning false, which stops the
 * chain; otherwise it succeeds.
 */
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Standalone.Steps
{
    public class CheckSchedulerServiceIsInstalled : TaskChainStep<InstallSchedulerStandaloneConfiguration>
    {
        public CheckSchedulerServiceIsInstalled(InstallSchedulerStandaloneConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            // Reading ServiceManager builds the lazy manager from SchedulerSettings, which first
            // resolves InstallationPath.
            if (!Configuration.ServiceManager.IsInstalled)
            {
                throw new SolrotiaException("Scheduler service is not installed");
            }

            return true;
        }
    }
}
