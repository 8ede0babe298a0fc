/*
 * Looks for aspnet_regiis.exe in the versioned folders under the Windows Microsoft.NET\Framework
 * directory and runs it to encrypt the connectionStrings section with the
 * DataProtectionConfigurationProvider. UpdateConnectionStringEncryption calls FindAspNetRegiisPath
 * first. When that returns null, it logs a warning and does not run anything. The tool's standard
 * output goes to the optional logger, and exceptions are logged instead of thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using SOLROTIA.Console.Common.Business.Helper.Log;

namespace SOLROTIA.Console.Common.Business.Helper
{
    public static class AspNetRegiisUtils

    {
        public static string FindAspNetRegiisPath()
        {
            var netFrameworkPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Microsoft.NET", "Framework");
            if (Directory.Exists(netFrameworkPath))
            {
                var directories = Directory.GetDirectories(netFrameworkPath, "v*");
                // Descending string order tries the highest-sorting folder first, so "v4.0.30319"
                // is checked before "v2.0.50727" and the first folder that holds the tool wins.
                Array.Sort(directories, (x, y) => y.CompareTo(x));

                foreach (var fxDir in directories)
                {
                    var aspnetRegiisPath = Path.Combine(fxDir, "aspnet_regiis.exe");
                    if (File.Exists(aspnetRegiisPath))
                    {
                        return aspnetRegiisPath;
                    }
                }
            }
            // Null means the Framework folder is missing or no v* folder contains the tool.
            return null;
        }

        public static void UpdateConnectionStringEncryption(string webConfigPath, ILogger logger)
        {
            logger?.LogInfo("Updating connection string encryption");

            string aspnetRegiisPath = FindAspNetRegiisPath();

            if (aspnetRegiisPath == null)
            {
                logger?.LogWarning("aspnet_regiis.exe was not found.");
                return;
            }

            try
            {
                // ArgumentList passes each item as its own argument, so a path with spaces stays
                // whole; a null path is passed as an empty argument.
                ProcessStartInfo startInfo = new ProcessStartInfo
                {
                    FileName = aspnetRegiisPath,
                    ArgumentList = { "-pef", "connectionStrings", webConfigPath ?? string.Empty, "-prov", "DataProtectionConfigurationProvider" },
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true,
                };

                using (Process process = Process.Start(startInfo))
                {
                    using (StreamReader reader = process.StandardOutput)
                    {
                        // Reading to the end blocks until the tool closes its output, so the
                        // method returns only after the run; standard error is not redirected and
                        // so is never logged.
                        string output = reader.ReadToEnd();
                        logger?.LogInfo(output);
                    }
                }
            }
            catch (Exception ex)
            {
                logger?.LogError(ex);
            }
        }
    }
}
