/*
 * Declares the full set of operations the console runs against an instance's database. They cover
 * creating, testing and deleting the database, initialising and updating its schema, reading
 * versions and compatibility level, storing settings, licenses, users and the console password,
 * reading server logs, and registering services and gateways. Many methods return a bool result
 * instead of a value. Members that read or write app settings, domains or the console password
 * also take an EncryptionConfig. Callers must therefore have the instance's encryption
 * configuration loaded before they use those members.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using SOLROTIA.Console.Common.Business.Database.Connection.Model;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Database.Entities.Log;
using SOLROTIA.Console.Common.Business.Database.Schema;
using SOLROTIA.Console.Common.Business.Database.User;
using SOLROTIA.Console.Common.Business.Models;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Server.EncryptionConfiguration.Models;
using LogMessageCategory = Daldevel.RemoteDesktopManager.LogMessageCategory;
using LogMessageType = Daldevel.RemoteDesktopManager.LogMessageType;

namespace SOLROTIA.Console.Common.Business.Database
{
    public interface IDatabaseAdapter
    {
        public bool Contained { get; }

        DatabaseEngine Engine { get; }

        bool UseIntegratedSecurity { get; }
        
        void AddLogMessage(string title, string message, LogMessageCategory logMessageCategory, LogMessageType logMessageType);

        bool CanAlterLoginUsers();

        bool ConfigurationIsValid();

        bool CreateDatabase();

        bool DatabaseExists();

        bool DeleteDatabase();

        bool DeleteServiceById(Guid appId);

        bool DeleteServicesByType(ServiceType serviceType);

        bool DisableAllUsersPrivateVaultCustomSecurity();

        /// <summary>
        /// Reading app settings takes an EncryptionConfig, and so does SaveAppSettings. Callers
        /// need that configuration on hand for both directions.
        /// </summary>
        IEnumerable<AppSetting> GetAppSettings(EncryptionConfig config);

        IEnumerable<AzureADJITCVEPotentialUser> GetAzureADJITCVEPotentialUsers();

        /// <summary>
        /// Both this method and GetVersion return an int. Nothing in the signatures tells the two
        /// apart, so check the implementation before using one in place of the other.
        /// </summary>
        int GetDatabaseVersion();

        DataSourceSettings GetDataSourceSettings();

        DataSourceUserSettings GetDataSourceUserSettings(Guid userId);

        IEnumerable<DomainConfigurationModel> GetDomains(EncryptionConfig config);

        /// <summary>
        /// The console password is read with an EncryptionConfig and written through
        /// SetSOLROTIAConsolePassword with one as well.
        /// </summary>
        ConsolePassword GetSOLROTIAConsolePassword(EncryptionConfig config);

        IEnumerable<SimpleConnectionData> GetEncryptedUserVaultsConnections();
        /// <summary>
        /// Unlike GetServerLogs, this overload also takes a limit, which caps how many entries the
        /// caller asks for.
        /// </summary>
        LogMessage[] GetLatestServerLogs(LogFilter filter, int limit);

        IEnumerable<string> GetNamesFromRepositoriesWithSecurityProviders();

        string GetObfuscatedLicenses();

        IEnumerable<ProviderPriviledgeSet> GetProviderPriviledgeSetWithAllGroups();

        /// <summary>
        /// The schema text is produced from the console version, the instance name and version, and
        /// a path to database scripts.
        /// </summary>
        string GetSchema(string consoleVersion, string instanceName, string instanceVersion, string databaseScriptsPath);

        LogMessage[] GetServerLogs(LogFilter filter);

        /// <summary>
        /// A compatibility level is carried as a byte, so every value must fit in 0–255. SQL Server
        /// levels such as 150 or 160 fit within that range.
        /// </summary>
        byte GetSQLCompatibilityLevel();

        IEnumerable<UserSpecificSettings> GetUsersWithUserSpecificSettings();

        int GetVersion();

        bool HasAppSettings();

        bool HasDataSourceSettings();

        bool HasVersionNumber();

        bool InitializeDatabaseSchema();

        bool InitializeDataSourceSettings();

        /// <summary>
        /// Registers a gateway by id, with its name, description, API listener and an integer RDP
        /// port.
        /// </summary>
        bool InsertDaldevelGateway(Guid gatewayId, string serverName, string serverDescription, string apiListener, int rdpPort);

        bool IsDbOwner();

        bool LoginExists(string userName);

        void LogOffAllUsers();

        /// <summary>
        /// This is the only asynchronous member. Progress is reported through IProgress, and when
        /// no token is passed the cancellation token defaults to none.
        /// </summary>
        Task RebuildIndexes(IProgress<IndexesRebuildProgress> progress, CancellationToken cancellationToken = default);

        bool SaveAppSettings(IEnumerable<AppSetting> appSettings, EncryptionConfig config);

        bool SaveDataSourceSettings(DataSourceSettings settings);

        void SaveConnectionData(Guid connectionId, string data);

        bool SaveLicenses(string valueToSave);

        bool SaveUserInfo(UserEntity user, string password);

        void SaveUserSpecificSettings(Guid userId, ConnectionOverrideInfoEntity connectionOverride);

        bool SetSOLROTIAConsolePassword(ConsolePassword solrotiaConsolePassword, EncryptionConfig config);

        bool SetSQLCompatibilityLevel(byte newCompatibilityLevel);

        bool SetUserTemplateAllowUserVault();

        bool TestConnection();

        bool TestServerConnection();

        bool Update(string path);

        bool UpsertService(Guid appId, ServiceType serviceType, Status status);

        bool UserExist(string userUsername);

    }
}
