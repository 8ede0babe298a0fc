using System;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGatewaySideBySide
{
    /// <summary>
    /// The gateway installed beside a server, and the record that registers it in the server's
    /// database.
    /// </summary>
    public interface IInstallDaldevelGatewaySideBySideConfiguration : IActionConfiguration
    {
        IDatabaseAdapter DatabaseAdapter { get; }

        Uri GatewayExternalUrl { get; }

        Guid GatewayId { get; }

        string GatewayServerDescription { get; }

        string GatewayServerName { get; }

        int GatewayTcpListenerPort { get; }
    }
}
