using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Helper.Log
{
    /// <summary>
    /// Logger that passes every message on to the loggers added to it, and counts errors so a
    /// caller can detect failures and reset the count between steps.
    /// </summary>
    public class LogHelper : ILogger
    {
        private readonly List<ILogger> loggers = new List<ILogger>();
        private bool debugMode;

        public int ErrorCount { get; private set; }

        /// <summary>
        /// Setting it also sets it on every logger already added; loggers added later take the
        /// current value.
        /// </summary>
        public bool DebugMode
        {
            get => debugMode;
            set
            {
                debugMode = value;
                foreach (var logger in loggers)
                {
                    logger.DebugMode = value;
                }
            }
        }

        public void Add(ILogger logger)
        {
            if (logger == null || ReferenceEquals(logger, this))
            {
                return;
            }

            logger.DebugMode = debugMode;
            loggers.Add(logger);
        }

        public void LogError(Exception ex)
        {
            ErrorCount++;
            loggers.ForEach(l => l.LogError(ex));
        }

        public void LogError(string message)
        {
            ErrorCount++;
            loggers.ForEach(l => l.LogError(message));
        }

        public void LogInfo(string message)
        {
            loggers.ForEach(l => l.LogInfo(message));
        }

        public void LogWarning(string message)
        {
            loggers.ForEach(l => l.LogWarning(message));
        }

        public void ResetErrorCount()
        {
            ErrorCount = 0;
        }
    }
}
