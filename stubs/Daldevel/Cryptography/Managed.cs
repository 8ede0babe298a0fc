// Stand-in for the maker's library (Daldevel.Cryptography): authenticated AES encryption of data with a header.
using System;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.Cryptography
{
    /// <summary>
    /// Encrypts with AES-256-CBC and a random IV, then authenticates with HMAC-SHA256
    /// (encrypt-then-MAC). The output starts with the header of <see cref="Utils"/>, so
    /// <see cref="Utils.ValidateHeader"/> tells managed ciphertext from older formats. A wrong key
    /// or altered data fails the MAC and throws <see cref="DaldevelCryptoException"/>.
    /// </summary>
    public static class Managed
    {
        public static byte[] EncryptWithKey(byte[] data, byte[] key)
        {
            if (data == null)
            {
                return null;
            }

            byte[] body = AesHmac.Encrypt(data, key, null);
            return Utils.AddHeader(body, DataType.Ciphertext);
        }

        public static byte[] DecryptWithKey(byte[] data, byte[] key)
        {
            if (data == null)
            {
                return null;
            }

            if (!Utils.ValidateHeader(data, DataType.Ciphertext))
            {
                throw new DaldevelCryptoException("The data does not carry a ciphertext header.");
            }

            return AesHmac.Decrypt(Utils.RemoveHeader(data), key, null);
        }

        public static string EncryptWithKeyAsBase64String(string value, byte[] key)
        {
            if (value == null)
            {
                return null;
            }

            return Convert.ToBase64String(EncryptWithKey(Encoding.UTF8.GetBytes(value), key));
        }

        /// <summary>
        /// Decrypts a Base64 ciphertext made by <see cref="EncryptWithKeyAsBase64String"/>.
        /// <paramref name="associatedData"/>, when given, must match what was authenticated;
        /// <paramref name="encoding"/> defaults to UTF-8.
        /// </summary>
        public static string DecryptWithKeyAsUtf8String(string value, byte[] key, byte[] associatedData = null, Encoding encoding = null)
        {
            if (value == null)
            {
                return null;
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

            if (!Utils.ValidateHeader(data, DataType.Ciphertext))
            {
                throw new DaldevelCryptoException("The data does not carry a ciphertext header.");
            }

            return (encoding ?? Encoding.UTF8).GetString(AesHmac.Decrypt(Utils.RemoveHeader(data), key, associatedData));
        }
    }

    /// <summary>Thrown when data cannot be decrypted: wrong key, altered or foreign data.</summary>
    [Serializable]
    public class DaldevelCryptoException : CryptographicException
    {
        public DaldevelCryptoException(string message)
            : base(message)
        {
        }

        public DaldevelCryptoException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>Kind of data a header announces.</summary>
    public enum DataType : byte
    {
        Ciphertext = 1,

        // Both names are used by the callers for encrypted data.
        Cipher = Ciphertext,
    }

    /// <summary>Header helpers: 4 magic bytes, a version byte and the <see cref="DataType"/>.</summary>
    public static class Utils
    {
        private static readonly byte[] Magic = { 0x44, 0x44, 0x43, 0x52 };
        private const byte Version = 1;
        internal const int HeaderLength = 6;

        public static bool ValidateHeader(byte[] data, DataType type)
        {
            if (data == null || data.Length < HeaderLength)
            {
                return false;
            }

            for (int i = 0; i < Magic.Length; i++)
            {
                if (data[i] != Magic[i])
                {
                    return false;
                }
            }

            return data[4] == Version && data[5] == (byte)type;
        }

        public static bool ValidateHeaderFromBase64(string value, DataType type)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }

            try
            {
                return ValidateHeader(Convert.FromBase64String(value), type);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        internal static byte[] AddHeader(byte[] body, DataType type)
        {
            var result = new byte[HeaderLength + body.Length];
            Buffer.BlockCopy(Magic, 0, result, 0, Magic.Length);
            result[4] = Version;
            result[5] = (byte)type;
            Buffer.BlockCopy(body, 0, result, HeaderLength, body.Length);
            return result;
        }

        internal static byte[] RemoveHeader(byte[] data)
        {
            var body = new byte[data.Length - HeaderLength];
            Buffer.BlockCopy(data, HeaderLength, body, 0, body.Length);
            return body;
        }
    }
}
