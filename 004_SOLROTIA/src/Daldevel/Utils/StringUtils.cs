using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;


namespace Daldevel.Utils
{
    internal static class StringUtils
    {
        public static string ByteArrayToHexString(this byte[] array)
        {
            if (array == null)
            {
                return null;
            }

            var length = array.Length;
            if (length == 0)
            {
                return string.Empty;
            }

            var builder = new StringBuilder();

            for (var index = 0; index < length; index++)
            {
                var fullByte = array[index];
                var highNibble = fullByte;

                highNibble = (byte)(highNibble >> 4);
                var lowNibble = (byte)(fullByte & 15);

                if (highNibble >= 10)
                {
                    builder.Append((char)((65 + highNibble) - 10));
                }
                else
                {
                    builder.Append((char)(48 + highNibble));
                }
                if (lowNibble >= 10)
                {
                    builder.Append((char)((65 + lowNibble) - 10));
                }
                else
                {
                    builder.Append((char)(48 + lowNibble));
                }
            }

            return builder.ToString();
        }

        public static string FromSecureString(this SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            var pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }

        /// <summary>
        /// A hash that stays the same across processes and runtimes (FNV-1a over the UTF-16 characters).
        /// </summary>
        public static int GetHashCode32(string value)
        {
            unchecked
            {
                var hash = 2166136261;
                foreach (var character in value)
                {
                    hash = (hash ^ character) * 16777619;
                }

                return (int)hash;
            }
        }

        public static byte[] HexStringToByteArray(this string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }

            if ((hex.Length % 2) == 1)
            {
                throw new ArgumentException("Hexadecimal string with odd number of characters", "hex");
            }

            var bytes = new byte[hex.Length / 2];

            for (var i = 0; i < (hex.Length / 2); i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i << 1, 2), 0x10);
            }
            return bytes;
        }

        public static bool IsNullOrEmpty(SecureString value)
        {
            return (value == null) || value.Length == 0;
        }

        public static bool IsNullOrEmptyTrim(this string value)
        {
            return (value == null) || value.Trim().Length == 0;
        }

        public static string NullToEmpty(string value)
        {
            return value ?? string.Empty;
        }

        public static string RemoveBOM(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            var index = str.IndexOf("<", 0, Math.Min(7, str.Length), StringComparison.Ordinal);

            if (index <= 0)
            {
                return str;
            }

            return str.Substring(index);
        }

        public static string ReplaceFirst(this string text, string search, string replace)
        {
            var index = text.IndexOf(search, StringComparison.Ordinal);
            if (index < 0)
            {
                return text;
            }

            return text.Substring(0, index) + replace + text.Substring(index + search.Length);
        }

        public static SecureString ToSecureString(this string value)
        {
            var secureString = new SecureString();
            if (value != null)
            {
                foreach (var character in value)
                {
                    secureString.AppendChar(character);
                }
            }

            secureString.MakeReadOnly();
            return secureString;
        }

        public static SecureString EmptySecureString
        {
            get
            {
                if (emptySecureString == null)
                {
                    emptySecureString = new SecureString();
					emptySecureString.MakeReadOnly();
                }
                return emptySecureString;
            }
        }

        private static SecureString emptySecureString;
    }
}
