/*
 * Creates, reads, exports and imports encryption.config, which holds four AES keys, an RSA login
 * key and a security provider configuration. The parameterless GetConfig reads the path set
 * through EncryptionConfigFilePath and caches the result. The methods taking folderInstallation
 * read and write App_Data\encryption.config directly, without that cache. Key exports are
 * serialized with SerializationManager and, when encrypted, stored as a random salt followed by
 * data encrypted with a password-derived key. InvalidateTokenStorageKey makes
 * ValidateEncryptionKeys fail and clear the cache until ResetTokenStorageKeyValidationFlag runs.
 */
using System;
using System.IO;
using Daldevel.Server.EncryptionConfiguration;
using Daldevel.Server.EncryptionConfiguration.Enums;
using Daldevel.Server.EncryptionConfiguration.Models;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Utils;
using System.Threading;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.SecurityProviders;

namespace SOLROTIA.Common.Manager
{
    public static class EncryptionConfigManager
    {
        public const string ENCRYPTION_CONFIG_FILE = "encryption.config";

        public static string EncryptionConfigFile { get; private set; }

        public static string EncryptionConfigFilePath
        {
            set
            {
                // Write-only: it combines the folder with ENCRYPTION_CONFIG_FILE, and the
                // parameterless GetConfig reads whatever path this last set.
                EncryptionConfigFile = Path.Combine(value, ENCRYPTION_CONFIG_FILE);
            }
        }

        public static EncryptionConfig GenerateKeys()
        {
            // Makes four fresh AES keys but no login key; callers add that themselves.
            return new EncryptionConfig
            {
                TokenStorageKey = EncryptionUtils.AesGenerateKey(),
                PasswordStorageKey = EncryptionUtils.AesGenerateKey(),
                AttachmentStorageKey = EncryptionUtils.AesGenerateKey(),
                DataEncryptionKey = EncryptionUtils.AesGenerateKey()
            };
        }

        /// <summary>
        /// Only SetCacheValue takes this lock; GetConfig reads encryptionConfigCache directly.
        /// </summary>
        private static readonly ReaderWriterLockSlim cacheLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        private static EncryptionConfig encryptionConfigCache = null;
        /// <summary>
        /// Starts true; only InvalidateTokenStorageKey sets it to false, and only
        /// ResetTokenStorageKeyValidationFlag sets it back.
        /// </summary>
        private static bool isTokenStorageKeyValid = true;

        public static EncryptionConfig GetConfig()
        {
            // Once a read succeeds, the same object is returned until ValidateEncryptionKeys
            // clears the cache; failed reads are not cached, so each call retries the file.
            if (encryptionConfigCache != null)
            {
                return encryptionConfigCache;
            }

            try
            {
                var config = new EncryptionConfigSerializer().Deserialize(EncryptionConfigFile);
                SetCacheValue(config);
                return config;
            }
            catch (FileNotFoundException)
            {
                // A missing file is logged only as debug info; any other failure, a missing
                // directory included, goes to LogSilentError.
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
            // Example: folderInstallation "C:\App" gives "C:\App\App_Data\encryption.config".
            return Path.Combine(Path.Combine(folderInstallation, "App_Data"), ENCRYPTION_CONFIG_FILE);
        }

        /// <summary>
        /// Reads the configuration of the installation in the given folder, without the cache; null
        /// when the file is missing or unreadable.
        /// </summary>
        public static EncryptionConfig GetConfig(string folderInstallation)
        {
            try
            {
                return new EncryptionConfigSerializer().Deserialize(GetConfigFilePath(folderInstallation));
            }
            catch (Exception ex) when (!(ex is FileNotFoundException || ex is DirectoryNotFoundException))
            {
                IServiceExtensions.Instance.LogSilentError(ex);
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool EncryptionFileExist(string folderInstallation)
        {
            return File.Exists(GetConfigFilePath(folderInstallation));
        }

        /// <summary>
        /// Writes encryption.config with its missing keys generated: the four keys and the login
        /// key already in the file are kept. The keys are protected as EncryptionConfig protects
        /// them, whatever the secure mode.
        /// </summary>
        public static EncryptionConfig GenerateEncryptionFile(string folderInstallation, EncryptionConfigSecureMode secureMode = EncryptionConfigSecureMode.AsmKey)
        {
            var config = GetConfig(folderInstallation) ?? new EncryptionConfig();
            // All four keys are generated up front, but ??= only fills the null ones, so existing
            // keys, even empty arrays, are kept.
            var keys = GenerateKeys();
            config.TokenStorageKey ??= keys.TokenStorageKey;
            config.PasswordStorageKey ??= keys.PasswordStorageKey;
            config.AttachmentStorageKey ??= keys.AttachmentStorageKey;
            config.DataEncryptionKey ??= keys.DataEncryptionKey;
            if (string.IsNullOrEmpty(config.SafeLoginKey))
            {
                // The new 2048-bit login key is exported with its private parameters; presence is
                // tested through SafeLoginKey and the key is set through LoginKey.
                using (var rsa = new RSACryptoServiceProvider(2048))
                {
                    config.LoginKey = rsa.ExportParameters(true);
                }
            }
            SaveConfig(folderInstallation, config);
            return config;
        }

        /// <summary>
        /// Replaces the four keys of the installation's file with new ones; the login key and the
        /// security provider configuration are kept. The new configuration is saved and returned.
        /// </summary>
        public static EncryptionConfig RegenerateKeys(string folderInstallation, EncryptionConfigSecureMode secureMode)
        {
            var current = GetConfig(folderInstallation);
            var config = GenerateKeys();
            if (current != null)
            {
                // Copies the stored forms of the login key and provider configuration; with no
                // current file, the saved config holds only the four new keys.
                config.SafeLoginKey = current.SafeLoginKey;
                config.SafeServerSecurityProviderConfiguration = current.SafeServerSecurityProviderConfiguration;
            }
            SaveConfig(folderInstallation, config);
            return config;
        }

        public static void ExportKeysToFile(string folderInstallation, string filePath, string password, EncryptionKeysExportInfo exportInfo)
        {
            // This overload always encrypts the export with the password.
            ExportKeysToFile(folderInstallation, filePath, password, true, exportInfo);
        }

        /// <summary>
        /// Writes the keys of the installation to a file: encrypted with the password, or as clear
        /// text when encrypt is false.
        /// </summary>
        public static void ExportKeysToFile(string folderInstallation, string filePath, string password, bool encrypt, EncryptionKeysExportInfo exportInfo = null)
        {
            // GetConfig returns null both for a missing file and for an unreadable one, and either
            // case throws FileNotFoundException carrying the config path.
            var config = GetConfig(folderInstallation) ?? throw new FileNotFoundException("The encryption file was not found.", GetConfigFilePath(folderInstallation));
            // Each flag picks one part; an unpicked part is written as null, which
            // ImportKeysFromFile treats as absent. The login key is also left out when
            // SafeLoginKey is empty.
            exportInfo ??= new EncryptionKeysExportInfo();
            var export = new EncryptionKeysFile
            {
                AttachmentStorageKey = exportInfo.AttachmentStorageKey ? config.AttachmentStorageKey : null,
                DataEncryptionKey = exportInfo.DataEncyptionKey ? config.DataEncryptionKey : null,
                PasswordStorageKey = exportInfo.PasswordStorageKey ? config.PasswordStorageKey : null,
                TokenStorageKey = exportInfo.TokenStorageKey ? config.TokenStorageKey : null,
                LoginKey = exportInfo.LoginKey && !string.IsNullOrEmpty(config.SafeLoginKey) ? RsaKey.FromRsaParameters(config.LoginKey) : null,
                SecurityProviderConfiguration = exportInfo.SecurityProviderConfiguration ? config.SecurityProviderConfiguration : null
            };
            var data = SerializationManager.SaveObjectToBytes(export);
            // With encrypt false, the password is not used and the serialized bytes go to disk as
            // they are.
            File.WriteAllBytes(filePath, encrypt ? EncryptWithPassword(data, password) : data);
        }

        /// <summary>
        /// Reads a key file made by ExportKeysToFile and saves its keys as the installation's
        /// encryption.config. Returns null when the password does not open the file.
        /// </summary>
        public static EncryptionConfig ImportKeysFromFile(string folderInstallation, string filePath, string password, EncryptionConfigSecureMode secureMode)
        {
            // A null result means the bytes could not be read as an export even after decryption;
            // a missing file throws from ReadKeysFile instead.
            var export = ReadKeysFile(filePath, password);
            if (export == null)
            {
                return null;
            }

            var config = GetConfig(folderInstallation) ?? new EncryptionConfig();
            // Parts absent from the export keep the installation's current values, so a partial
            // export merges into the existing file.
            config.AttachmentStorageKey = export.AttachmentStorageKey ?? config.AttachmentStorageKey;
            config.DataEncryptionKey = export.DataEncryptionKey ?? config.DataEncryptionKey;
            config.PasswordStorageKey = export.PasswordStorageKey ?? config.PasswordStorageKey;
            config.TokenStorageKey = export.TokenStorageKey ?? config.TokenStorageKey;
            if (export.LoginKey != null)
            {
                config.LoginKey = export.LoginKey.ToRsaParameters();
            }
            if (export.SecurityProviderConfiguration != null)
            {
                config.SecurityProviderConfiguration = export.SecurityProviderConfiguration;
            }
            SaveConfig(folderInstallation, config);
            return config;
        }

        /// <summary>
        /// Keeps the server's copy of the security-provider passphrase in the installation's
        /// encryption.config. A missing file throws when throwIfMissing is set; otherwise nothing
        /// is written.
        /// </summary>
        public static void SaveSecurityProviderConfiguration(string folderInstallation, ServerSecurityProviderConfiguration configuration, bool throwIfMissing)
        {
            var config = GetConfig(folderInstallation);
            if (config == null)
            {
                if (throwIfMissing)
                {
                    throw new FileNotFoundException("The encryption file was not found.", GetConfigFilePath(folderInstallation));
                }
                return;
            }

            config.SecurityProviderConfiguration = configuration;
            SaveConfig(folderInstallation, config);
        }

        public static bool CanReadFile(string filePath, string password)
        {
            return ReadKeysFile(filePath, password) != null;
        }

        private static EncryptionKeysFile ReadKeysFile(string filePath, string password)
        {
            // Read outside the try, so a missing or unreadable file throws to the caller rather
            // than returning null.
            var data = File.ReadAllBytes(filePath);
            try
            {
                // Clear-text exports are tried first; only when that gives null are the bytes
                // decrypted with the password.
                var export = data.LoadObjectFromBytes<EncryptionKeysFile>();
                if (export != null)
                {
                    return export;
                }
                return DecryptWithPassword(data, password).LoadObjectFromBytes<EncryptionKeysFile>();
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        private static void SaveConfig(string folderInstallation, EncryptionConfig config)
        {
            var path = GetConfigFilePath(folderInstallation);
            // Creates App_Data when it is missing, so a fresh installation folder can be written
            // to.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            new EncryptionConfigSerializer().Serialize(path, config);
        }

        private const int PASSWORD_SALT_SIZE = 16;

        private static byte[] EncryptWithPassword(byte[] data, string password)
        {
            var salt = new byte[PASSWORD_SALT_SIZE];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }
            // Each export gets its own random salt, so the same password gives a different key
            // each time.
            var encrypted = Managed.EncryptWithKey(data, DeriveKey(password, salt));
            // Layout is 16 salt bytes followed by the ciphertext: a 100-byte ciphertext gives a
            // 116-byte file.
            var result = new byte[salt.Length + encrypted.Length];
            Buffer.BlockCopy(salt, 0, result, 0, salt.Length);
            Buffer.BlockCopy(encrypted, 0, result, salt.Length, encrypted.Length);
            return result;
        }

        private static byte[] DecryptWithPassword(byte[] data, string password)
        {
            // A file of 16 bytes or fewer cannot hold a salt plus ciphertext and is rejected with
            // a CryptographicException, which ReadKeysFile turns into null.
            if (data.Length <= PASSWORD_SALT_SIZE)
            {
                throw new CryptographicException("The key file is too short.");
            }
            var salt = new byte[PASSWORD_SALT_SIZE];
            var encrypted = new byte[data.Length - PASSWORD_SALT_SIZE];
            Buffer.BlockCopy(data, 0, salt, 0, salt.Length);
            Buffer.BlockCopy(data, salt.Length, encrypted, 0, encrypted.Length);
            return Managed.DecryptWithKey(encrypted, DeriveKey(password, salt));
        }

        private static byte[] DeriveKey(string password, byte[] salt)
        {
            // PBKDF2 with 100000 iterations gives a 32-byte key; a null password counts as empty,
            // and the same salt and password always give the same key.
            using (var pbkdf2 = new Rfc2898DeriveBytes(password ?? string.Empty, salt, 100000))
            {
                return pbkdf2.GetBytes(32);
            }
        }

        /// <summary>
        /// The content of an exported key file.
        /// </summary>
        public class EncryptionKeysFile
        {
            /// <summary>
            /// Every property is null when its part was left out of the export.
            /// </summary>
            public byte[] AttachmentStorageKey { get; set; }
            public byte[] DataEncryptionKey { get; set; }
            public byte[] PasswordStorageKey { get; set; }
            public byte[] TokenStorageKey { get; set; }
            public RsaKey LoginKey { get; set; }
            public ServerSecurityProviderConfiguration SecurityProviderConfiguration { get; set; }
        }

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

        public static bool ValidateEncryptionKeys(out string message)
        {
            // The flag is not reset here, so every call fails and clears the cache again until
            // ResetTokenStorageKeyValidationFlag runs.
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
                // Passing null clears the cache, forcing the next parameterless GetConfig to read
                // the file.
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
