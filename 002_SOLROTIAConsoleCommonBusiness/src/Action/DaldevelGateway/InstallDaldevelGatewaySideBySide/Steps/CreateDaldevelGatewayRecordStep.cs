/*
 * Inserts a gateway record through the configured database adapter, using the gateway id, server
 * name, description, external URL text and TCP listener port.
 */
using System;
using System.Data.SqlClient;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide.Steps;

internal class CreateDaldevelGatewayRecordStep : InstallDaldevelGatewaySideBySideStep
{
    public CreateDaldevelGatewayRecordStep(IInstallDaldevelGatewaySideBySideConfiguration config) : base(config)
    {
    }

    protected override bool Run()
    {
        LogInfo("Creating Daldevel Gateway record...");
        // A failed insert logs only a warning. The step still logs done and returns true, so the
        // chain continues without the record.
        if (!Configuration.DatabaseAdapter.InsertDaldevelGateway(Configuration.GatewayId, Configuration.GatewayServerName, Configuration.GatewayServerDescription, Configuration.GatewayExternalUrl.ToString(), Configuration.GatewayTcpListenerPort))
        {
            LogWarning("Daldevel Gateway can't be created. It will be possible to create it manually via the Daldevel Server web interface later.");
        }

        LogDone();

        return true;
    }
}
