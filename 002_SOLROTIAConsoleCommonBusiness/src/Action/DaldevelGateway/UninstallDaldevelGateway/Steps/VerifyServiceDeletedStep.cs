/*
 * Waits up to 15000 ms for the DaldevelGateway service to be removed, and the step is built with
 * neverFails set to true. It returns true once the service is gone. If the service still exists
 * after the wait, it logs a warning about open handles and returns false.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway.Steps;

internal class VerifyServiceDeletedStep : UninstallDaldevelGatewayStep
{
    public VerifyServiceDeletedStep(UninstallDaldevelGatewayConfiguration config) : base(config, neverFails: true)
    {
    }

    protected override bool Run()
    {
        bool isFullyRemoved = ServiceHelper.WaitForServiceDeletion("DaldevelGateway", 15000);
        if (isFullyRemoved)
        {
            LogInfo("Daldevel Gateway service has been fully removed.");
            return true;
        }
        else
        {
            LogWarning("The service is marked for deletion but not yet fully removed. It will be removed after all open handles are closed (close services.msc, Task Manager, etc.).");
            return false;
        }
    }
}
