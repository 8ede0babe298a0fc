using System;
using System.Globalization;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Helper.Log
{
    /// <summary>
    /// Appends timestamped lines to the application's own log file (FileLocationHelper.LogFileName),
    /// each tagged with its level and the context the logger was created for.
    /// </summary>
    public class GeneralAppFileLogger : ILogger
    {
        private static readonly object FileLock = new object();
        private readonly string context;

        public GeneralAppFileLogger(string context = null)
        {
            this.context = context;
        }

        public bool DebugMode { get; set; }

        public void LogError(Exception ex)
        {
            LogError(DebugMode ? ex?.ToString() : ex?.Message);
        }

        public void LogError(string message)
        {
            Write("ERROR", message);
        }

        public void LogInfo(string message)
        {
            Write("INFO", message);
        }

        public void LogWarning(string message)
        {
            Write("WARN", message);
        }

        private void Write(string level, string message)
        {
            var line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}]{2} {3}{4}",
                DateTime.Now, level, string.IsNullOrEmpty(context) ? string.Empty : $" [{context}]", message, Environment.NewLine);

            // A log line that cannot be written is dropped; logging never stops the caller.
            try
            {
                var fileName = FileLocationHelper.LogFileName;
                lock (FileLock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    File.AppendAllText(fileName, line);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }
}
