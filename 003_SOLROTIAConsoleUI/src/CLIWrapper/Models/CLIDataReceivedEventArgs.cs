/*
 * Carries one nonblank line of process output and whether it came from standard output
 * (Information) or standard error (Error).
 */
using System;
using SOLROTIA.Console.UI.CLIWrapper.Enums;

namespace SOLROTIA.Console.UI.CLIWrapper.Models
{
    public class CLIDataReceivedEventArgs : EventArgs
    {
        public string Data { get; set; }
        public OutputType OutputType { get; set; }
    }
}
