using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;

/// <summary>
/// Writes the gateway's settings (identity, listeners, recording path, provisioner key and HTTPS
/// certificate), so the service reads them when it starts next.
/// </summary>
internal class ConfigureGatewayServiceStep : InstallDaldevelGatewayStep
{
    public ConfigureGatewayServiceStep(IInstallDaldevelGatewayConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    protected override bool Run()
    {
        LogInfo("Configuring Daldevel Gateway service...");

        var gatewayManager = new DaldevelGatewayManager();
        gatewayManager.SaveConfiguration(Configuration);
        LogInfo($"Daldevel Gateway settings saved in '{gatewayManager.GatewayFolder}'.");

        LogDone();
        return true;
    }
}
