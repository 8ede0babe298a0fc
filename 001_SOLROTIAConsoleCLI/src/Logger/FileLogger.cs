/*
 * Appends each message as its own line to a single file, creating the containing directory before
 * the first write. Errors, info and warnings share one path with no level prefix, and exceptions
 * log their full ToString only in debug mode, otherwise just the message.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Logger
{
    public class FileLogger : ILogger
    {
        public bool DebugMode { get; set; }

        private readonly String filePath;

        /// <summary>
        /// Caches the helper's result so the directory check runs once; if the helper returns
        /// false, it is retried on every write.
        /// </summary>
        private bool directoryExists;

        public FileLogger(String filePath)
        {
            this.filePath = filePath;
        }

        public void LogError(String message)
        {
            LogToFile(message);
        }

        public void LogError(Exception ex)
        {
            LogError(DebugMode ? ex.ToString() : ex.Message);
        }

        public void LogInfo(String message)
        {
            LogToFile(message);
        }

        public void LogWarning(String message)
        {
            LogToFile(message);
        }

        private void EnsureDirectoryExists()
        {
            if (directoryExists)
            {
                return;
            }

            var fileInfo = new FileInfo(filePath);
            directoryExists = FileUtils.EnsureDirectoryExists(fileInfo.DirectoryName);
        }

        private void LogToFile(String message)
        {
            EnsureDirectoryExists();
            File.AppendAllText(filePath, message + Environment.NewLine);
        }
    }
}
