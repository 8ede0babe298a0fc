/*
 * Runs the pre-install check as two chained steps. The first loads the check definitions into the
 * shared configuration, and the second evaluates them, so the order matters because evaluation
 * reads what loading stored.
 */
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;

public class PreInstallCheckAction : BaseAction<PreInstallCheckConfiguration>
{
    public PreInstallCheckAction(PreInstallCheckConfiguration configuration) : base(configuration)
    {
    }

    protected override BaseTaskChainStep[] CreateSteps(PreInstallCheckConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new LoadPreInstallChecks(configuration),
            new EvaluatePreInstallChecks(configuration)
        };
    }
}
