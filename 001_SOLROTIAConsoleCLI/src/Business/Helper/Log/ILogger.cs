/*
 * Logging contract with one method for error text and one for informational text.
 */
namespace SOLROTIA.Console.CLI.Business.Helper.Log
{
    interface ILogger
    {
        void LogError(string message);
        void LogInfo(string message);
    }
}
