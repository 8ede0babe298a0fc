using System;
using System.IO;
using Daldevel.Server.EncryptionConfiguration;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.Threading;

namespace SOLROTIA.Common.Manager
{
    /// <summary>
    /// Reads the encryption key configuration from disk and caches it until it is invalidated or
    /// fails validation.
    /// </summary>
    public static class EncryptionConfigManager
    {
        public const string ENCRYPTION_CONFIG_FILE = "encryption.config";

        public static string EncryptionConfigFile { get; private set; }

        /// <summary>
        /// Setter only: it takes a folder and stores the full path of encryption.config inside it.
        /// </summary>
        public static string EncryptionConfigFilePath
        {
            set
            {
                EncryptionConfigFile = Path.Combine(value, ENCRYPTION_CONFIG_FILE);
            }
        }

        /// <summary>
        /// Makes four independent new keys. Nothing is written to disk here.
        /// </summary>
        public static EncryptionConfig GenerateKeys()
        {
            return new EncryptionConfig
            {
                TokenStorageKey = UnsafeEncryptionUtils.AesGenerateKey(),
                PasswordStorageKey = UnsafeEncryptionUtils.AesGenerateKey(),
                AttachmentStorageKey = UnsafeEncryptionUtils.AesGenerateKey(),
                DataEncryptionKey = UnsafeEncryptionUtils.AesGenerateKey()
            };
        }

        private static readonly ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private static EncryptionConfig encryptionConfigCache = null;
        private static bool isTokenStorageKeyValid = true;

        /// <summary>
        /// The cache is read without the lock. A failed read caches nothing, so the file is retried
        /// on the next call.
        /// </summary>
        public static EncryptionConfig GetConfig()
        {
            if (encryptionConfigCache != null)
            {
                return encryptionConfigCache;
            }

            try
            {
                // Uses whatever path was last set. It is null before EncryptionConfigFilePath is
                // set.
                var config = new EncryptionConfigSerializer().Deserialize(EncryptionConfigFile);
                SetCacheValue(config);
                return config;
            }
            catch (FileNotFoundException)
            {
                IServiceExtensions.Instance.LogDebug("Encryption file doesn't exist", DebugLevel.Info);
                return null;
            }
            catch (Exception ex)
            {
                IServiceExtensions.Instance.LogSilentError(ex);
                return null;
            }

        }

        public static string GetConfigFilePath(string folderInstallation)
        {
            return Path.Combine(Path.Combine(folderInstallation, "App_Data"), ENCRYPTION_CONFIG_FILE);
        }

        /// <summary>
        /// This does not clear the cache. That happens on the next ValidateEncryptionKeys.
        /// </summary>
        public static void InvalidateTokenStorageKey()
        {
            // The cached config are only invalid if the active TokenStorageKey is invalid
            // If the user decrypt the file with a backup PasswordStorageKey or DataStorageKey key, the other key may still be valid
            isTokenStorageKeyValid = false;
        }

        public static void ResetTokenStorageKeyValidationFlag()
        {
            isTokenStorageKeyValid = true;
        }

        /// <summary>
        /// A failure also empties the cache. The flag stays false until
        /// ResetTokenStorageKeyValidationFlag is called, so every call fails until then.
        /// </summary>
        public static bool ValidateEncryptionKeys(out string message)
        {
            if (!isTokenStorageKeyValid)
            {
                message = MsgResources.EncryptionKeysAreInvalidPleaseImportAValidEncryptionKeysBackup;
                // We force a read from disk if the config file was changed
                SetCacheValue(null);
                return false;
            }

            message = string.Empty;
            return true;
        }

        private static void SetCacheValue(EncryptionConfig config)
        {
            try
            {
                cacheLock.EnterWriteLock();
                encryptionConfigCache = config;
            }
            finally
            {
                cacheLock.ExitWriteLock();
            }
        }
    }
}
