/*
 * Builds the scheduler stop action as a check followed by the stop step, run in array order.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Stop;

/// <summary>
///     SOLROTIA Scheduler stop action
/// </summary>
public class StopSchedulerAction : BaseAction<SchedulerConfiguration<SOLROTIACommandArguments>>
{
    /// <summary>
    ///     SOLROTIA Scheduler stop action
    /// </summary>
    public StopSchedulerAction(SchedulerConfiguration<SOLROTIACommandArguments> configuration) : base(configuration)
    {
    }

    /// <summary>
    /// The check rejects an invalid instance or an uninstalled service before StopSchedulerStep can
    /// treat that case as success.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(SchedulerConfiguration<SOLROTIACommandArguments> configuration)
    {
        return
        [
            new CheckSchedulerServiceCanStop(configuration),
            new StopSchedulerStep(configuration)
        ];
    }
}
