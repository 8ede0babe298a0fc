using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Manager
{
    /// <summary>
    /// Builds the loggers of the console: each one writes to the application log file, tagged
    /// with its context, and to the extra logger given, if any.
    /// </summary>
    public static class LogManager
    {
        public static LogHelper GetLogger()
        {
            return GetLogHelper(null);
        }

        public static LogHelper GetLogger(string context)
        {
            return GetLogHelper(context);
        }

        public static LogHelper GetLogger(ILogger logger)
        {
            return GetLogger(null, logger);
        }

        public static LogHelper GetLogger(string context, ILogger logger)
        {
            var logHelper = GetLogHelper(context);
            logHelper.Add(logger);
            return logHelper;
        }

        public static LogHelper GetLogHelper(string context)
        {
            var logHelper = new LogHelper();
            logHelper.Add(new GeneralAppFileLogger(context));
            return logHelper;
        }
    }
}
