/*
 * Starts the DaldevelGateway Windows service as one step in a task chain, built on the MSI-install
 * configuration base.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallMsiDaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway.Steps;

internal class StartGatewayServiceStep : InstallMsiDaldevelGatewayStep
{
    public StartGatewayServiceStep(IInstallMsiDaldevelGatewayConfiguration config) : base(config)
    {
    }

    protected override bool Run()
    {
        LogInfo("Starting Daldevel Gateway service...");

        var serviceHelper = new ServiceHelper("DaldevelGateway");
        // No timeout is passed here, unlike the stop step, so how long this waits depends on
        // ServiceHelper's default. A false result logs an error and fails the step.
        if (!serviceHelper.Start())
        {
            Logger.LogError("Failed to start Daldevel Gateway service");
            return false;
        }

        LogDone();
        return true;
    }
}
