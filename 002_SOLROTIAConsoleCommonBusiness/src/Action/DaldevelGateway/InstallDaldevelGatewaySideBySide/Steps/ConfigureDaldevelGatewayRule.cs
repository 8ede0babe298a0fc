using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide.Steps;

/// <summary>
/// Adds to the instance's web.config the rewrite rule that forwards gateway requests to the
/// gateway's HTTP listener on this machine. An instance without web.config is left as it is.
/// </summary>
internal class ConfigureDaldevelGatewayRule : TaskChainStep<InstallDaldevelGatewaySideBySideConfiguration>
{
    public ConfigureDaldevelGatewayRule(InstallDaldevelGatewaySideBySideConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Configuring the rewrite rules for Daldevel Gateway...");

        var instance = Configuration.CurrentInstanceInformation;
        var webConfigHelper = new WebConfigHelper(instance.WebSiteName, instance.WebApplicationFullName, instance.InstallationPath, Logger);
        webConfigHelper.SetDaldevelGatewayRewriteRule(Configuration.Arguments.GatewayHttpListenerPort);

        LogDone();
        return true;
    }
}
