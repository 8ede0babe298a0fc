/*
 * Carries a finished process's exit code and the output text collected before it exited.
 */
using System;

namespace SOLROTIA.Console.UI.CLIWrapper.Models
{
    public class CLIExitedEventArgs : EventArgs
    {
        public string Data { get; set; }
        public int ExitCode { get; set; }
    }
}
