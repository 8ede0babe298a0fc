// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Managers): encryption with text keys (and salts).
using System;
using System.Security.Cryptography;
using System.Text;
using Daldevel.Cryptography;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// Encryption keyed by text: the AES key is derived from the text key (and salt) with PBKDF2.
    /// <see cref="Obfuscate"/> is undone by <c>BusinessManager.EncryptionService.DecryptBasic</c>.
    /// </summary>
    public static class UnsafeEncryptionManager
    {
        internal const string BasicSalt = "basic";

        public static string Obfuscate(string value, string key)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return Convert.ToBase64String(AesHmac.Encrypt(Encoding.UTF8.GetBytes(value), AesHmac.KeyFromText(key, BasicSalt), null));
        }

        /// <summary>Throws a <see cref="CryptographicException"/> when the key or salt is wrong.</summary>
        public static byte[] DecryptWithSalt(byte[] data, string key, string salt)
        {
            if (data == null)
            {
                return null;
            }

            return AesHmac.Decrypt(data, AesHmac.KeyFromText(key, salt), null);
        }
    }
}
