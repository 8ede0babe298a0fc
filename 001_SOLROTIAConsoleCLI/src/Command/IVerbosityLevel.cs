/*
 * Exposes a read-only integer verbosity level for command handling.
 */
namespace SOLROTIA.Console.CLI.Command
{
    interface IVerbosityLevel
    {
        #region Properties

        int VerbosityLevel { get; }

        #endregion
    }
}
