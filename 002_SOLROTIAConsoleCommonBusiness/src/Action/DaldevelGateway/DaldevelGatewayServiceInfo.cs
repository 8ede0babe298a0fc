namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway;

/// <summary>
/// Constants describing the gateway service.
/// </summary>
public static class DaldevelGatewayServiceInfo
{
    /// <summary>
    /// Default HTTP gateway listener port.
    /// </summary>
    public const int DefaultHttpListenerPort = 7171;

    /// <summary>
    /// Default TCP gateway listener port.
    /// </summary>
    public const int DefaultTcpListenerPort = 8181;

    /// <summary>
    /// The friendly display name of the gateway service.
    /// </summary>
    public const string DisplayName = "Daldevel Gateway";

    /// <summary>
    /// The internal name of the gateway service.
    /// </summary>
    public const string ServiceName = "DaldevelGateway";

    /// <summary>
    /// List of release types for the Daldevel Gateway.
    /// </summary>
    public static readonly List<ReleaseType> GatewayReleaseTypes = [ReleaseType.Current, ReleaseType.Beta];
}
