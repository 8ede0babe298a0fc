using System;
using Daldevel.RemoteDesktopManager.Business;

namespace SOLROTIA.Console.CLI.Business.Helper.Log
{
    /// <summary>
    /// Counts errors so a caller can detect failures and reset the count between steps.
    /// </summary>
    class LogHelper
    {
        public int ErrorCount { get; private set; }

        private event Action<string> LogErrorHandlers;
        private event Action<string> LogInfoHandlers;

        public void AddLogger(ILogger logger)
        {
            LogErrorHandlers += logger.LogError;
            LogInfoHandlers += logger.LogInfo;
        }

        public void LogError(string message)
        {
            ErrorCount++;
            LogErrorHandlers?.Invoke(message);
        }

        public void LogInfo(string message)
        {
            LogInfoHandlers?.Invoke(message);
        }

        public void ResetErrorCount()
        {
            ErrorCount = 0;
        }
    }
}
