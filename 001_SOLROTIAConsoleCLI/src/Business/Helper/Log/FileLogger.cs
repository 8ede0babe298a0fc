/*
 * Appends every log message, error and info alike, as one line to a single file, and creates the
 * file's folder before the first write.
 */
using System.IO;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.CLI.Business.Helper.Log
{
    /// <summary>
    /// Provides a file based logger.
    /// </summary>
    public class FileLogger : ILogger
    {
        #region Member(s)
        private readonly string filePath;
        /// <summary>
        /// Caches a successful directory check so later writes skip it. While
        /// FileUtils.EnsureDirectoryExists returns false, this stays false and the check is retried
        /// on the next message.
        /// </summary>
        private bool directoryExists;
        #endregion


        #region Instance Member(s)
        public FileLogger(string filePath)
        {
            this.filePath = filePath;
        }


        public void LogError(string message)
        {
            LogToFile(message);
        }


        public void LogInfo(string message)
        {
            LogToFile(message);
        }
        #endregion


        #region Utility Method(s)
        private void EnsureDirectoryExists()
        {
            if (directoryExists)
            {
                return;
            }

            FileInfo fileInfo = new FileInfo(filePath);
            directoryExists = FileUtils.EnsureDirectoryExists(fileInfo.DirectoryName);
        }


        private void LogToFile(string message)
        {
            EnsureDirectoryExists();

            // AppendAllText creates the file if it is absent, and the trailing newline keeps one
            // entry per line.
            File.AppendAllText(filePath, $"{message}{System.Environment.NewLine}");
        }
        #endregion
    }
}
