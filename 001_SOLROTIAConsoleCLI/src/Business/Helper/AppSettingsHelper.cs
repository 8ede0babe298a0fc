/*
 * Loads every row of the database settings table once, at construction, into an in-memory
 * name-to-value map, decrypting rows flagged Encrypt with the configured token storage key. A
 * fresh SQL adapter fetches the rows, and its errors are forwarded to this class's LogError.
 * GetSettingString then answers from the map alone and never queries the database again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.RemoteDesktopManager.Managers;
using SOLROTIA.Console.CLI.Business.Database;

namespace SOLROTIA.Console.CLI.Business.Helper
{
    class AppSettingsHelper
    {
        private readonly string connectionString;

        private readonly Dictionary<string, string> appSettings = new Dictionary<string, string>();
        private readonly EncryptionConfig encryptionConfig;

        public AppSettingsHelper(string connectionString, EncryptionConfig encryptionConfig)
        {
            this.connectionString = connectionString;
            this.encryptionConfig = encryptionConfig;
            // Loading runs here, before any caller has a chance to subscribe to LogError.
            LoadAppSettings();
        }

        public event Action<string> LogError;

        public string GetSettingString(string settingName)
        {
            // Unknown names, and every name when loading failed, give an empty string; lookups are
            // case-sensitive.
            return !appSettings.ContainsKey(settingName) ? string.Empty : appSettings[settingName];
        }

        private AppSetting[] GetAppSettingsDataTable()
        {
            var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(connectionString);
            databaseAdapter.LogError += OnLogError;
            return databaseAdapter.GetAppSettingsDataTable();
        }

        private void LoadAppSettings()
        {
            var appSettingsDataTable = GetAppSettingsDataTable();

            // A missing encryption config skips all rows, unencrypted ones included, leaving the
            // map empty.
            if (appSettingsDataTable == null || encryptionConfig == null)
            {
                return;
            }

            foreach (var appSetting in appSettingsDataTable)
            {
                // Dictionary.Add throws on a repeated name, so two rows sharing a name make the
                // constructor throw.
                if (appSetting.Encrypt)
                {
                    appSettings.Add(appSetting.Name, AdvancedEncryptionManager.AdvancedDecrypt(appSetting.Value, encryptionConfig.TokenStorageKey));
                }
                else
                {
                    appSettings.Add(appSetting.Name, appSetting.Value);
                }
            }
        }

        private void OnLogError(string message)
        {
            LogError?.Invoke(message);
        }
    }
}
