/*
 * Static helpers for gateway setup: a default port for HTTP or HTTPS, whether the
 * "DaldevelGateway" service is registered, whether a file looks like a PFX or P12 certificate, and
 * parsing of a release type.
 */
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;

namespace SOLROTIA.Console.Common.Business.Helper;

public class DaldevelGatewayHelper
{
    /// <summary>
    /// The protocol is matched ignoring case. Any protocol other than http or https gives null.
    /// </summary>
    public static string? GetProtocolDefaultPort(string protocol)
    {
        return protocol.ToLowerInvariant() switch
        {
            "https" => "443",
            "http" => "80",
            _ => null,
        };
    }

    public static bool IsInstalled()
    {
        var serviceHelper = new ServiceHelper("DaldevelGateway");
        return serviceHelper.IsRegistered;
    }

    public static bool IsPfxFile(string? filePath)
    {
        // A null path gives false, and either extension is matched ignoring case.
        return filePath?.EndsWith(".pfx", StringComparison.CurrentCultureIgnoreCase) == true ||
            filePath?.EndsWith(".p12", StringComparison.CurrentCultureIgnoreCase) == true;
    }

    public static bool IsProtocolHttps(string protocol)
    {
        return protocol.ToLowerInvariant() == "https";
    }

    public static ReleaseType ParseGatewayReleaseType(string value)
    {
        // Parses ignoring case. A value that cannot be parsed, or a type not in
        // GatewayReleaseTypes, falls back to Current.
        if (Enum.TryParse(value, true, out ReleaseType releaseType) &&
            DaldevelGatewayServiceInfo.GatewayReleaseTypes.Contains(releaseType))
        {
            return releaseType;
        }

        return ReleaseType.Current;
    }
}
