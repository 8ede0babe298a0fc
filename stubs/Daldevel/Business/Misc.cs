// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business): user vault identifiers, password generation, obfuscated values and connection overrides.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class UserSettingsVaultIds
    {
        private static readonly Guid Namespace = new Guid("6f1d9f6e-4c1e-4f51-9d55-3b0c7a5d2e10");

        /// <summary>
        /// The vault that holds a user's own settings: a name-based (version 5) identifier derived
        /// from the user identifier, so it is the same on every call.
        /// </summary>
        public static Guid GetUserSettingsVaultId(Guid userId)
        {
            byte[] ns = Namespace.ToByteArray();
            byte[] name = Encoding.UTF8.GetBytes(userId.ToString("D"));
            byte[] hash;
            using (var sha1 = SHA1.Create())
            {
                hash = sha1.ComputeHash(ns.Concat(name).ToArray());
            }

            var bytes = new byte[16];
            Array.Copy(hash, bytes, 16);
            bytes[7] = (byte)((bytes[7] & 0x0F) | 0x50);
            bytes[8] = (byte)((bytes[8] & 0x3F) | 0x80);
            return new Guid(bytes);
        }
    }

    public class PasswordConfiguration
    {
        public int Length { get; set; } = 16;
    }

    public static class PasswordGeneratorHelper
    {
        private const string Lower = "abcdefghijkmnopqrstuvwxyz";
        private const string Upper = "ABCDEFGHJKLMNPQRSTUVWXYZ";
        private const string Digits = "23456789";
        private const string Symbols = "!#$%*+-=?@_";

        /// <summary>
        /// A random password of the configured length (at least 4) with at least one lowercase
        /// letter, uppercase letter, digit and symbol, drawn from a cryptographic generator.
        /// </summary>
        public static string Generate(PasswordConfiguration configuration)
        {
            int length = Math.Max(4, configuration?.Length ?? 16);
            string all = Lower + Upper + Digits + Symbols;
            var chars = new List<char> { Pick(Lower), Pick(Upper), Pick(Digits), Pick(Symbols) };
            while (chars.Count < length)
            {
                chars.Add(Pick(all));
            }

            for (int i = chars.Count - 1; i > 0; i--)
            {
                int j = Next(i + 1);
                (chars[i], chars[j]) = (chars[j], chars[i]);
            }

            return new string(chars.ToArray());
        }

        private static char Pick(string set) => set[Next(set.Length)];

        private static int Next(int max)
        {
            var buffer = new byte[4];
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(buffer);
            }

            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)max);
        }
    }

    public static class ObfuscationUtils
    {
        /// <summary>
        /// Undoes the text-key obfuscation of <see cref="UnsafeEncryptionManager.Obfuscate"/>; null
        /// when the key is wrong or the text is not such data.
        /// </summary>
        public static string Deobfuscate(string value, string key)
        {
            return BusinessManager.EncryptionService.DecryptBasic(value, key);
        }
    }

    /// <summary>The settings of one connection that a user overrides for himself.</summary>
    [XmlRoot("ConnectionOverride")]
    public class BaseConnectionOverride
    {
    }

    /// <summary>One override as stored: its XML.</summary>
    public class ConnectionOverrideItem
    {
        public string Content { get; set; }
    }

    /// <summary>The list of a user's connection overrides, as saved in the data source.</summary>
    [XmlRoot("ConnectionOverrides")]
    public class ConnectionOverrideSaver
    {
        public ConnectionOverrideSaver()
        {
        }

        public ConnectionOverrideSaver(List<BaseConnectionOverride> overrides)
        {
            Overrides = overrides.Select(o => new ConnectionOverrideItem { Content = o == null ? null : SerializationManager.SaveObjectToString(o) }).ToList();
        }

        public List<ConnectionOverrideItem> Overrides { get; set; } = new List<ConnectionOverrideItem>();

        /// <summary>
        /// Decrypts the user's saved overrides with his security provider. Null text gives an
        /// empty list; text that does not decrypt throws, so nothing is overwritten with less.
        /// </summary>
        public static ConnectionOverrideSaver FromEncryptedString(string encrypted, Guid userId, SharedPasswordSecurityProvider provider)
        {
            if (string.IsNullOrEmpty(encrypted))
            {
                return new ConnectionOverrideSaver();
            }

            string xml = provider.Decrypt(null, userId, encrypted)
                ?? throw new InvalidOperationException("The user settings cannot be decrypted with this security provider.");
            return SerializationManager.LoadObjectFromString<ConnectionOverrideSaver>(xml, true);
        }
    }
}
