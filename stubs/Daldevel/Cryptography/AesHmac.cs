// Stand-in for the maker's library (Daldevel.Cryptography): the AES + HMAC core shared by the encryption stand-ins.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Daldevel.Cryptography
{
    /// <summary>
    /// AES-256-CBC with a random IV and HMAC-SHA256 over IV and ciphertext. The encryption and MAC
    /// keys are derived from the given key with HMAC-SHA256, so any key length works. Layout:
    /// IV (16) | ciphertext | MAC (32).
    /// </summary>
    internal static class AesHmac
    {
        private const int IvLength = 16;
        private const int MacLength = 32;

        public static byte[] Encrypt(byte[] data, byte[] key, byte[] associatedData)
        {
            CheckKey(key);
            DeriveKeys(key, out byte[] encKey, out byte[] macKey);

            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.GenerateIV();

                byte[] cipher;
                using (var encryptor = aes.CreateEncryptor())
                {
                    cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                }

                using (var output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, IvLength);
                    output.Write(cipher, 0, cipher.Length);
                    byte[] mac = ComputeMac(macKey, output.ToArray(), associatedData);
                    output.Write(mac, 0, mac.Length);
                    return output.ToArray();
                }
            }
        }

        public static byte[] Decrypt(byte[] data, byte[] key, byte[] associatedData)
        {
            CheckKey(key);

            if (data == null || data.Length < IvLength + 16 + MacLength)
            {
                throw new DaldevelCryptoException("The encrypted data is too short.");
            }

            DeriveKeys(key, out byte[] encKey, out byte[] macKey);

            int signedLength = data.Length - MacLength;
            var signed = new byte[signedLength];
            Buffer.BlockCopy(data, 0, signed, 0, signedLength);
            byte[] expected = ComputeMac(macKey, signed, associatedData);

            int diff = 0;
            for (int i = 0; i < MacLength; i++)
            {
                diff |= expected[i] ^ data[signedLength + i];
            }

            if (diff != 0)
            {
                throw new DaldevelCryptoException("The key is wrong or the data was altered.");
            }

            using (var aes = Aes.Create())
            {
                aes.Key = encKey;
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                var iv = new byte[IvLength];
                Buffer.BlockCopy(data, 0, iv, 0, IvLength);
                aes.IV = iv;

                using (var decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(signed, IvLength, signedLength - IvLength);
                }
            }
        }

        /// <summary>Derives a 256-bit key from a text key and salt with PBKDF2 (SHA-256).</summary>
        public static byte[] KeyFromText(string key, string salt)
        {
            byte[] saltBytes = Encoding.UTF8.GetBytes("Daldevel:" + (salt ?? string.Empty));
            using (var pbkdf2 = new Rfc2898DeriveBytes(key ?? string.Empty, saltBytes, 10000, HashAlgorithmName.SHA256))
            {
                return pbkdf2.GetBytes(32);
            }
        }

        private static void CheckKey(byte[] key)
        {
            if (key == null || key.Length == 0)
            {
                throw new DaldevelCryptoException("No encryption key was given.");
            }
        }

        private static void DeriveKeys(byte[] key, out byte[] encKey, out byte[] macKey)
        {
            using (var hmac = new HMACSHA256(key))
            {
                encKey = hmac.ComputeHash(Encoding.ASCII.GetBytes("enc"));
                macKey = hmac.ComputeHash(Encoding.ASCII.GetBytes("mac"));
            }
        }

        private static byte[] ComputeMac(byte[] macKey, byte[] signed, byte[] associatedData)
        {
            using (var hmac = new HMACSHA256(macKey))
            {
                if (associatedData != null && associatedData.Length > 0)
                {
                    hmac.TransformBlock(associatedData, 0, associatedData.Length, null, 0);
                }

                hmac.TransformFinalBlock(signed, 0, signed.Length);
                return hmac.Hash;
            }
        }
    }
}
