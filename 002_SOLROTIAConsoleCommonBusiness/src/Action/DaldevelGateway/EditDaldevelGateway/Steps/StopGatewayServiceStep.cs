/*
 * Stops the DaldevelGateway Windows service as one step in a task chain, waiting up to 60000 ms
 * for it to stop.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.EditDaldevelGateway.Steps;

internal class StopGatewayServiceStep : InstallMsiDaldevelGatewayStep
{
    public StopGatewayServiceStep(IInstallMsiDaldevelGatewayConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Stopping Daldevel Gateway service...");

        var serviceHelper = new ServiceHelper("DaldevelGateway");
        // If the stop fails, an error is logged and the step returns false; LogDone runs only
        // after a successful stop.
        if (!serviceHelper.Stop(60000))
        {
            Logger.LogError("Failed to stop Daldevel Gateway service");
            return false;
        }

        LogDone();
        return true;
    }
}
