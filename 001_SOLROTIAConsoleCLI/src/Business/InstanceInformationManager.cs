/*
 * Builds a description of an installed server instance from its physical folder. IIS is searched
 * for the application whose virtual directory maps to that folder. The application pool, the
 * web.config connection strings, the server DLL's file version and the database-stored app
 * settings then fill in the rest. GetInstanceInformation drives this sequence, and every later
 * step depends on the IIS names that CreateInstanceInformation returns. A failed lookup or an
 * invalid connection string ends the sequence with null rather than a partial result. Messages
 * from the IIS helper and from the database adapters all pass through OnLogMessage into the
 * LogMessage event.
 */
using System;
using System.IO;
using System.Linq;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper;
using Microsoft.Web.Administration;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Database;

namespace SOLROTIA.Console.CLI.Business
{
    class InstanceInformationManager
    {
        /// <summary>
        /// Relative to the installation path: GetVersion combines the two, so for an installation
        /// path P the file checked is P\bin\ followed by the DLL name.
        /// </summary>
        public const string CurrentServerDll = @"bin\Daldevel.Server.dll";

        private readonly IISHelper iisHelper;

        /// <summary>
        /// Mutable carrier that GetInstanceInformation fills in stages; callers receive it only as
        /// IInstanceInformation.
        /// </summary>
        private class InstanceInformation : IInstanceInformation
        {
            public string ApplicationPoolName { get; set; }

            public string ConsoleConnectionString { get; set; }

            public string InstallationPath { get; set; }

            public string Name { get; set; }

            public string SchedulerConnectionString { get; set; }

            public SysLogSettings SysLogSettings { get; set; }

            public string VaultConnectionString { get; set; }

            public string WebApplicationFullName { get; set; }

            public string WebSiteName { get; set; }

            public string Version { get; set; }

            public string RuntimeVersion { get; set; }
        }

        public InstanceInformationManager()
        {
            this.iisHelper = new IISHelper();
            // Subscribed once here, so IIS helper messages reach whatever is attached to
            // LogMessage at the moment each message is raised.
            this.iisHelper.LogMessage += OnLogMessage;
        }

        public event Action<string> LogMessage;


        public IInstanceInformation GetInstanceInformation(string path)
        {
            // Without IIS, or on Windows older than Vista, no lookup is attempted and the caller
            // gets null, the same result as for an unknown path.
            if (!IISUtils.IsInstalled || !SystemUtils.IsWindowsVistaOrBetter)
            {
                return null;
            }

            var instanceInformation = CreateInstanceInformation(path);

            if (instanceInformation == null)
            {
                return null;
            }

            // A missing pool leaves RuntimeVersion null instead of failing the lookup.
            var applicationPool = this.iisHelper.GetApplicationPool(instanceInformation.ApplicationPoolName);
            if (applicationPool != null)
            {
                instanceInformation.RuntimeVersion = applicationPool.ManagedRuntimeVersion;
            }

            // The web site name and application path come from the IIS match, which is why this
            // step must follow CreateInstanceInformation.
            var webConfig = new WebConfigHelper(instanceInformation.WebSiteName, instanceInformation.WebApplicationFullName);

            instanceInformation.ConsoleConnectionString = webConfig.GetConsoleConnectionString();

            // The console string gates everything after it: the vault and scheduler strings are
            // compared against it, and the app settings below are read through it.
            if (!ValidateConnectionString(instanceInformation.ConsoleConnectionString))
            {
                return null;
            }

            instanceInformation.VaultConnectionString = webConfig.GetVaultConnectionString();

            // A vault string identical to the console one is not validated again; when both point
            // at the same database, only one adapter check runs.
            if (instanceInformation.VaultConnectionString != instanceInformation.ConsoleConnectionString && !ValidateConnectionString(instanceInformation.VaultConnectionString))
            {
                return null;
            }

            instanceInformation.SchedulerConnectionString = webConfig.GetSchedulerConnectionString();

            if (instanceInformation.SchedulerConnectionString != instanceInformation.ConsoleConnectionString && !ValidateConnectionString(instanceInformation.SchedulerConnectionString))
            {
                return null;
            }

            // An absent DLL yields an empty version string, not null and not a failure.
            instanceInformation.Version = GetVersion(instanceInformation.InstallationPath);


            // Encryption settings are read from the installation folder and handed to the
            // app-settings reader together with the console database.
            EncryptionConfig encryptionConfig = EncryptionConfigManager.GetConfig(path);

            var appSettings = new AppSettingsHelper(instanceInformation.ConsoleConnectionString, encryptionConfig);
            instanceInformation.Name = appSettings.GetSettingString("ServerName");
            // Missing syslog settings fall back to disabled, port 0 and the enum's default
            // protocol.
            instanceInformation.SysLogSettings = new SysLogSettings
            {
                SyslogServerEnabled = appSettings.GetAppSettingsBool("SyslogServerEnabled", false),
                SyslogServerPort = appSettings.GetAppSettingsInt("SyslogServerPort", 0),
                SyslogServerHostName = appSettings.GetSettingString("SyslogServerHostName"),
                SyslogServerProtocol = appSettings.GetAppSettingsEnum("SyslogServerProtocol", default(SyslogSenderProtocol))
            };

            return instanceInformation;
        }




        /// <summary>
        /// Walks every site and application in order and returns the first application that has any
        /// virtual directory whose physical path equals the given path; returns null when none
        /// matches. Only the IIS names and the path are set here.
        /// </summary>
        private InstanceInformation CreateInstanceInformation(string path)
        {

            foreach (Site site in iisHelper.GetSites())
            {
                foreach (Microsoft.Web.Administration.Application application in site.Applications)
                {
                    // Apart from case the comparison is exact, so a trailing backslash on one side
                    // and not the other prevents a match.
                    if (application.VirtualDirectories.Any(v => string.Compare(v.PhysicalPath, path, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        return new InstanceInformation
                        {
                            ApplicationPoolName = application.ApplicationPoolName,
                            InstallationPath = path,
                            WebSiteName = site.Name,
                            WebApplicationFullName = application.Path
                        };
                    }
                }
            }

            return null;
        }


        private string GetVersion(string instanceInstallationPath)
        {
            string dllpath = Path.Combine(instanceInstallationPath, CurrentServerDll);

            if (File.Exists(dllpath))
            {
                return FileUtils.GetFileVersion(dllpath);
            }

            return string.Empty;
        }

        /// <summary>
        /// Raises the log message event.
        /// </summary>
        /// <param name="message">The message.</param>
        private void OnLogMessage(string message)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot turn the call into a null invocation.
            var handler = LogMessage;
            if (handler != null)
            {
                handler(message);
            }
        }

        /// <summary>
        /// Creates an adapter for the string and returns its own validity verdict; adapter errors
        /// are routed to LogMessage through OnLogMessage.
        /// </summary>
        private bool ValidateConnectionString(string connectionString)
        {
            IDatabaseAdapter adapter = DatabaseAdapterFactory.GetDatabaseAdapter(connectionString);
            adapter.LogError += OnLogMessage;

            return adapter.ConfigurationIsValid();
        }
    }
}
