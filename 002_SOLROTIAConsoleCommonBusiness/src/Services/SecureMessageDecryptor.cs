using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using System;

namespace SOLROTIA.Console.Common.Business.Services
{
    /// <summary>
    /// Service for decrypting secure messages using a key. It supports both legacy and new encryption methods.
    /// </summary>
    public class SecureMessageDecryptor
    {
        /// <summary>
        /// Decrypts a secure message using the provided key.
        /// </summary>
        public string Decrypt(string value, byte[] currentKey)
        {
            // Null or empty input is returned unchanged rather than decrypted.
            if (string.IsNullOrEmpty(value))
                return value;

            // The legacy encryption methods does not generate data with a data header, so if the header validation fails, we use the unsafe legacy decryption,
            // which is the only one that can correctly decrypt data encrypted with the legacy method.
            if (!Daldevel.Cryptography.Utils.ValidateHeaderFromBase64(value, DataType.Ciphertext))
                return DecryptLegacy(value, currentKey);

            return DecryptNew(value, currentKey);
        }

        private string DecryptLegacy(string value, byte[] currentKey)
        {
            return UnsafeAdvancedEncryptionManager.AdvancedDecrypt(value, currentKey);
        }


        /// <summary>
        /// The two null arguments are passed as they stand to the library decrypt call.
        /// </summary>
        private string DecryptNew(string value, byte[] currentKey)
        {
            return Managed.DecryptWithKeyAsUtf8String(value, currentKey, null, null);
        }
    }
}
