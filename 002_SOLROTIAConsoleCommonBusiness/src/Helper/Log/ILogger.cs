/*
 * Logging contract with info, warning and error levels. An error can be given as an exception or
 * as text, and a settable debug flag is included.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Helper.Log
{
    public interface ILogger
    {
        bool DebugMode { get; set; }

        void LogError(Exception ex);
        void LogError(string message);
        void LogInfo(string message);
        void LogWarning(string message);
    }
}
