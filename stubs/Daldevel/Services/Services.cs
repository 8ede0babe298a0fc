// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Services): the service bases a program fills in, and the default services.
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Daldevel.Cryptography;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Provider;

namespace Daldevel.RemoteDesktopManager.Provider
{
    /// <summary>A data source that holds connections.</summary>
    public interface IConnectionDataSource
    {
    }
}

namespace Daldevel.RemoteDesktopManager.Services
{
    /// <summary>The current data source, as the program knows it.</summary>
    public abstract class BusinessDataSourceServiceBase
    {
        public abstract Guid? DataSourceID { get; }

        public abstract DataSourceSettings DataSourceSettings { get; }

        public abstract bool MustResolveSensitiveProperties { get; }
    }

    /// <summary>Certificates for the certificate security provider.</summary>
    public abstract class BusinessCertificateServiceBase
    {
        public abstract byte[] DecryptData(byte[] data, X509Certificate2 certificate);

        public abstract X509Certificate2 FindCertificate(CertificateSecurityProviderConfiguration configuration);

        public abstract bool IsValidateCertificate(CertificateSecurityProviderConfiguration configuration);
    }

    /// <summary>Where the certificate of the certificate security provider is found.</summary>
    public class CertificateSecurityProviderConfiguration
    {
        public string Thumbprint { get; set; }

        public StoreName StoreName { get; set; }

        public StoreLocation StoreLocation { get; set; }
    }

    /// <summary>Configuration of security providers for a data source.</summary>
    public abstract class BusinessSecurityProviderServiceBase
    {
        public abstract SecurityProviderConfigurationResult ConfigureSharedPasswordProvider(ISecurityProvider provider, IConnectionDataSource dataSource, string passphrase, bool isRegistry);

        public abstract string GetConfigurationPath(IConnectionDataSource source);
    }

    /// <summary>The outcome of configuring a security provider.</summary>
    public abstract class SecurityProviderConfigurationResult
    {
        private readonly IConnectionDataSource dataSource;

        /// <summary>The serialized provider settings to keep in the data source.</summary>
        private readonly string configuration;

        protected SecurityProviderConfigurationResult(IConnectionDataSource dataSource, string configuration)
        {
            this.dataSource = dataSource;
            this.configuration = configuration;
        }
    }

    public class SharedPasswordSecurityProviderConfigurationResult : SecurityProviderConfigurationResult
    {
        public SharedPasswordSecurityProviderConfigurationResult(IConnectionDataSource dataSource, string passphrase, string configuration, bool isRegistry)
            : base(dataSource, configuration)
        {
            this.passphrase = passphrase;
            this.isRegistry = isRegistry;
        }

        private readonly string passphrase;
        private readonly bool isRegistry;
    }

    /// <summary>Writes the library's log messages to the trace listeners of the program.</summary>
    public class LogService
    {
        public virtual void LogDebug(string message, DebugLevel level)
        {
            Trace.WriteLine($"{DateTime.Now:O} DEBUG [{level}] {message}");
        }

        public virtual void LogDebug(Exception exception)
        {
            Trace.WriteLine($"{DateTime.Now:O} DEBUG {exception}");
        }

        public virtual void LogError(Exception exception)
        {
            Trace.TraceError($"{DateTime.Now:O} {exception}");
        }

        /// <summary>An error that is recorded but not shown to the user.</summary>
        public virtual void LogSilentError(Exception exception)
        {
            Trace.WriteLine($"{DateTime.Now:O} ERROR (silent) {exception}");
        }
    }

    public class ConnectionService
    {
        /// <summary>The first IPv4 address of the host (else the first address), or empty.</summary>
        public virtual string ResolveHostIP(string host)
        {
            if (string.IsNullOrWhiteSpace(host))
            {
                return string.Empty;
            }

            IPAddress[] addresses = Dns.GetHostAddresses(host);
            IPAddress address = addresses.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork) ?? addresses.FirstOrDefault();
            return address?.ToString() ?? string.Empty;
        }
    }

    public class EncryptionService
    {
        /// <summary>
        /// Undoes <see cref="UnsafeEncryptionManager.Obfuscate"/> made with the same key; null when
        /// the key is wrong or the text is not such data.
        /// </summary>
        public virtual string DecryptBasic(string value, string key)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            try
            {
                byte[] data = AesHmac.Decrypt(Convert.FromBase64String(value), AesHmac.KeyFromText(key, UnsafeEncryptionManager.BasicSalt), null);
                return Encoding.UTF8.GetString(data);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Managers
{
    using Daldevel.RemoteDesktopManager.Services;

    /// <summary>
    /// The services the library uses. The log, UI, option, connection and encryption services
    /// have working defaults; the data-source, certificate and security-provider services are set
    /// by the program at start.
    /// </summary>
    public static class BusinessManager
    {
        public static LogService LogService { get; set; } = new LogService();

        public static ConnectionService ConnectionService { get; set; } = new ConnectionService();

        public static EncryptionService EncryptionService { get; set; } = new EncryptionService();

        public static BusinessDataSourceServiceBase DataSourceService { get; set; }

        public static BusinessCertificateServiceBase CertificateService { get; set; }

        public static BusinessSecurityProviderServiceBase SecurityProviderService { get; set; }
    }
}
