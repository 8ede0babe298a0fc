using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business
{
    /// <summary>
    /// Gives every action a logger for its progress and error messages.
    /// </summary>
    internal interface IActionConfiguration
    {
        ILogger Logger { get; }
    }
}
