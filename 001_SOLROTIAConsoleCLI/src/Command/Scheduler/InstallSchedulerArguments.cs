/*
 * Adds service account settings to the shared arguments; ServiceAccount parses
 * ServiceAccountString as an enum name and falls back to LocalService when the string is null or
 * cannot be parsed.
 */
using System;
using System.Security;
using System.ServiceProcess;

namespace SOLROTIA.Console.CLI.Command.Scheduler
{
    class InstallSchedulerArguments : SOLROTIACommandArguments
    {
        public string ServiceAccountString { get; set; }

        /// <summary>
        /// Enum.TryParse is case-sensitive here, so "localsystem" falls back to LocalService while
        /// "LocalSystem" parses.
        /// </summary>
        public ServiceAccount ServiceAccount => Enum.TryParse(ServiceAccountString, out ServiceAccount serviceAccount) ? serviceAccount : ServiceAccount.LocalService;

        public SecureString ServicePassword { get; set; }

        public string ServiceUserName { get; set; }
    }
}
