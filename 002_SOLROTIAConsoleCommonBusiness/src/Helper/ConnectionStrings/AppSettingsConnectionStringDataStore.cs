/*
 * Keeps the console, website and scheduler connection strings in a JSON settings file, reading and
 * saving it through the AppSettingsDataStore base. Each value can be encrypted on its own through
 * AppSettingsProtection. Reads decrypt every value, and the website and scheduler strings fall
 * back to the console string when empty. Writes load the file, or start a new AppSettingsFile when
 * none is read, then normalise keyword spellings and optionally encrypt each value. All three
 * values are assigned and the file is saved once. Because protection is per value, the file counts
 * as protected when any one value is.
 */
using System;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using Daldevel.Utils;
using Microsoft.Data.SqlClient;
using Connections = SOLROTIA.Console.Common.Entities.AppSettingFileStructure.ConnectionStrings;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    public class AppSettingsConnectionStringDataStore : AppSettingsDataStore, IConnectionStringDataStore
    {
        private readonly AppSettingsProtection appSettingsProtection;

        public AppSettingsConnectionStringDataStore(string filename, Log.ILogger logger) : base(logger, filename)
        {
            appSettingsProtection = new AppSettingsProtection();
        }

        /// <summary>
        /// Always true for this store; a file that cannot be read is replaced by a new
        /// AppSettingsFile when writing.
        /// </summary>
        public bool AreConnectionStringsEditable => true;

        /// <summary>
        /// Reads and checks the file on every access; the result is not cached.
        /// </summary>
        public bool AreConnectionStringsProtected => CheckIfConnectionStringsProtected();

        /// <summary>
        /// The console string has no fallback and is null when the file cannot be read or the value
        /// is empty.
        /// </summary>
        public Connections GetConnectionStrings()
        {
            var settings = ReadAppSettingsFile();

            return new Connections
            {
                LocalSqlServer = GetConnectionString(settings, ConnectionStringType.Console),
                VaultConnectionString = GetConnectionStringOrDefault(settings, ConnectionStringType.Website),
                SchedulerConnectionString = GetConnectionStringOrDefault(settings, ConnectionStringType.Scheduler)
            };
        }

        /// <summary>
        /// Errors are logged and then rethrown, so callers still see the failure.
        /// </summary>
        public void SetConnectionStrings(bool useEncryption, Connections connectionStrings)
        {
            try
            {
                SetConnectionStrings(useEncryption,
                    (ConnectionStringType.Console, connectionStrings.LocalSqlServer),
                    (ConnectionStringType.Website, connectionStrings.VaultConnectionString),
                    (ConnectionStringType.Scheduler, connectionStrings.SchedulerConnectionString));
            }
            catch (Exception exception)
            {
                logger.LogError(exception.ToString());
                throw;
            }
        }

        private bool CheckIfConnectionStringsProtected()
        {
            AppSettingsFile settings = ReadAppSettingsFile();

            // With no file or a missing value, IsProtected receives null, which counts as not
            // protected.
            return appSettingsProtection.IsProtected(settings?.ConnectionStrings?.LocalSqlServer) ||
                   appSettingsProtection.IsProtected(settings?.ConnectionStrings?.VaultConnectionString) ||
                   appSettingsProtection.IsProtected(settings?.ConnectionStrings?.SchedulerConnectionString);
        }

        /// <summary>
        /// UnProtectData returns plain text unchanged when it cannot decrypt it, so both encrypted
        /// and unencrypted files read correctly. A null or empty stored value gives null.
        /// </summary>
        private string GetConnectionString(AppSettingsFile settings, ConnectionStringType connectionStringType)
        {
            if (settings == null)
            {
                return null;
            }

            return connectionStringType switch
            {
                ConnectionStringType.Console => appSettingsProtection.UnProtectData(settings.ConnectionStrings
                    ?.LocalSqlServer),
                ConnectionStringType.Website => appSettingsProtection.UnProtectData(settings.ConnectionStrings
                    ?.VaultConnectionString),
                ConnectionStringType.Scheduler => appSettingsProtection.UnProtectData(settings.ConnectionStrings
                    ?.SchedulerConnectionString),
                _ => null,
            };
        }

        /// <summary>
        /// Example: an empty website entry with a console value of "Server=a" returns "Server=a". A
        /// console request never falls back.
        /// </summary>
        private string GetConnectionStringOrDefault(AppSettingsFile settings,
            ConnectionStringType connectionStringType)
        {
            var connectionString = GetConnectionString(settings, connectionStringType);
            if (string.IsNullOrEmpty(connectionString) && connectionStringType != ConnectionStringType.Console)
            {
                connectionString = GetConnectionString(settings, ConnectionStringType.Console);
            }

            return connectionString;
        }

        /// <summary>
        /// Rewrites spaced keywords to their single-word forms before any encryption; for example,
        /// "Trust Server Certificate=True" becomes "TrustServerCertificate=True". Null or empty
        /// input skips the rewrite, and with encryption on, ProtectData turns it into null.
        /// </summary>
        private string GetConnectionStringValueForStorage(string connectionString, bool useEncryption)
        {
            if (!connectionString.IsNullOrEmpty())
            {
                connectionString = connectionString
                .Replace("Trust Server Certificate=", "TrustServerCertificate=")
                .Replace("Connect Retry Count=", "ConnectRetryCount=")
                .Replace("Connect Retry Interval=", "ConnectRetryInterval=");
            }
            
            if (!useEncryption)
            {
                return connectionString;
            }

            return appSettingsProtection.ProtectData(connectionString);
        }

        /// <summary>
        /// Each tuple sets exactly one property, and a type not matched by the switch is ignored.
        /// The file is saved once, after all values are assigned.
        /// </summary>
        private void SetConnectionStrings(bool useEncryption,
            params (ConnectionStringType connectionStringType, string connectionString)[] connectionStrings)
        {
            AppSettingsFile settings = ReadAppSettingsFile() ?? new AppSettingsFile();

            foreach (var (connectionStringType, connectionString) in connectionStrings)
            {
                switch (connectionStringType)
                {
                    case ConnectionStringType.Console:
                        settings.ConnectionStrings.LocalSqlServer = GetConnectionStringValueForStorage(connectionString, useEncryption);
                        break;
                    case ConnectionStringType.Website:
                        settings.ConnectionStrings.VaultConnectionString = GetConnectionStringValueForStorage(connectionString, useEncryption);
                        break;
                    case ConnectionStringType.Scheduler:
                        settings.ConnectionStrings.SchedulerConnectionString = GetConnectionStringValueForStorage(connectionString, useEncryption);
                        break;
                }
            }
            SaveAppSettingsFile(settings);
        }
    }
}
