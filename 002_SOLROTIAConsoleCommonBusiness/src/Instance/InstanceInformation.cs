/*
 * Plain settable implementation of IInstanceInformation for one installed instance: its IIS site,
 * application path and pool, runtime and product version, the console, vault and scheduler
 * connection strings with a validity flag for each, and syslog settings. It holds no logic.
 * InstanceInformationManager builds its own nested type of the same shape instead of this one.
 */
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace SOLROTIA.Console.Common.Business.Instance
{
    public class InstanceInformation : IInstanceInformation
    {
        public string ApplicationPoolName { get; set; }

        public string ConsoleConnectionString { get; set; }

        public string InstallationPath { get; set; }

        public bool IsConsoleConnectionStringValid { get; set; }

        public bool IsSchedulerConnectionValid { get; set; }

        public bool IsVaultConnectionValid { get; set; }

        public string Name { get; set; }

        public string RuntimeVersion { get; set; }

        public string SchedulerConnectionString { get; set; }

        public SysLogSettings SysLogSettings { get; set; }

        public string VaultConnectionString { get; set; }

        public string Version { get; set; }

        public string WebApplicationFullName { get; set; }

        public string WebSiteName { get; set; }
    }
}
