/*
 * Evaluates the loaded pre-install checks against the configured context. If the configuration or
 * the loaded information is null, the step passes by returning true.
 */
namespace SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck.Steps;

public class EvaluatePreInstallChecks : TaskChainStep<IPreInstallConfiguration>
{
    public EvaluatePreInstallChecks(IPreInstallConfiguration configuration) : base(configuration, false, null)
    {
    }

    protected override bool Run()
    {
        return this.Configuration?.PreInstallInformation?.RunPreInstallChecks(this.Configuration.PreInstallCheckContext) ?? true;
    }
}
