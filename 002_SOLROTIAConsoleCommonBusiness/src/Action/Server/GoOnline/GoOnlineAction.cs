/*
 * Brings an instance online as a chain of steps: announce, check that the instance can do basic
 * actions, remove the offline page, then start the scheduler.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Action.Server.GoOnline.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.GoOnline;

public class GoOnlineAction : BaseAction<DefaultSOLROTIAServerConfiguration>
{
    public GoOnlineAction(DefaultSOLROTIAServerConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Failed to go online";

    protected override BaseTaskChainStep[] CreateSteps(DefaultSOLROTIAServerConfiguration configuration)
    {
        // This reverses the offline chain: the page is removed first, then the scheduler is
        // started.
        return new BaseTaskChainStep[]
        {
            new Message(configuration, $"{configuration.CurrentInstanceName} going online..."),
            new CheckInstanceCanDoBasicAction(configuration),
            new GoOnlineStep(configuration),
            new StartSchedulerStep(configuration),
        };
    }
}
