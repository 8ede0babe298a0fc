/*
 * Sends log messages to the console through CliOutput. Errors are always written, while
 * informational messages appear only when the logger was built in verbose mode.
 */
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Helper.Log
{
    internal class ConsoleLogger : ILogger
    {
        public ConsoleLogger(bool verbose)
        {
            Verbose = verbose;
        }


        private bool Verbose { get; }


        public void LogError(string message)
        {
            CliOutput.Error(message, false);
        }


        public void LogInfo(string message)
        {
            // Non-verbose runs drop info messages silently.
            if (!Verbose)
            {
                return;
            }

            CliOutput.WriteLine(message);
        }
    }
}
