using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;


namespace Daldevel.Utils
{
    internal static class EncryptionUtils
    {
        private const int SALT_SIZE_IN_BYTES = 16;

        private static MD5 md5;
        private static MD5CryptoServiceProvider md5CryptoServiceProvider;
        private static RNGCryptoServiceProvider rngCryptoServiceProvider;
        private static SHA1CryptoServiceProvider sha1;
        private static SHA512CryptoServiceProvider sha512;

        private static MD5 MD5
        {
            get
            {
                if (md5 == null)
                {
                    md5 = MD5.Create();
                }
                return md5;
            }
        }

        private static MD5CryptoServiceProvider MD5CryptoServiceProvider
        {
            get
            {
                if (md5CryptoServiceProvider == null)
                {
                    md5CryptoServiceProvider = new MD5CryptoServiceProvider();
                }
                return md5CryptoServiceProvider;
            }
        }

        private static RNGCryptoServiceProvider RNGCryptoServiceProvider
        {
            get
            {
                if (rngCryptoServiceProvider == null)
                {
                    rngCryptoServiceProvider = new RNGCryptoServiceProvider();
                }
                return rngCryptoServiceProvider;
            }
        }

        private static SHA1CryptoServiceProvider SHA1
        {
            get
            {
                if (sha1 == null)
                {
                    sha1 = new SHA1CryptoServiceProvider();
                }
                return sha1;
            }
        }

        private static SHA512CryptoServiceProvider SHA512
        {
            get
            {
                if (sha512 == null)
                {
                    sha512 = new SHA512CryptoServiceProvider();
                }
                return sha512;
            }
        }

        public static byte[] AesGenerateKey()
        {
            try
            {
                using (var rdTransform = new AesCryptoServiceProvider())
                {
                    rdTransform.GenerateKey();
                    return rdTransform.Key;
                }
            }
            catch
            {
                return null;
            }
        }

        public static byte[] AesWithIVDecrypt(byte[] encryptedData, byte[] aesKey)
        {
            if (ArrayUtils.IsNullOrEmpty(aesKey))
            {
                return encryptedData;
            }

            if (encryptedData == null || encryptedData.Length <= EncryptionUtils.SALT_SIZE_IN_BYTES)
            {
                return null;
            }

            try
            {
                var iv = new byte[SALT_SIZE_IN_BYTES];
                var data = new byte[encryptedData.Length - SALT_SIZE_IN_BYTES];

                Array.Copy(encryptedData, iv, iv.Length);
                Array.Copy(encryptedData, iv.Length, data, 0, data.Length);

                using (var rdTransform = new AesCryptoServiceProvider())
                {
                    rdTransform.Key = aesKey;
                    rdTransform.IV = iv;

                    using (var dTransform = rdTransform.CreateDecryptor())
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, dTransform, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(data, 0, data.Length);
                                cryptoStream.FlushFinalBlock();

                                return memoryStream.ToArray();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        public static byte[] AesWithIVEncrypt(byte[] data, byte[] aesKey)
        {
            if (ArrayUtils.IsNullOrEmpty(aesKey))
            {
                return data;
            }

            if (data == null)
            {
                return null;
            }

            try
            {
                using (var rdTransform = new AesCryptoServiceProvider())
                {
                    rdTransform.Key = aesKey;
                    rdTransform.GenerateIV();

                    using (var eTransform = rdTransform.CreateEncryptor())
                    {
                        using (var memoryStream = new MemoryStream())
                        {
                            using (var cryptoStream = new CryptoStream(memoryStream, eTransform, CryptoStreamMode.Write))
                            {
                                cryptoStream.Write(data, 0, data.Length);
                                cryptoStream.FlushFinalBlock();

                                var cryptoBytes = memoryStream.ToArray();
                                var ivAndCryptoBytes = new byte[cryptoBytes.Length + rdTransform.IV.Length];

                                Array.Copy(rdTransform.IV, ivAndCryptoBytes, rdTransform.IV.Length);
                                Array.Copy(cryptoBytes, 0, ivAndCryptoBytes, rdTransform.IV.Length, cryptoBytes.Length);

                                return ivAndCryptoBytes;
                            }
                        }
                    }
                }
            }
            catch
            {
                return null;
            }
        }

        public static void ClearDecryptorCache()
        {
            lock (decryptorTransforms)
            {
                decryptorTransforms.Clear();
            }
        }

        public static void ClearEncryptorCache()
        {
            lock (encryptorTransforms)
            {
                encryptorTransforms.Clear();
            }
        }

        public static string CreateBasicMD5Hash(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var md5Hash = LockedComputeHash(EncryptionUtils.MD5, Encoding.UTF8.GetBytes(text));
            return Convert.ToBase64String(md5Hash);
        }

        /// <summary>
        /// Creates an HMAC-SHA256 Hash encoded in Base64
        /// </summary>
        public static string CreateHMACSHA256Hash(string value, string key)
        {
            if (string.IsNullOrEmpty(value) || string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            using (var shaHasher = new HMACSHA256(Encoding.UTF8.GetBytes(key)))
            {
                return Convert.ToBase64String(shaHasher.ComputeHash(Encoding.UTF8.GetBytes(value)));
            }
        }

        public static string CreateMD5Hash(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var hasher = MD5;

            var data = Encoding.ASCII.GetBytes(text);
            var hash = LockedComputeHash(hasher, data);

            var hashStr = new StringBuilder();
            foreach (var b in hash)
            {
                hashStr.Append(b.ToString("X2"));
            }

            return hashStr.ToString();
        }

        public static string CreateSHA1Hash(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var hasher = SHA1;

            var data = Encoding.Default.GetBytes(text);
            var hash = LockedComputeHash(hasher, data);

            var hashStr = string.Empty;
            foreach (var b in hash)
            {
                hashStr += string.Format("{0:x2}", b);
            }

            return hashStr;
        }

        public static string CreateSHAHash(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var hasher = SHA512;

            var data = Encoding.UTF8.GetBytes(text);
            var hash = LockedComputeHash(hasher, data);

            var hashStr = string.Empty;
            foreach (var b in hash)
            {
                hashStr += string.Format("{0:x2}", b);
            }
            
            return hashStr;
        }

        public static byte[] CreateSHAHashByte(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            var hasher = SHA512;

            var data = Encoding.UTF8.GetBytes(text);
            var hash = LockedComputeHash(hasher, data);

            return hash;
        }

        public static string Decrypt(string encryptedString, string key)
        {
            if (string.IsNullOrEmpty(encryptedString))
            {
                return encryptedString;
            }

            try
            {
                var byteArray = Convert.FromBase64String(encryptedString);

                byteArray = EncryptionUtils.Decrypt(byteArray, key);

                if (ArrayUtils.IsNullOrEmpty(byteArray))
                {
                    return null;
                }

                return Encoding.UTF8.GetString(byteArray);
            }
            catch
            {
                return null;
            }
        }

        public static byte[] Decrypt(byte[] data, String key)
        {
            if (ArrayUtils.IsNullOrEmpty(data))
            {
                return data;
            }

            byte[] decryptedBytes;
            var failureCount = 0;

            while (true)
            {
                try
                {
                    var decryptor = EncryptionUtils.GetDecryptorTransform(key);
                    lock (decryptor)
                    {
                        decryptedBytes = decryptor.TransformFinalBlock(data, 0, data.Length);
                    }
                    break;
                }
                catch
                {
                    failureCount++;
                    ResetDecryptor(key);

                    if (failureCount > 2)
                    {
                        decryptedBytes = null;
                        break;
                    }
                }
            }

            return decryptedBytes;
        }

        public static string Encrypt(byte[] bytes, string key)
        {
            if (ArrayUtils.IsNullOrEmpty(bytes))
            {
                return null;
            }

            var bytesValue = EncryptInternal(bytes, key);
            if (ArrayUtils.IsNullOrEmpty(bytesValue))
            {
                return null;
            }

            return Convert.ToBase64String(bytesValue);
        }

        public static string Encrypt(string str, string key)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            return EncryptionUtils.Encrypt(Encoding.UTF8.GetBytes(str), key);
        }

        public static byte[] EncryptInternal(byte[] bytes, string key)
        {
            if (ArrayUtils.IsNullOrEmpty(bytes))
            {
                return null;
            }

            var ct = EncryptionUtils.GetEncryptorTransform(key);
            lock (ct)
            {
                return ct.TransformFinalBlock(bytes, 0, bytes.Length);
            }
        }

        public static string GenerateSalt()
        {
            var saltBytes = new byte[SALT_SIZE_IN_BYTES];
            RNGCryptoServiceProvider.GetBytes(saltBytes);
            return Convert.ToBase64String(saltBytes);
        }

        public static ICryptoTransform GetDecryptorTransform(string key)
        {
            ICryptoTransform decryptor;
            lock (decryptorTransforms)
            {
                if (decryptorTransforms.TryGetValue(key, out decryptor)) {
		            return decryptor;
	            }
	
	            var m = new TripleDESCryptoServiceProvider();
                var h = LockedComputeHash(EncryptionUtils.MD5CryptoServiceProvider, Encoding.ASCII.GetBytes(key));

                m.Key = h;
                m.Mode = CipherMode.ECB;
                decryptor = m.CreateDecryptor();

                decryptorTransforms.Add(key, decryptor);
            }

            return decryptor;
        }

        public static ICryptoTransform GetEncryptorTransform(string key)
        {
            ICryptoTransform encryptor;
            lock (encryptorTransforms)
            {
                if (encryptorTransforms.TryGetValue(key, out encryptor)) {
		            return encryptor;
	            }
	
	            var m = new TripleDESCryptoServiceProvider();
	            var h = LockedComputeHash(EncryptionUtils.MD5CryptoServiceProvider, Encoding.ASCII.GetBytes(key));

	            m.Key = h;
	            m.Mode = CipherMode.ECB;
	            encryptor = m.CreateEncryptor();

                encryptorTransforms.Add(key, encryptor);
            }

            return encryptor;
        }

        public static string GibberishAesDecrypt(string cypherText, string password)
        {
            if (string.IsNullOrEmpty(cypherText))
            {
                return null;
            }

            var encryptedData = Convert.FromBase64String(cypherText);
            var gsalted = false;
            byte[] gsalt = null;

            if (encryptedData.Length > SALT_SIZE_IN_BYTES && IsDataEqual(encryptedData, 0, EncryptionUtils.GibberishAesSaltedBytes, 0, 8))
            {
                gsalted = true;
                gsalt = new byte[8];
                Buffer.BlockCopy(encryptedData, 8, gsalt, 0, 8);
            }

            byte[] encryptedBytes;
            if (gsalted)
            {
                var encLength = encryptedData.Length - SALT_SIZE_IN_BYTES;
                encryptedBytes = new byte[encLength];
                Buffer.BlockCopy(encryptedData, SALT_SIZE_IN_BYTES, encryptedBytes, 0, encLength);
            }
            else
            {
                gsalt = new byte[0];
                encryptedBytes = encryptedData;
            }

             var keySize = CreateKeyAndIvFromPasswordAndSalt(Encoding.UTF8.GetBytes(password), gsalt, out var iv, out var key);

            using (var transform = new RijndaelManaged())
            {
                transform.Mode = CipherMode.CBC;
                transform.Padding = PaddingMode.PKCS7;
                transform.KeySize = keySize;
                transform.BlockSize = 128;
                transform.Key = key;
                transform.IV = iv;

                using (var crypto = transform.CreateDecryptor())
                {
                    var plainBytes = crypto.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
                    return Encoding.UTF8.GetString(plainBytes);
                }
            }
        }

        public static string GibberishAesEncrypt(string data, string password)
        {
            if (string.IsNullOrEmpty(data))
            {
                return null;
            }

            if (string.IsNullOrEmpty(password))
            {
                return null;
            }

            var gsalt = GetGibberishAesSalt();
             
            var keySize = CreateKeyAndIvFromPasswordAndSalt(Encoding.UTF8.GetBytes(password), gsalt, out var iv, out var key);

            using (var transform = new RijndaelManaged())
            {
                transform.Mode = CipherMode.CBC;
                transform.Padding = PaddingMode.PKCS7;
                transform.KeySize = keySize;
                transform.BlockSize = 128;
                transform.Key = key;
                transform.IV = iv;

                using (var crypto = transform.CreateEncryptor())
                {
                    var plainBytes = Encoding.UTF8.GetBytes(data);
                    var encryptedBytes = crypto.TransformFinalBlock(plainBytes, 0, plainBytes.Length);

                    var combinedBytes = new byte[encryptedBytes.Length + gsalt.Length + GibberishAesSaltedBytes.Length];
                    Buffer.BlockCopy(GibberishAesSaltedBytes, 0, combinedBytes, 0, GibberishAesSaltedBytes.Length);
                    Buffer.BlockCopy(gsalt, 0, combinedBytes, GibberishAesSaltedBytes.Length, gsalt.Length);
                    Buffer.BlockCopy(encryptedBytes, 0, combinedBytes, GibberishAesSaltedBytes.Length + gsalt.Length, encryptedBytes.Length);

                    return Convert.ToBase64String(combinedBytes);
                }
            }
        }

        public static string HashPassword(string password, string salt, string algorithmType)
        {
            if (string.IsNullOrEmpty(password))
            {
                return password;
            }

            var buffer1 = Encoding.Unicode.GetBytes(password);
            var buffer2 = Convert.FromBase64String(salt);

            var src = new byte[buffer2.Length + buffer1.Length];
            Buffer.BlockCopy(buffer2, 0, src, 0, buffer2.Length);
            Buffer.BlockCopy(buffer1, 0, src, buffer2.Length, buffer1.Length);

            var algorithm = System.Security.Cryptography.HashAlgorithm.Create(algorithmType);
            if (algorithm == null)
            {
                return null;
            }

            var bytes = algorithm.ComputeHash(src);
            return Convert.ToBase64String(bytes);
        }

        public static void ResetDecryptor(string key)
        {
            if (key == null)
            {
                return;
            }

            lock (decryptorTransforms)
            {
                decryptorTransforms.Remove(key);
            }
        }

        public static void ResetEncryptor(string key)
        {
            if (key == null)
            {
                return;
            }

            lock (encryptorTransforms)
            {
                encryptorTransforms.Remove(key);
            }
        }

        private static int CreateKeyAndIvFromPasswordAndSalt(byte[] passwordBytes, byte[] salt, out byte[] iv, out byte[] key)
        {
            var prependHashLength = passwordBytes.Length + salt.Length;
            var prependHash = new byte[prependHashLength];
            Buffer.BlockCopy(passwordBytes, 0, prependHash, 0, passwordBytes.Length);
            Buffer.BlockCopy(salt, 0, prependHash, passwordBytes.Length, salt.Length);

            var result = LockedComputeHash(EncryptionUtils.MD5, prependHash);

            var prependedValue = result.Length + prependHashLength;
            var toBeHashTwo = new byte[prependedValue];

            Buffer.BlockCopy(result, 0, toBeHashTwo, 0, result.Length);
            Buffer.BlockCopy(prependHash, 0, toBeHashTwo, result.Length, prependHash.Length);
            var ivHash = LockedComputeHash(EncryptionUtils.MD5, toBeHashTwo);

            var hashKeyBytes = new byte[prependedValue];
            Buffer.BlockCopy(ivHash, 0, hashKeyBytes, 0, ivHash.Length);
            Buffer.BlockCopy(prependHash, 0, hashKeyBytes, ivHash.Length, prependHash.Length);
            var lastHash = LockedComputeHash(EncryptionUtils.MD5, hashKeyBytes);

            var fullHashBytes = new byte[result.Length + ivHash.Length + lastHash.Length];
            Buffer.BlockCopy(result, 0, fullHashBytes, 0, result.Length);
            Buffer.BlockCopy(ivHash, 0, fullHashBytes, result.Length, ivHash.Length);
            Buffer.BlockCopy(lastHash, 0, fullHashBytes, result.Length + ivHash.Length, lastHash.Length);

            key = new byte[32];
            Buffer.BlockCopy(fullHashBytes, 0, key, 0, key.Length);
            iv = new byte[EncryptionUtils.SALT_SIZE_IN_BYTES];
            Buffer.BlockCopy(fullHashBytes, key.Length, iv, 0, iv.Length);

            return key.Length * 8;
        }

        private static byte[] LockedComputeHash(System.Security.Cryptography.HashAlgorithm hasher, byte[] data)
        {
            lock (hasher)
            {
                return hasher.ComputeHash(data);
            }
        }

        private static byte[] GetGibberishAesSalt()
        {
            var data = new byte[8];
            RNGCryptoServiceProvider.GetBytes(data);
            return data;
        }

        private static byte[] GetKeyBytes(string saltValue, string passPhrase)
        {
            var saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            var passwordDervice = new PasswordDeriveBytes(passPhrase, saltValueBytes, HashAlgorithm(), 2);
            return passwordDervice.GetBytes(KeySize() / 8);
        }

        private static string HashAlgorithm()
        {
            return "SHA1";
        }

        private static bool IsDataEqual(byte[] byte1, int byte1Offset, byte[] byte2, int byte2Offset, int length)
        {
            if (byte1 == null)
            {
                return false;
            }
            if (byte2 == null)
            {
                return false;
            }
            if ((byte1Offset + length) > byte1.Length)
            {
                return false;
            }
            if ((byte2Offset + length) > byte2.Length)
            {
                return false;
            }

            var flag = true;

            for (var i = 0; (i < length) && flag; i++)
            {
                flag = byte1[byte1Offset + i] == byte2[byte2Offset + i];
            }

            return flag;
        }

        private static int KeySize()
        {
            return 256;
        }

        private static readonly Dictionary<string, ICryptoTransform> decryptorTransforms = new Dictionary<string, ICryptoTransform>();

        private static readonly Dictionary<string, ICryptoTransform> encryptorTransforms = new Dictionary<string, ICryptoTransform>();

        private static readonly byte[] GibberishAesSaltedBytes = Encoding.ASCII.GetBytes("Salted__");
    }
}
