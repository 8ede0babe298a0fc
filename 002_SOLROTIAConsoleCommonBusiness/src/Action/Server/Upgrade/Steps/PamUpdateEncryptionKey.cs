/*
 * Re-encrypts stored PAM passwords, data and password history from the old string key to the new
 * byte key during an upgrade. Run returns early on instances above the pivot version or when the
 * PamEncryptionFieldUpdated setting is already true. Otherwise it converts and writes back the
 * encrypted rows, removes latest history for those row IDs, converts and writes the remaining
 * history, and saves the flag last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Daldevel.Server.EncryptionConfiguration.Models;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Database;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    internal class PamUpdateEncryptionKey : UpgradeStep
    {
        #region Public

        public PamUpdateEncryptionKey(UpgradeConfiguration configuration)
            : base(configuration, false, null)
        {
        }

        #endregion

        #region Private

        private AppSettingsManager appSettingsHelper;
        private IDatabaseAdapter databaseAdapter;
        private EncryptionConfig encryptionConfiguration;
        /// <summary>
        /// Versions at or below this one need the conversion; see NeedsUpgrade.
        /// </summary>
        private readonly Version pivot = new Version("2019.2.1.0");

        private AppSettingsManager AppSettingsHelper
        {
            get
            {
                if (appSettingsHelper == null)
                {
                    appSettingsHelper = new AppSettingsManager();
                    // Builds a separate adapter from DatabaseAdapter, and the settings are loaded
                    // once and cached, so the flag saved later in the same run is not seen here.
                    appSettingsHelper.SetAppSettings(DatabaseAdapterFactory.GetDatabaseAdapter(this.Configuration.CurrentInstanceInformation.ConsoleConnectionString, this.Logger).GetAppSettings(this.EncryptionConfiguration));
                }

                return appSettingsHelper;
            }
        }

        private IDatabaseAdapter DatabaseAdapter
        {
            get
            {
                if (databaseAdapter == null)
                {
                    databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(this.Configuration.CurrentInstanceInformation.ConsoleConnectionString, this.Logger);
                }

                return databaseAdapter;
            }
        }

        /// <summary>
        /// Filled by ReadFromDatasource and changed in place by ConvertEncryptedData;
        /// RemoveLatestHistory later reuses its IDs.
        /// </summary>
        private IEnumerable<PamEncryptedData> EncryptedData { get; set; }

        private EncryptionConfig EncryptionConfiguration
        {
            get
            {
                if (encryptionConfiguration is null)
                {
                    encryptionConfiguration = EncryptionConfigManager.GetConfig(this.Configuration.CurrentInstanceInformation.InstallationPath);
                }

                return encryptionConfiguration;
            }
        }

        private byte[] NewEncryptionKey { get; set; }

        private string OldEncryptionKey { get; set; }

        private IEnumerable<PamPasswordHistoryData> PasswordHistoryData { get; set; }

        protected override bool Run()
        {
            // Both early exits still report success. NeedsUpgrade is checked first, so settings
            // are only loaded for old versions.
            if (NeedsUpgrade() == false || HasAlreadyBeenConverted())
            {
                return true;
            }

            LogInfo("Pam data reencryption has started.");

            FetchOldEncryptionKey();
            FetchNewEncryptionKey();
            ReadFromDatasource();

            ConvertEncryptedData();

            WriteToDatasource();

            // Runs after the main rows are written and before history is read, so the history that
            // gets re-encrypted leaves out whatever the adapter removed for those IDs.
            RemoveLatestHistory();

            ReadPasswordHistoryFromDatasource();

            ConvertPasswordHistory();

            WritePasswordHistory();

            // Saved last, so if an earlier step throws, HasAlreadyBeenConverted still returns
            // false on the next run.
            SavePamAppSetting();

            LogDone();

            return true;
        }

        private string ConvertData(string data)
        {
            if (String.IsNullOrEmpty(data))
            {
                return data;
            }

            // Decrypts with the old string key, then encrypts with the new byte key; null or empty
            // values are returned unchanged above, so blank columns stay blank.
            return UnsafeAdvancedEncryptionManager.AdvancedEncrypt(UnsafeAdvancedEncryptionManager.AdvancedDecrypt(data, this.OldEncryptionKey), this.NewEncryptionKey);
        }

        private void ConvertEncryptedData()
        {
            foreach (PamEncryptedData encryptedData in this.EncryptedData)
            {
                encryptedData.EncryptedPassword = ConvertData(encryptedData.EncryptedPassword);
                encryptedData.EncryptedData = ConvertData(encryptedData.EncryptedData);
            }
        }

        private void ConvertPasswordHistory()
        {
            foreach (PamPasswordHistoryData passwordHistory in this.PasswordHistoryData)
            {
                passwordHistory.EncryptedPassword = ConvertData(passwordHistory.EncryptedPassword);
            }
        }

        private void FetchNewEncryptionKey()
        {
            this.NewEncryptionKey = this.EncryptionConfiguration.PasswordStorageKey;
        }

        private void FetchOldEncryptionKey()
        {
            this.OldEncryptionKey = this.EncryptionConfiguration.SafePasswordStorageKey;
        }

        private bool HasAlreadyBeenConverted()
        {
            return AppSettingsHelper.GetBool("PamEncryptionFieldUpdated", false);
        }

        private bool NeedsUpgrade()
        {
            // True when the version is not greater than the pivot: 2019.2.1.0 and 2019.1.0.0 need
            // it, 2019.2.1.1 does not. An unparsable version string makes the constructor throw.
            return !(new Version(this.Configuration.CurrentInstanceInformation.Version) > this.pivot);
        }

        private void ReadFromDatasource()
        {
            this.EncryptedData = this.DatabaseAdapter.GetPamEncryptedData();
        }

        private void ReadPasswordHistoryFromDatasource()
        {
            this.PasswordHistoryData = this.DatabaseAdapter.GetPamPasswordHistoryData();
        }

        private void RemoveLatestHistory()
        {
            // Sends the ID of every row read by ReadFromDatasource, so it must run after that
            // read.
            this.DatabaseAdapter.RemoveLatestPasswordHistory(this.EncryptedData.Select(p => p.ID));
        }

        private void SavePamAppSetting()
        {
            // Uses the same setting name that HasAlreadyBeenConverted reads, with the string form
            // of true.
            var setting = new AppSetting { Name = "PamEncryptionFieldUpdated", Value = true.ToString() };

            this.DatabaseAdapter.SaveAppSettings(new[] { setting }, this.EncryptionConfiguration);
        }

        private void WritePasswordHistory()
        {
            // Uses the backing field directly; it is already set because earlier steps went
            // through the DatabaseAdapter property.
            databaseAdapter.UpdatePamPasswordHistoryData(this.PasswordHistoryData);
        }

        private void WriteToDatasource()
        {
            this.DatabaseAdapter.UpdatePamEncryptedData(this.EncryptedData);
        }

        #endregion
    }
}
