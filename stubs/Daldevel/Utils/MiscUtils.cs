// Stand-in for the maker's library (Daldevel.Utils): HTTP proxy, compression and Azure Key Vault helpers.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Azure.Identity;
using Azure.Security.KeyVault.Secrets;

namespace Daldevel.Utils
{
    public static class ProxyManager
    {
        /// <summary>The proxy the application configured; when null, the system proxy is used.</summary>
        public static IWebProxy CustomProxySettings { get; set; }

        /// <summary>
        /// A handler that goes through the configured proxy, or else the system proxy with the
        /// current user's credentials.
        /// </summary>
        public static HttpClientHandler GetHttpClientHandler()
        {
            return new HttpClientHandler
            {
                UseProxy = true,
                Proxy = CustomProxySettings ?? WebRequest.GetSystemWebProxy(),
                DefaultProxyCredentials = CustomProxySettings == null ? CredentialCache.DefaultCredentials : null,
            };
        }
    }

    /// <summary>Reads secrets from an Azure Key Vault with a service principal.</summary>
    public class AzureKeyVaultManager
    {
        private readonly SecretClient client;

        private AzureKeyVaultManager(SecretClient client)
        {
            this.client = client;
        }

        public static AzureKeyVaultManager Get(string tenantId, string clientId, string clientSecret, string vaultUri)
        {
            var credential = new ClientSecretCredential(tenantId, clientId, clientSecret);
            return new AzureKeyVaultManager(new SecretClient(new Uri(vaultUri), credential));
        }

        public async Task<KeyVaultSecret> GetSecret(string name)
        {
            return (await client.GetSecretAsync(name).ConfigureAwait(false)).Value;
        }

        /// <summary>
        /// The names of the secrets tagged as recovery kits (tag "RecoveryKit" set to true), the tag
        /// the install puts on the kits it saves in a vault.
        /// </summary>
        public async Task<List<string>> GetAllRecoveryKitSecrets()
        {
            var names = new List<string>();
            await foreach (var properties in client.GetPropertiesOfSecretsAsync().ConfigureAwait(false))
            {
                if (properties.Tags.TryGetValue("RecoveryKit", out var value) && bool.TryParse(value, out var isKit) && isKit)
                {
                    names.Add(properties.Name);
                }
            }

            return names;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum CompressionUtilsMode
    {
        Zlib,
    }

    public static class CompressionUtils
    {
        /// <summary>
        /// Compresses the UTF-8 text and returns Base64. Zlib is the RFC 1950 stream: a 2-byte
        /// header, the deflate data and the Adler-32 of the text.
        /// </summary>
        public static string CompressStringBase64(string text, CompressionUtilsMode mode)
        {
            if (text == null)
            {
                return null;
            }

            byte[] data = Encoding.UTF8.GetBytes(text);
            using (var output = new MemoryStream())
            {
                output.WriteByte(0x78);
                output.WriteByte(0x9C);
                using (var deflate = new DeflateStream(output, CompressionLevel.Optimal, true))
                {
                    deflate.Write(data, 0, data.Length);
                }

                uint a = 1, b = 0;
                foreach (byte x in data)
                {
                    a = (a + x) % 65521;
                    b = (b + a) % 65521;
                }

                uint adler = (b << 16) | a;
                output.WriteByte((byte)(adler >> 24));
                output.WriteByte((byte)(adler >> 16));
                output.WriteByte((byte)(adler >> 8));
                output.WriteByte((byte)adler);
                return Convert.ToBase64String(output.ToArray());
            }
        }
    }
}
