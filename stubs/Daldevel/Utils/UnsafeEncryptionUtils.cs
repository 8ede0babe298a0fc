// Stand-in for the maker's library (Daldevel.Utils): generation of AES keys.
using System.Security.Cryptography;

namespace Daldevel.Utils
{
    public static class UnsafeEncryptionUtils
    {
        /// <summary>A new random 256-bit AES key.</summary>
        public static byte[] AesGenerateKey()
        {
            using (var aes = Aes.Create())
            {
                aes.KeySize = 256;
                aes.GenerateKey();
                return aes.Key;
            }
        }
    }
}
