/*
 * Builds the scheduler start action as two steps run in array order: a check that throws if the
 * instance is invalid or the service is not installed, then the start step.
 */
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Argument;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler.Start;

/// <summary>
///     SOLROTIA Scheduler start action
/// </summary>
public class StartSchedulerAction : BaseAction<SchedulerConfiguration<SOLROTIACommandArguments>>
{
    /// <summary>
    ///     SOLROTIA Scheduler start action
    /// </summary>
    public StartSchedulerAction(SchedulerConfiguration<SOLROTIACommandArguments> configuration) : base(configuration)
    {
    }

    /// <summary>
    /// The check comes first so that an invalid instance or a missing service is reported before
    /// any start is attempted.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(SchedulerConfiguration<SOLROTIACommandArguments> configuration)
    {
        return new BaseTaskChainStep[]
        {
            new CheckSchedulerServiceCanStart(configuration),
            new StartSchedulerStep(configuration)
        };
    }
}
