using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Exceptions;

namespace SOLROTIA.Console.Common.Business.Action.Scheduler;

/// <summary>
///     Step to check whether stop service can be performed
/// </summary>
public class CheckSchedulerServiceCanStop : TaskChainStep<SchedulerConfiguration<SOLROTIACommandArguments>>
{
    /// <summary>
    ///     Step to check whether stop service can be performed
    /// </summary>
    public CheckSchedulerServiceCanStop(SchedulerConfiguration<SOLROTIACommandArguments> configuration) : base(configuration)
    {
    }

    /// <summary>
    ///     Executed the action
    /// </summary>
    protected override bool Run()
    {
        // Uses the shared basic-action check, which is stricter than the start check's validity
        // test.
        if (!CheckInstanceCanDoBasicAction.Run(this.Configuration))
        {
            throw new SolrotiaException("Current Instance is invalid");
        }

        // Stopping needs an installed service; the exception carries the instance name for
        // reporting.
        if (!this.Configuration.ServiceManager.IsInstalled)
        {
            throw new SolrotiaException("Scheduler service is not installed")
            {
                InstanceName = this.Configuration.CurrentInstanceName
            };
        }

        return true;
    }
}
