using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Provider;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Database.Connection.Model;
using System;

namespace SOLROTIA.Console.Common.Business.BusinessManagerServices
{
    /// <summary>
    /// Extension methods for BusinessSecurityProviderServiceBase to simplify security provider initialization and data decryption
    /// </summary>
    public static class BusinessSecurityProviderServiceExtension
    {
        /// <summary>
        /// Initializes and configures a SharedPasswordSecurityProvider with the provided settings and passphrase
        /// </summary>
        /// <param name="service">The security provider service instance</param>
        /// <param name="securityProviderSettings">The security provider settings JSON string</param>
        /// <param name="passphrase">The decrypted passphrase to use for encryption</param>
        /// <param name="securityProvider">Output parameter containing the initialized security provider</param>
        /// <exception cref="InvalidOperationException">Thrown when the security provider cannot be initialized</exception>
        public static void InitializeSecurityProvider(this BusinessSecurityProviderServiceBase service, string securityProviderSettings, string passphrase, out SharedPasswordSecurityProvider securityProvider)
        {
            // The passphrase is converted to a SecureString before Initialize runs, so the
            // provider already holds it when it reads the settings.
            securityProvider = new SharedPasswordSecurityProvider()
            {
                SourceName = UIResources.lblPrivateVault,
                Passphrase = StringUtils.ToSecureString(passphrase)
            };

            // Initialization failure is not recoverable here; it surfaces as an exception instead
            // of a false return so callers cannot proceed with an unusable provider.
            if (!securityProvider.Initialize(null, securityProviderSettings))
            {
                throw new InvalidOperationException("Failed to initialize security provider for user vault decryption.");
            }
        }

        /// <summary>
        /// Attempts to decrypt encrypted connection data using the provided security provider
        /// </summary>
        /// <param name="service">The security provider service instance</param>
        /// <param name="securityProvider">The initialized security provider to use for decryption</param>
        /// <param name="encryptedConnection">The connection data containing encrypted information to decrypt</param>
        /// <param name="decryptedData">Output parameter containing the decrypted data</param>
        /// <returns>True if decryption succeeded, false otherwise</returns>
        public static bool TryDecryptData(this BusinessSecurityProviderServiceBase service, SharedPasswordSecurityProvider securityProvider, SimpleConnectionData encryptedConnection, out string decryptedData)
        {
            // Decryption counts as successful only when the result is non-null and differs from
            // the input; output equal to the stored data is treated as a failure. decryptedData is
            // still assigned in the failure case.
            return (decryptedData = securityProvider.Decrypt(null, encryptedConnection.Id, encryptedConnection.Data)) != null && decryptedData != encryptedConnection.Data;
        }

        /// <summary>
        /// Validates whether the user has configured a SharedPassword security provider
        /// </summary>
        /// <param name="service">The security provider service instance</param>
        /// <param name="dsUserSettings">The data source user settings to inspect</param>
        /// <param name="secProviderSettings">Output parameter containing the security provider settings if present</param>
        /// <returns>True if SharedPassword security provider settings are present, false otherwise</returns>
        public static bool ValidateUserSecurityProviderSettings(this BusinessSecurityProviderServiceBase service, DataSourceUserSettings dsUserSettings, out string secProviderSettings)
        {
            // A null settings object and null SecurityProviderSettings both give false; an empty
            // string still counts as present.
            return (secProviderSettings = dsUserSettings?.SecurityProviderSettings) != null;
        }
    }
}
