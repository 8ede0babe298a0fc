using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;

namespace Daldevel.Utils
{
    internal static class FileUtils
    {
        public static bool CopyFiles(string sourceFileOrDirectoryPath, string destinationFileOrDirectoryPath)
        {
            if (String.IsNullOrEmpty(sourceFileOrDirectoryPath) || String.IsNullOrEmpty(destinationFileOrDirectoryPath))
            {
                return false;
            }

            var oldSourceFileOrDirectoryPath = sourceFileOrDirectoryPath;
            var isSourceDirectory = false;
            
            if (Directory.Exists(sourceFileOrDirectoryPath))
            {
                isSourceDirectory = true;
                
                CreateDirectory(destinationFileOrDirectoryPath);
                
                foreach (var filePath in Directory.GetFileSystemEntries(sourceFileOrDirectoryPath))
                {
                    CopyFiles(filePath, destinationFileOrDirectoryPath + "\\" + Path.GetFileName(filePath));
                }
            }
            
            if (!isSourceDirectory)
            {
                try
                {
                    SetFileReadOnly(destinationFileOrDirectoryPath, false);

                    CreateDirectory(Path.GetDirectoryName(destinationFileOrDirectoryPath));
                    
                    File.Copy(oldSourceFileOrDirectoryPath, destinationFileOrDirectoryPath, true);
                }
                catch
                {
                    return false;
                }
            }
            
            return true;
        }
        
        public static string Combine(params string[] paths)
        {
            return Path.Combine(paths.Where(p => p != null).ToArray());
        }

        public static bool CreateDirectory(string path, bool catchExceptions = false)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            path = Environment.ExpandEnvironmentVariables(path);

            if (Directory.Exists(path))
            {
                return false;
            }

            if (catchExceptions)
            {
                try
                {
                    Directory.CreateDirectory(path);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            Directory.CreateDirectory(path);
            return true;
        }

        public static bool DeleteDirectory(string path, bool deleteStartingDirectory = true, bool recursive = true, 
            bool deleteSubDirectories = true, bool throwError = true, string[] excludingFiles = null, string[] includingFiles = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                return false;
            }

            path = Environment.ExpandEnvironmentVariables(path);

            if (!File.Exists(path) && !Directory.Exists(path))
            {
                return true;
            }

            if (excludingFiles == null)
            {
                excludingFiles = new string[0];
            }

            if (includingFiles == null)
            {
                includingFiles = new string[0];
            }

            var filePaths = Directory.GetFiles(path);

            foreach (var filePath in filePaths)
            {
                try
                {
                    var fileName = Path.GetFileName(filePath);

                    if ((excludingFiles.Length > 0) && (Array.IndexOf(excludingFiles, fileName) > -1))
                    {
                        continue;
                    }

                    if (includingFiles.Length == 0)
                    {
                        File.Delete(filePath);
                    }

                    if (Array.IndexOf(includingFiles, fileName) > -1)
                    {
                        File.Delete(filePath);
                    }
                }
                catch (Exception)
                {
                    if (throwError)
                    {
                        throw;
                    }

                    return false;
                }
            }

            var subDirectoryPaths = Directory.GetDirectories(path);
            if (recursive)
            {
                foreach (var subDirectory in subDirectoryPaths)
                {
                    if (Directory.Exists(subDirectory))
                    {
                        DeleteDirectory(subDirectory, deleteSubDirectories, true, deleteSubDirectories, throwError, excludingFiles, includingFiles);
                    }
                }
            }

            if (deleteStartingDirectory)
            {
                try
                {
                    Directory.Delete(path);
                }
                catch (Exception)
                {
                    if (throwError)
                    {
                        throw;
                    }
                }
            }

            return true;
        }

        public static bool DeleteDirectory(string path, bool ignoreMissingDirectory, bool doNotDeleteRoot)
        {
            if (!Directory.Exists(Environment.ExpandEnvironmentVariables(path ?? string.Empty)))
            {
                return ignoreMissingDirectory;
            }

            return DeleteDirectory(path, !doNotDeleteRoot, throwError: false);
        }

        /// <summary>
        /// Creates the directory when it is missing; true only when this call created it.
        /// </summary>
        public static bool EnsureDirectoryExists(string path)
        {
            return CreateDirectory(path);
        }

        public static bool Exists(string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(Environment.ExpandEnvironmentVariables(path));
        }

        public static bool FileIsReadOnly(string fileName)
        {
            var info = new FileInfo(fileName);
            return info.IsReadOnly;
        }

        public static bool FileIsValid(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }

            var fileInfo = new FileInfo(fileName);
            return fileInfo.Length > 0;
        }

        public static string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public static long GetDirectorySize(string directory, bool includeSubDirectories)
        {
            if (!Directory.Exists(directory))
            {
                return 0;
            }

            long directorySize = 0;

            var directoryInfo = new DirectoryInfo(directory);

            foreach (var fileInfo in directoryInfo.GetFiles())
            {
                directorySize += fileInfo.Length;
            }

            if (includeSubDirectories)
            {
                foreach (var dirInfo in directoryInfo.GetDirectories())
                {
                    directorySize += FileUtils.GetDirectorySize(dirInfo.FullName, true);
                }
            }

            return directorySize;
        }
        
        public static string GetExtension(string path)
        {
            return Path.GetExtension(path);
        }

        public static string GetFileVersion(string path)
        {
            return FileVersionInfo.GetVersionInfo(path).FileVersion;
        }

        public static string GetFullPath(string path)
        {
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(path));
        }

        public static string ReadAllText(string path)
        {
            return ReadAllText(path, Encoding.UTF8);
        }
        
        public static string ReadAllText(string path, Encoding encoding)
        {
            using (var fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (var streamReader = new StreamReader(fileStream, encoding))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        public static void SetFileReadOnly(string fileName, bool value)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            var isFileCurrentlyReadOnly = FileIsReadOnly(fileName);
            if (isFileCurrentlyReadOnly && !value)
            {
                File.SetAttributes(fileName, File.GetAttributes(fileName) ^ FileAttributes.ReadOnly);
            }
            else if (!isFileCurrentlyReadOnly && value)
            {
                File.SetAttributes(fileName, File.GetAttributes(fileName) | FileAttributes.ReadOnly);
            }
        }
    }
}
