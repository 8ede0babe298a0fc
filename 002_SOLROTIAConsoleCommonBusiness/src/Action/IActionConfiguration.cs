using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Action;

/// <summary>
/// Gives every action a logger for its progress and error messages, and the arguments of the
/// command it runs for.
/// </summary>
public interface IActionConfiguration
{
    SOLROTIACommandArguments Arguments { get; }

    ILogger Logger { get; }
}
