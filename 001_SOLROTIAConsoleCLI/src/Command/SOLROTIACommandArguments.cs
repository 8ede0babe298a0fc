/*
 * Base argument set holding EULA acceptance and an installation path. GetSolrotiaFullPath resolves
 * a relative path to an absolute one and falls back to the current directory when the path is null
 * or blank.
 */
using System;
using SOLROTIA.Cli.Parser;

namespace SOLROTIA.Console.CLI.Command
{
    class SOLROTIACommandArguments
    {
        public bool AcceptEula { get; set; }
        public string SOLROTIAInstallationPath { get; set; }

        public string GetSolrotiaFullPath()
        {
            return !string.IsNullOrWhiteSpace(SOLROTIAInstallationPath) ? System.IO.Path.GetFullPath(SOLROTIAInstallationPath) : System.IO.Directory.GetCurrentDirectory();
        }
    }
}
