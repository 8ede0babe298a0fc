using System;

using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using Daldevel.RemoteDesktopManager.Business.Entities;

#nullable disable

namespace SOLROTIA.Console.Common.Business.Instance.Interfaces
{
    /// <summary>
    /// Full configuration of one installed instance; it can produce both summary and detailed
    /// response views.
    /// </summary>
    public interface IInstanceInformation
    {
        /// <summary>
        /// Disable the nullable context so no member here is claimed to be non-null.
        /// </summary>
        AppSettings AppSettings { get; }

        /// <summary>
        /// Websit connection string
        /// </summary>
        string ConsoleConnectionString { get; }
        
        /// <summary>
        /// Database configuration of the instance; its type is named Database.
        /// </summary>
        InstanceDetail.Database Database { get; }

        /// <summary>
        /// Database update script's path
        /// </summary>
        string DatabaseUpdateScriptsPath { get; }
        
        /// <summary>
        /// Database information for the Console (source of truth)
        /// </summary>
        DataSourceSettings DataSourceSettings { get; }
        
        /// <summary>
        /// Whether the configuration file is written encrypted.
        /// </summary>
        bool EncryptConfigFile { get; }

        /// <summary>
        /// Encryption configuration <see cref="EncryptionConfig"/>
        /// </summary>
        EncryptionConfig EncryptionConfig { get; }
        
        /// <summary>
        /// SOLROTIA Installation path
        /// </summary>
        string InstallationPath { get; }
        
        /// <summary>
        /// Instance name
        /// <para>NOTE: Do not change this value. This field is used to detect URI name when reading the server information from base URI.</para>
        /// </summary>
        string InstanceName { get; }
        /// <summary>
        /// Validity of each connection string on its own; IsValid is separate, and its relation to
        /// these three is not defined here.
        /// </summary>
        bool IsConsoleConnectionStringValid { get; }
        bool IsSchedulerConnectionValid { get; }
        bool IsValid { get; }
        bool IsVaultConnectionValid { get; }

        /// <summary>
        /// Is instance Logger
        /// </summary>
        ILogger Logger { get; }

        /// <summary>
        /// Name is separate from InstanceName and WebSiteName; do not assume they hold the same
        /// value.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Is instance Runtime version of SOLROTIA component
        /// </summary>
        string RuntimeVersion { get; }

        /// <summary>
        /// Scheduler configuration
        /// </summary>
        Scheduler Scheduler { get; }

        /// <summary>
        /// Scheduler connection string
        /// </summary>
        string SchedulerConnectionString { get; }

        /// <summary>
        /// SysLogger
        /// </summary>
        SysLogSettings SysLogSettings { get; }

        /// <summary>
        /// Vault connection string
        /// </summary>
        string VaultConnectionString { get; }

        /// <summary>
        /// Version of the SOLROTIA component
        /// </summary>
        string Version { get; }

        /// <summary>
        /// <see cref="IWebApp"/>
        /// </summary>
        IWebApp WebApp { get; }

        /// <summary>
        /// WebAppID is a string and WebAppId is a settable Guid; both exist, and only the Guid can
        /// be assigned.
        /// </summary>
        string WebAppID { get; }

        /// <summary>
        /// WebApplicationID
        /// </summary>
        Guid WebAppId { get; set; }

        /// <summary>
        /// WebSite+Application name
        /// </summary>
        string WebApplicationFullName { get; }
        
        /// <summary>
        /// Web site name
        /// </summary>
        string WebSiteName { get; }

        /// <summary>
        /// Update instance information
        /// </summary>
        void Save();

        /// <summary>
        /// Save "configSource" file to reference connection strings in the instance
        /// </summary>
        void SaveConnectionString();

        /// <summary>
        /// Generate an <see cref="IInstanceDetailed"/>
        /// </summary>
        /// <returns><see cref="IInstanceDetailed"/></returns>
        IInstanceDetailed ToInstanceDetailed();
        
        /// <summary>
        /// Generate an <see cref="IInstanceSummary"/>
        /// </summary>
        /// <returns><see cref="IInstanceSummary"/></returns>
        IInstanceSummary ToInstanceSummary();
    }
}
