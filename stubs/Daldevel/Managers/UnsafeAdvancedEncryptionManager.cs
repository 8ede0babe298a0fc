// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Managers): headerless AES encryption with a key and PBKDF2 password hashing.
using System;
using System.Security.Cryptography;
using System.Text;
using Daldevel.Cryptography;

namespace Daldevel.RemoteDesktopManager.Managers
{
    /// <summary>
    /// The older ("advanced") format: authenticated AES without the managed header, text as
    /// Base64. A wrong key throws <see cref="DaldevelCryptoException"/>. Passwords are hashed with
    /// PBKDF2-SHA256 and a random salt.
    /// </summary>
    public static class UnsafeAdvancedEncryptionManager
    {
        private const string HashPrefix = "PBKDF2-SHA256";
        private const int HashIterations = 100000;

        public static byte[] AdvancedEncrypt(byte[] data, byte[] key)
        {
            return data == null ? null : AesHmac.Encrypt(data, key, null);
        }

        public static string AdvancedEncrypt(string value, byte[] key)
        {
            return value == null ? null : Convert.ToBase64String(AdvancedEncrypt(Encoding.UTF8.GetBytes(value), key));
        }

        public static byte[] AdvancedDecrypt(byte[] data, byte[] key)
        {
            return data == null ? null : AesHmac.Decrypt(data, key, null);
        }

        public static string AdvancedDecrypt(string value, byte[] key)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            byte[] data;
            try
            {
                data = Convert.FromBase64String(value);
            }
            catch (FormatException ex)
            {
                throw new DaldevelCryptoException("The value is not Base64.", ex);
            }

            return Encoding.UTF8.GetString(AdvancedDecrypt(data, key));
        }

        /// <summary>
        /// Decrypts text encrypted with a text key (older versions kept such keys); the AES key is
        /// derived from the text with PBKDF2.
        /// </summary>
        public static string AdvancedDecrypt(string value, string key)
        {
            return AdvancedDecrypt(value, AesHmac.KeyFromText(key, "advanced"));
        }

        /// <summary>Returns "PBKDF2-SHA256$iterations$salt$hash", or null for a null password.</summary>
        public static string HashPassword(string password)
        {
            if (password == null)
            {
                return null;
            }

            var salt = new byte[16];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(salt);
            }

            byte[] hash = Pbkdf2(password, salt, HashIterations);
            return string.Join("$", HashPrefix, HashIterations.ToString(), Convert.ToBase64String(salt), Convert.ToBase64String(hash));
        }

        public static bool VerifyHashedPassword(string hashedPassword, string password)
        {
            if (string.IsNullOrEmpty(hashedPassword) || password == null)
            {
                return false;
            }

            string[] parts = hashedPassword.Split('$');
            if (parts.Length != 4 || parts[0] != HashPrefix || !int.TryParse(parts[1], out int iterations) || iterations <= 0)
            {
                return false;
            }

            byte[] salt;
            byte[] expected;
            try
            {
                salt = Convert.FromBase64String(parts[2]);
                expected = Convert.FromBase64String(parts[3]);
            }
            catch (FormatException)
            {
                return false;
            }

            byte[] actual = Pbkdf2(password, salt, iterations);
            if (actual.Length != expected.Length)
            {
                return false;
            }

            int diff = 0;
            for (int i = 0; i < actual.Length; i++)
            {
                diff |= actual[i] ^ expected[i];
            }

            return diff == 0;
        }

        private static byte[] Pbkdf2(string password, byte[] salt, int iterations)
        {
            using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations, HashAlgorithmName.SHA256))
            {
                return pbkdf2.GetBytes(32);
            }
        }
    }
}
