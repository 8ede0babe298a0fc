/*
 * Logger that always sends errors to the console through CliOutput.Error. Info and warning
 * messages are printed only when the logger was built with verbose set.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Logger
{
    internal class ConsoleLogger : ILogger
    {
        public ConsoleLogger(bool verbose)
        {
            Verbose = verbose;
        }

        public bool DebugMode { get; set; }

        private bool Verbose { get; }
        
        public void LogError(string message)
        {
            CliOutput.Error(message);
        }

        public void LogError(Exception ex)
        {
            // With DebugMode on, the full exception text, including the stack trace, is logged;
            // otherwise only its message is.
            LogError(DebugMode ? ex.ToString() : ex.Message);
        }

        public void LogInfo(string message)
        {
            if (!Verbose)
            {
                return;
            }
            
            CliOutput.WriteLine(message);
        }

        public void LogWarning(string message)
        {
            if (!Verbose)
            {
                return;
            }

            CliOutput.WriteLine(message);
        }
    }
}
