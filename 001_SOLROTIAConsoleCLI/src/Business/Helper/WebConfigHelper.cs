/*
 * Reads and writes three named connection strings in a web application's configuration, which each
 * call opens afresh using the site and application names given at construction. Getters return
 * null when reading fails; the scheduler and vault getters then fall back to the console
 * connection string. Setters replace an existing entry or add a new one, then save the file. Any
 * exception is reported as text through the LogMessage event instead of being thrown, and setters
 * then return false.
 */
using System;
using System.Configuration;
using System.Web.Configuration;
using Daldevel.Utils;

namespace SOLROTIA.Console.CLI.Business.Helper
{
    public class WebConfigHelper
    {
        #region Constructors

        public WebConfigHelper(string webSiteName, string applicationName)
        {
            this.webSiteName = webSiteName;
            this.applicationName = applicationName;
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the full exception text whenever a read or write fails; with no subscriber
        /// the message is simply dropped.
        /// </summary>
        public event Action<string> LogMessage;

        #endregion

        #region Methods

        /// <summary>
        /// Works on the installation path, not on the site and application names the other methods
        /// use.
        /// </summary>
        public void EncryptConnectionStringSection(string installationPath)
        {
            AspNetUtils.EncryptSection(AspNetUtils.WebConfigSection.ConnectionStrings, installationPath, true);
        }

        public string GetConsoleConnectionString()
        {
            const string CONNECTION_STRING_NAME = "LocalSqlServer";
            return GetConnectionString(CONNECTION_STRING_NAME);
        }

        public string GetSchedulerConnectionString()
        {
            const string CONNECTION_STRING_NAME = "SchedulerConnectionString";

            // Check if the schedule connection string exists. If not, fallback to the console connection string.
            return GetConnectionString(CONNECTION_STRING_NAME) ?? GetConsoleConnectionString();
        }

        public string GetVaultConnectionString()
        {
            const string CONNECTION_STRING_NAME = "VaultConnectionString";
            // If the vault entry is missing or unreadable, the console string is returned, and
            // that can itself be null.
            return GetConnectionString(CONNECTION_STRING_NAME) ?? GetConsoleConnectionString();
        }

        public bool SetConsoleConnectionString(string connectionString)
        {
            const string CONNECTION_STRING_NAME = "LocalSqlServer";
            return SetConnectionString(CONNECTION_STRING_NAME, connectionString);
        }

        public bool SetSchedulerConnectionString(string connectionString)
        {
            const string CONNECTION_STRING_NAME = "SchedulerConnectionString";
            return SetConnectionString(CONNECTION_STRING_NAME, connectionString);
        }

        public bool SetVaultConnectionString(string connectionString)
        {
            const string CONNECTION_STRING_NAME = "VaultConnectionString";
            return SetConnectionString(CONNECTION_STRING_NAME, connectionString);
        }

        private string GetConnectionString(string name)
        {
            try
            {
                Configuration configuration = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);

                // An empty collection falls through to return null. A missing name makes the
                // indexer return null, so reading ConnectionString throws; the catch logs it and
                // null is returned.
                if (configuration.ConnectionStrings.ConnectionStrings.Count > 0)
                {
                    return configuration.ConnectionStrings.ConnectionStrings[name].ConnectionString;
                }
            }
            catch (Exception ex)
            {
                OnLogMessage(ex.ToString());
            }

            return null;
        }

        private void OnLogMessage(string message)
        {
            LogMessage?.Invoke(message);
        }

        private bool SetConnectionString(string name, string connectionString)
        {
            // The provider is always set to System.Data.SqlClient, whatever the existing entry
            // held.
            ConnectionStringSettings connectionStringSettings = new ConnectionStringSettings
            {
                ConnectionString = connectionString,
                Name = name,
                ProviderName = "System.Data.SqlClient"
            };

            try
            {
                Configuration configuration = WebConfigurationManager.OpenWebConfiguration(applicationName, webSiteName);
                ConnectionStringSettings existingSettings = configuration.ConnectionStrings.ConnectionStrings[name];
                // Replacing at the found index keeps the entry's position; -1 means the name is
                // absent, so the entry is appended.
                int index = existingSettings != null ? configuration.ConnectionStrings.ConnectionStrings.IndexOf(existingSettings) : -1;

                if (index >= 0)
                {
                    configuration.ConnectionStrings.ConnectionStrings[index] = connectionStringSettings;
                }
                else
                {
                    configuration.ConnectionStrings.ConnectionStrings.Add(connectionStringSettings);
                }

                // Minimal mode writes only settings that differ from inherited configuration.
                configuration.Save(ConfigurationSaveMode.Minimal);

                return true;
            }
            catch (Exception ex)
            {
                // A failure in opening, lookup or saving lands here, so nothing is written unless
                // Save itself was reached.
                OnLogMessage(ex.ToString());

                return false;
            }
        }

        #endregion

        #region Data members

        /// <summary>
        /// Passed with webSiteName to OpenWebConfiguration on every read and write.
        /// </summary>
        private readonly string applicationName;
        private readonly string webSiteName;
        #endregion
    }
}
