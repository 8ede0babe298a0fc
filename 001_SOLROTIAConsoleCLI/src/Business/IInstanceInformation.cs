using Daldevel.RemoteDesktopManager.Business.Entities;

namespace SOLROTIA.Console.CLI.Business
{
    /// <summary>
    /// Describes one installed instance: where it lives, what it runs under and which databases it
    /// uses.
    /// </summary>
    public interface IInstanceInformation
    {
        #region Properties

        string ApplicationPoolName { get; }

        string ConsoleConnectionString { get; set; }

        /// <summary>
        /// Physical path on the machine where the files are found.
        /// </summary>
        string InstallationPath { get; }

        /// <summary>
        /// Instance Name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The runtime the application pool runs under.
        /// </summary>
        string RuntimeVersion { get; set; }

        string SchedulerConnectionString { get; set; }

        SysLogSettings SysLogSettings { get; set; }

        string VaultConnectionString { get; set; }

        /// <summary>
        /// Installed version
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Identifies the application within its web site.
        /// </summary>
        string WebApplicationFullName { get; set; }

        string WebSiteName { get; set; }

        #endregion
    }
}
