/*
 * Encrypts and decrypts strings with Windows DPAPI at LocalMachine scope, so values can be
 * decrypted by any process on the same machine but not on another. Ciphertext is stored as a hex
 * string. Decryption falls back to returning its input, which lets callers read plain and
 * protected values the same way.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    class AppSettingsProtection
    {
        /// <summary>
        /// A value counts as protected when decrypting it changes it; plain text fails to decrypt
        /// and comes back unchanged. Null gives false.
        /// </summary>
        public bool IsProtected(string value)
        {
            return UnProtectData(value) != value;
        }
        /// <summary>
        /// Null or empty input returns null instead of an encrypted empty value.
        /// </summary>
        public string ProtectData(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var encryption = StringUtils.ByteArrayToHexString(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), GetEntropy(),
                DataProtectionScope.LocalMachine));

            return encryption;
        }

        /// <summary>
        /// Any failure, such as invalid hex or data encrypted elsewhere, returns the input
        /// unchanged.
        /// </summary>
        public string UnProtectData(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            try
            {
                var bytes = ProtectedData.Unprotect(StringUtils.HexStringToByteArray(value),
                    GetEntropy(), DataProtectionScope.LocalMachine);

                return Encoding.UTF8.GetString(bytes);
            }
            catch
            {
                //Do not encrypt
                return value;
            }
        }

        /// <summary>
        /// Protect and Unprotect must be given the same entropy bytes, or decryption fails.
        /// </summary>
        private static byte[] GetEntropy()
        {
            var entropy = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            return entropy;
        }
    }
}
