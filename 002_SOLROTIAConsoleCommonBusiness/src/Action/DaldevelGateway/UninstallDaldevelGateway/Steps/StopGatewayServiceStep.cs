/*
 * Before uninstall, stops the DaldevelGateway service only if it is both registered and running.
 * If it is unregistered or already stopped, the step logs that and returns true.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway.Steps;

internal class StopGatewayServiceStep : UninstallDaldevelGatewayStep
{
    public StopGatewayServiceStep(UninstallDaldevelGatewayConfiguration config) : base(config, false)
    {
    }

    protected override bool Run()
    {
        var serviceHelper = new ServiceHelper("DaldevelGateway");

        if (!serviceHelper.IsRegistered)
        {
            LogInfo("Daldevel Gateway service is not registered, skipping stop.");
            return true;
        }

        if (!serviceHelper.IsRunning)
        {
            LogInfo("Daldevel Gateway service is already stopped.");
            return true;
        }

        LogInfo("Stopping Daldevel Gateway service before uninstall...");
        // Stopping and checking that the process has exited is capped at 30000 ms. A false result
        // fails the step and tells the user to close applications holding the service.
        if (!serviceHelper.StopAndVerifyProcessExit(30000))
        {
            LogError("Failed to stop the Daldevel Gateway service. Please close any applications using the service and try again.");
            return false;
        }

        LogInfo("Daldevel Gateway service stopped successfully.");
        return true;
    }
}
