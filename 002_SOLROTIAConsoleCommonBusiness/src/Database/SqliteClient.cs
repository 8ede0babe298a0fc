/*
 * Validates absolute local file paths for SQLite databases and converts between those paths and
 * connection strings. GetConnectionString and TryGetDatabaseFile both run through
 * TryNormalizeFilePath, so a path that is accepted on the way in is also recognised on the way
 * back. IsSqliteConnectionString gates TryGetDatabaseFile, so only strings with both a data source
 * and a mode yield a file.
 */
using System;
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace SOLROTIA.Console.Common.Business.Database
{
    public static class SqliteClient
    {
        public static string GetConnectionString(ConnectionStringParameters parameters)
        {
            // A null parameters object reaches the check as a null path and fails, so it throws
            // the same ArgumentException as a bad path.
            if (!TryNormalizeFilePath(parameters?.FilePath, out var normalizedFilePath))
            {
                throw new ArgumentException("SQLite database file must be an absolute local file path.", nameof(parameters));
            }

            var builder = new SqliteConnectionStringBuilder
            {
                DataSource = normalizedFilePath,
                Mode = SqliteOpenMode.ReadWriteCreate
            };

            return builder.ConnectionString;
        }

        public static bool IsSqliteConnectionString(string connectionString)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                return false;
            }

            try
            {
                // The generic builder parses any key/value text. Malformed input throws
                // ArgumentException, which is reported as false.
                var builder = new DbConnectionStringBuilder
                {
                    ConnectionString = connectionString
                };

                return builder.ContainsKey("Data Source") &&
                    builder.ContainsKey("Mode") &&
                    TryNormalizeFilePath(new SqliteConnectionStringBuilder(connectionString).DataSource, out _);
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        public static bool TryGetDatabaseFile(string connectionString, out string filePath)
        {
            filePath = null;
            // On any failure filePath stays null.
            return IsSqliteConnectionString(connectionString) && TryNormalizeFilePath(new SqliteConnectionStringBuilder(connectionString).DataSource, out filePath);
        }

        public static bool TryNormalizeFilePath(string filePath, out string normalizedFilePath)
        {
            normalizedFilePath = null;
            // Rejects empty, relative and UNC or device paths such as \\server\share\db.
            if (string.IsNullOrWhiteSpace(filePath) || !Path.IsPathFullyQualified(filePath) || filePath.StartsWith(@"\\", StringComparison.Ordinal) || filePath.StartsWith(@"\\?\", StringComparison.Ordinal))
            {
                return false;
            }

            try
            {
                var fullPath = Path.GetFullPath(filePath);
                var rootPath = Path.GetPathRoot(fullPath);

                // Rejects a path that names no file. For example, "C:\" equals its root,
                // "C:\data\" has an empty file name, and an existing folder is a directory.
                if (string.IsNullOrEmpty(rootPath) ||
                    string.Equals(fullPath, rootPath, StringComparison.OrdinalIgnoreCase) ||
                    string.IsNullOrEmpty(Path.GetFileName(fullPath)) ||
                    Directory.Exists(fullPath))
                {
                    return false;
                }

                normalizedFilePath = fullPath;
                return true;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is NotSupportedException || ex is PathTooLongException)
            {
                return false;
            }
        }
    }
}
