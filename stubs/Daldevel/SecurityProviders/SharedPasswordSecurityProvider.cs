// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Business): the shared-password security providers.
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Provider;

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>A provider that adds a layer of encryption to the data of a data source.</summary>
    public interface ISecurityProvider
    {
        /// <summary>Reads the provider settings; false when they cannot be used.</summary>
        bool Initialize(IConnectionDataSource dataSource, string settings);

        /// <summary>Decrypts data encrypted for the entry <paramref name="id"/>; null on failure.</summary>
        string Decrypt(IConnectionDataSource dataSource, Guid id, string data);
    }

    /// <summary>
    /// Encrypts data with a key derived from a passphrase (PBKDF2, the entry identifier as salt).
    /// The data source keeps only a PBKDF2 stamp of the passphrase, which <see cref="Validate"/>
    /// checks.
    /// </summary>
    public class SharedPasswordSecurityProvider : ISecurityProvider
    {
        public static string ProviderName => "SharedPassword";

        public string SourceName { get; set; }

        public SecureString Passphrase { get; set; }

        /// <summary>The passphrase form of a text: the hex SHA-256 of its UTF-8 bytes.</summary>
        public static string PreparePassphrase(string text)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }

        /// <summary>True when the settings can be read and the current passphrase matches them.</summary>
        public bool Initialize(IConnectionDataSource dataSource, string settings)
        {
            var configuration = SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfiguration>(settings, false);
            return configuration != null && Validate(configuration, Passphrase);
        }

        public bool Validate(SharedPasswordSecurityProviderConfiguration configuration, SecureString passphrase)
        {
            if (configuration == null || passphrase == null)
            {
                return false;
            }

            return UnsafeAdvancedEncryptionManager.VerifyHashedPassword(configuration.PassphraseStamp, SecureText.ToPlain(passphrase));
        }

        public string Decrypt(IConnectionDataSource dataSource, Guid id, string data)
        {
            if (string.IsNullOrEmpty(data) || Passphrase == null)
            {
                return null;
            }

            try
            {
                byte[] key = AesHmac.KeyFromText(SecureText.ToPlain(Passphrase), id.ToString("D"));
                return Encoding.UTF8.GetString(AesHmac.Decrypt(Convert.FromBase64String(data), key, null));
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// The older shared-password provider: its settings keep only the passphrase stamp.
    /// </summary>
    public class SharedPasswordSecurityProviderLegacy : ISecurityProvider
    {
        public static string ProviderName => "SharedPasswordLegacy";

        public SecureString Passphrase { get; set; }

        /// <summary>The passphrase form of a text for this provider: the text as typed, kept secure.</summary>
        public static SecureString PreparePassphrase(string text)
        {
            var secure = new SecureString();
            foreach (char c in text ?? string.Empty)
            {
                secure.AppendChar(c);
            }

            secure.MakeReadOnly();
            return secure;
        }

        public static bool Validate(string passphraseStamp, SecureString passphrase)
        {
            return passphrase != null && UnsafeAdvancedEncryptionManager.VerifyHashedPassword(passphraseStamp, SecureText.ToPlain(passphrase));
        }

        bool ISecurityProvider.Initialize(IConnectionDataSource dataSource, string settings)
        {
            var configuration = SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfigurationLegacy>(settings, false);
            return configuration != null && Validate(configuration.PassphraseStamp, Passphrase);
        }

        string ISecurityProvider.Decrypt(IConnectionDataSource dataSource, Guid id, string data)
        {
            if (string.IsNullOrEmpty(data) || Passphrase == null)
            {
                return null;
            }

            try
            {
                byte[] key = AesHmac.KeyFromText(SecureText.ToPlain(Passphrase), "legacy");
                return Encoding.UTF8.GetString(AesHmac.Decrypt(Convert.FromBase64String(data), key, null));
            }
            catch (FormatException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
    }

    /// <summary>Settings of <see cref="SharedPasswordSecurityProvider"/> kept in the data source.</summary>
    public class SharedPasswordSecurityProviderConfiguration
    {
        public SharedPasswordSecurityProviderConfiguration()
        {
        }

        /// <summary>Keeps a PBKDF2 stamp of the passphrase, never the passphrase.</summary>
        public SharedPasswordSecurityProviderConfiguration(string passphrase, bool isRegistry)
        {
            PassphraseStamp = UnsafeAdvancedEncryptionManager.HashPassword(passphrase);
            IsRegistry = isRegistry;
        }

        public string PassphraseStamp { get; set; }

        /// <summary>True when the passphrase is kept in the registry of the machine.</summary>
        public bool IsRegistry { get; set; }
    }

    /// <summary>Settings of <see cref="SharedPasswordSecurityProviderLegacy"/> kept in the data source.</summary>
    public class SharedPasswordSecurityProviderConfigurationLegacy
    {
        public string PassphraseStamp { get; set; }
    }

    /// <summary>Finds a security provider by the name kept in the data-source settings.</summary>
    public static class SecurityProviderManager
    {
        public static ISecurityProvider FindSecurityProvider(string name, bool throwIfNotFound)
        {
            if (name == SharedPasswordSecurityProvider.ProviderName)
            {
                return new SharedPasswordSecurityProvider();
            }

            if (name == SharedPasswordSecurityProviderLegacy.ProviderName)
            {
                return new SharedPasswordSecurityProviderLegacy();
            }

            if (throwIfNotFound)
            {
                throw new InvalidOperationException($"Unknown security provider '{name}'.");
            }

            return null;
        }
    }

    internal static class SecureText
    {
        public static string ToPlain(SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            IntPtr ptr = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(ptr);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(ptr);
            }
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.SecurityProviders
{
    /// <summary>
    /// The server's copy of the security-provider passphrase, kept (protected) in the encryption
    /// configuration. The passphrase is serialized through <see cref="SerializedPassphrase"/>.
    /// </summary>
    public class ServerSecurityProviderConfiguration
    {
        [System.Xml.Serialization.XmlIgnore]
        public SecureString Passphrase { get; set; }

        /// <summary>The provider the passphrase belongs to, compared with the data source's.</summary>
        public string SecurityProviderName { get; set; }

        /// <summary>For the XML serializer only.</summary>
        [System.Xml.Serialization.XmlElement("Passphrase")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string SerializedPassphrase
        {
            get => SecureText.ToPlain(Passphrase);
            set
            {
                if (value == null)
                {
                    Passphrase = null;
                    return;
                }

                var secure = new SecureString();
                foreach (char c in value)
                {
                    secure.AppendChar(c);
                }

                secure.MakeReadOnly();
                Passphrase = secure;
            }
        }
    }
}
