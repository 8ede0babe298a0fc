/*
 * Builds the start-server action: a message naming the instance, a basic instance check, starting
 * the web host and then starting the scheduler. The stop action has the same shape and also lists
 * the scheduler last.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Server.StartAppPool.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using Message = SOLROTIA.Console.Common.Business.Action.Steps.Message;

namespace SOLROTIA.Console.Common.Business.Action.Server.StartAppPool;

/// <summary>
///     Action that starts the application pool of the supplied default SOLROTIA server configuration.
/// </summary>
public class StartAppPoolAction : BaseAction<DefaultSOLROTIAServerConfiguration>
{
    public StartAppPoolAction(DefaultSOLROTIAServerConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Failed to start server";

    /// <summary>
    /// The instance name is read when the steps are built, so the message shows the name as it was
    /// at that moment.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(DefaultSOLROTIAServerConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Starting " + configuration.CurrentInstanceInformation.InstanceName + " server"),
            new CheckInstanceCanDoBasicAction(configuration),
            new StartAppPoolStep(configuration),
            new Scheduler.StartSchedulerStep(configuration)
        };
    }
}
