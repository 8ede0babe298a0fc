/*
 * Builds the description of one installed instance from IIS and its databases.
 * GetInstanceInformation first locates the IIS application whose folder or site-qualified path
 * matches. It then reads the pool's runtime version and pulls three connection strings through
 * WebConfigHelper, checking each through a database adapter. It reads the product version from the
 * server DLL. When the console database is valid, it also loads the server name and syslog
 * settings from that database's app settings, using the instance's encryption config. The private
 * helpers each handle one of these lookups.
 */
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;
using System.IO;
using System.Linq;
using ApplicationPool = Microsoft.Web.Administration.ApplicationPool;
using Application = Microsoft.Web.Administration.Application;
using Site = Microsoft.Web.Administration.Site;
using IISUtils = Daldevel.Utils.IISUtils;
using Daldevel.RemoteDesktopManager.Business.Entities;

namespace SOLROTIA.Console.CLI.Business
{
    public class InstanceInformationManager
    {
        /// <summary>
        /// Relative to the installation folder. Only this file name is read for the version, so a
        /// folder that holds only the older server DLL gets an empty version.
        /// </summary>
        public const string CurrentServerDll = @"bin\Daldevel.Server.dll";

        private readonly IISHelper iisHelper;

        public InstanceInformationManager(ILogger logger)
        {
            Logger = logger;
            this.iisHelper = new IISHelper();
        }

        ILogger Logger { get; }

        /// <summary>
        /// Returns null when IIS is missing, Windows is older than Vista, or no IIS application
        /// matches. When virtualPath is given, it is used for matching instead of path. Throws
        /// SolrotiaException when the encryption config cannot be read for path.
        /// </summary>
        public IInstanceInformation GetInstanceInformation(string path, string virtualPath = null)
        {
            if (!IISUtils.IsInstalled)
            {
                Logger.LogInfo("IIS is not installed.");
                return null;
            }

            if (!SystemUtils.IsWindowsVistaOrBetter)
            {
                Logger.LogInfo("Windows version must be Vista or better.");
                return null;
            }

            // Null here means no site holds an application matching the path or virtual path.
            InstanceInformation instanceInformation = CreateInstanceInformation(path, virtualPath);

            if (instanceInformation == null)
            {
                Logger.LogInfo("Unable to find web app corresponding to path.");
                return null;
            }

            // A pool that cannot be found leaves RuntimeVersion null rather than failing.
            ApplicationPool pool = this.iisHelper.GetApplicationPool(instanceInformation.ApplicationPoolName);
            if (pool != null)
            {
                instanceInformation.RuntimeVersion = pool.ManagedRuntimeVersion;
            }
            
            WebConfigHelper webConfigHelper = new WebConfigHelper(instanceInformation.WebSiteName, instanceInformation.WebApplicationFullName, Logger);
            instanceInformation.ConsoleConnectionString = webConfigHelper.GetConsoleConnectionString();
            instanceInformation.IsConsoleConnectionStringValid = ValidateConnectionString(instanceInformation.ConsoleConnectionString);

            if (!instanceInformation.IsConsoleConnectionStringValid)
            {
                Logger.LogInfo("Console connection string is invalid.");
            }

            instanceInformation.VaultConnectionString = webConfigHelper.GetVaultConnectionString();
            // Equal strings reuse the earlier result, so the same database is not checked twice.
            // The == operator compares ordinally and also treats two nulls as equal.
            if (instanceInformation.VaultConnectionString == instanceInformation.ConsoleConnectionString)
            {
                instanceInformation.IsVaultConnectionValid = instanceInformation.IsConsoleConnectionStringValid;
            }
            else
            {
                instanceInformation.IsVaultConnectionValid =
                    ValidateConnectionString(instanceInformation.VaultConnectionString);
            }

            if (!instanceInformation.IsVaultConnectionValid)
            {
                Logger.LogInfo("Web application connection string is invalid.");
            }

            instanceInformation.SchedulerConnectionString = webConfigHelper.GetSchedulerConnectionString();
            // Compared with the console string first, then the vault string. A new adapter check
            // runs only when the scheduler string differs from both.
            if (instanceInformation.SchedulerConnectionString == instanceInformation.ConsoleConnectionString)
            {
                instanceInformation.IsSchedulerConnectionValid = instanceInformation.IsConsoleConnectionStringValid;
            }
            else if (instanceInformation.SchedulerConnectionString == instanceInformation.VaultConnectionString)
            {
                instanceInformation.IsSchedulerConnectionValid = instanceInformation.IsVaultConnectionValid;
            }
            else
            {
                instanceInformation.IsSchedulerConnectionValid =
                    ValidateConnectionString(instanceInformation.SchedulerConnectionString);
            }

            if (!instanceInformation.IsSchedulerConnectionValid)
            {
                Logger.LogInfo("Scheduler connection string is invalid.");
            }

            instanceInformation.Version = GetVersion(instanceInformation.InstallationPath);

            // This check comes after the three database checks, so they have already run when the
            // exception is thrown. The config is looked up by path, which equals InstallationPath.
            EncryptionConfig encryptionConfig = EncryptionConfigManager.GetConfig(path);
            if (encryptionConfig == null)
            {
                throw new SolrotiaException("Encryption file not found.");
            }
            
            // With an invalid console connection, Name and SysLogSettings stay null while the rest
            // of the information is still returned.
            if (instanceInformation.IsConsoleConnectionStringValid)
            {
                AppSettingsManager settingsManager = new AppSettingsManager
                {
                    EncryptionConfig = encryptionConfig
                };

                // The settings manager is given the encryption config before the app settings read
                // from the console database are loaded into it.
                settingsManager.SetAppSettings(DatabaseAdapterFactory.GetDatabaseAdapter(instanceInformation.ConsoleConnectionString, Logger).GetAppSettings());
                instanceInformation.Name = settingsManager.GetString("ServerName");

                // Missing settings fall back to disabled, port 0 and UDP.
                instanceInformation.SysLogSettings = new SysLogSettings
                {
                    SyslogServerEnabled = settingsManager.GetBool("SyslogServerEnabled", false),
                    SyslogServerPort = settingsManager.GetInt("SyslogServerPort", 0),
                    SyslogServerHostName = settingsManager.GetString("SyslogServerHostName"),
                    SyslogServerProtocol = settingsManager.GetEnum("SyslogServerProtocol", Daldevel.RemoteDesktopManager.SyslogSenderProtocol.UDP)
                };
            }

            return instanceInformation;
        }

        /// <summary>
        /// Sites are tried in the order IISHelper returns them, and the first matching application
        /// wins. InstallationPath is set to the caller's path, not to a physical path read from
        /// IIS.
        /// </summary>
        private InstanceInformation CreateInstanceInformation(string path, string virtualPath)
        {
            foreach (Site site in this.iisHelper.GetSites())
            {
                Application webApplication = virtualPath == null
                    ? FindApplicationByPath(site, path)
                    : FindApplicationByVirtualPath(site, virtualPath);

                if (webApplication != null)
                {
                    return new InstanceInformation
                    {
                        ApplicationPoolName = webApplication.ApplicationPoolName,
                        InstallationPath = path,
                        WebSiteName = site.Name,
                        WebApplicationFullName = webApplication.Path
                    };
                }
            }

            return null;
        }

        private Application FindApplicationByPath(Site site, string path)
        {
            // Matches when any virtual directory's physical path equals path, ignoring case, with
            // no normalization. For example, C:\inetpub\solrotia matches c:\INETPUB\solrotia but
            // not C:\inetpub\solrotia\.
            return site.Applications.FirstOrDefault(p => p.VirtualDirectories.Any(v => string.Compare(v.PhysicalPath, path, System.StringComparison.OrdinalIgnoreCase) == 0));
        }

        /// <summary>
        /// The virtual path is the site name joined directly to the application path, for example
        /// "Default Web Site" + "/solrotia". This comparison is case-sensitive.
        /// </summary>
        private Application FindApplicationByVirtualPath(Site site, string virtualPath)
        {
            return site.Applications.FirstOrDefault(p => virtualPath == site.Name + p.Path);
        }

        /// <summary>
        /// Returns the file version of the server DLL under the installation folder, or an empty
        /// string when that DLL does not exist.
        /// </summary>
        private string GetVersion(string instanceInstallationPath)
        {
            string webAppBinFile = Path.Combine(instanceInstallationPath, CurrentServerDll);
            if (File.Exists(webAppBinFile))
            {
                return FileUtils.GetFileVersion(webAppBinFile);
            }

            return string.Empty;
        }

        /// <summary>
        /// Builds an adapter for the connection string and asks whether its configuration is valid.
        /// GetInstanceInformation calls this at most three times per instance.
        /// </summary>
        private bool ValidateConnectionString(string connectionString)
        {
            return DatabaseAdapterFactory.GetDatabaseAdapter(connectionString, Logger).ConfigurationIsValid();
        }

        /// <summary>
        /// Inside this class the name InstanceInformation resolves to this nested type, not to the
        /// public class in the Instance namespace. Every object created here is therefore this
        /// private type, exposed only through IInstanceInformation.
        /// </summary>
        class InstanceInformation : IInstanceInformation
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
}
