/*
 * Builds the stop-server action: a message naming the instance, a basic instance check, stopping
 * the web host and then stopping the scheduler. It has the same shape as the start action.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Server.StopAppPool.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;
using Message = SOLROTIA.Console.Common.Business.Action.Steps.Message;

namespace SOLROTIA.Console.Common.Business.Action.Server.StopAppPool;

/// <summary>
///     Action that stops the application pool of the supplied default SOLROTIA server configuration.
/// </summary>
public class StopAppPoolAction : BaseAction<DefaultSOLROTIAServerConfiguration>
{
    public StopAppPoolAction(DefaultSOLROTIAServerConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Failed to stop server";

    protected override BaseTaskChainStep[] CreateSteps(DefaultSOLROTIAServerConfiguration configuration)
    {
        // The host is stopped before the scheduler, the same last position that the start action
        // gives to starting the scheduler.
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Stopping " + configuration.CurrentInstanceInformation.InstanceName + " server"),
            new CheckInstanceCanDoBasicAction(configuration),
            new StopAppPoolStep(configuration),
            new Scheduler.StopSchedulerStep(configuration)
        };
    }
}
