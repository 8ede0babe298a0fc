using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action.DaldevelGateway.UninstallDaldevelGateway;

/// <summary>
/// Uninstall gateway server.
/// </summary>
public class UninstallDaldevelGatewayConfiguration : IActionConfiguration
{
    /// <summary>
    /// Class Constructor.
    /// </summary>
    /// <param name="arguments">Console arguments.</param>
    /// <param name="logger">Logger instance.</param>
    public UninstallDaldevelGatewayConfiguration(SOLROTIACommandArguments arguments, ILogger logger)
    {
        // This configuration only carries the arguments and the logger. The uninstall needs no
        // other settings.
        Arguments = arguments;
        Logger = logger;
    }

    /// <summary>
    /// Console arguments.
    /// </summary>
    public SOLROTIACommandArguments Arguments { get; }

    /// <summary>
    /// Log.
    /// </summary>
    public ILogger Logger { get; }

    SOLROTIACommandArguments IActionConfiguration.Arguments => Arguments;
}
