using System;
using System.Security;
using System.Text;


namespace Daldevel.Utils
{
    internal static class StringUtils
    {
        public static string ByteArrayToHexString(byte[] array)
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

        public static byte[] HexStringToByteArray(string hex)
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

        public static string RemoveBOM(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            var index = str.IndexOf("<", 0, 7, StringComparison.Ordinal);

            if (index <= 0)
            {
                return str;
            }

            return str.Substring(index);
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
