/*
 * Two kinds of output: informational or error.
 */
namespace SOLROTIA.Console.UI.CLIWrapper.Enums
{
    public enum OutputType
    {
        Information,
        Error
    }
}
