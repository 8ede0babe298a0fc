/*
 * Takes an instance offline as a chain of steps: announce, check that the instance can do basic
 * actions, put the offline page in place, then stop the scheduler.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.GoOffline.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.GoOffline;

public class GoOfflineAction : BaseAction<DefaultSOLROTIAServerConfiguration>
{
    public GoOfflineAction(DefaultSOLROTIAServerConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Failed to go offline";

    protected override BaseTaskChainStep[] CreateSteps(DefaultSOLROTIAServerConfiguration configuration)
    {
        // The offline page is put in place before the scheduler is stopped.
        return new BaseTaskChainStep[]
        {
            new Message(configuration, $"{configuration.CurrentInstanceName} going offline..."),
            new CheckInstanceCanDoBasicAction(configuration),
            new GoOfflineStep(configuration),
            new StopSchedulerStep(configuration)
        };
    }
}
