/*
 * Gathers what the removal steps share: the current instance's data source settings, the
 * encryption-at-rest flag, the server passphrase configuration, a lazily resolved provider and a
 * single re-encryption database adapter. The provider and the adapter are each created once per
 * configuration, so a passphrase set on the provider by one step is still there when a later step
 * decrypts with it.
 */
using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Database.ReEncryption;
using SOLROTIA.Console.Common.Business.Helper.Log;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.SecurityProviders;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider;

// ReSharper disable once InconsistentNaming
public class RemoveSecurityProviderConfiguration : SOLROTIAServerConfiguration<RemoveSecurityProviderArguments>, Business.Action.Steps.Confirm.IConfirmActionConfiguration
{
    /// <summary>
    /// Resolved from the instance's provider name on the first read of CurrentSecurityProvider and
    /// reused after that, so clearing the name later does not drop the cached provider.
    /// </summary>
    private readonly Lazy<ISecurityProvider> currentSecurityProvider;

    public RemoveSecurityProviderConfiguration(RemoveSecurityProviderArguments arguments, ILogger logger) : base(arguments, logger)
    {
        this.currentSecurityProvider = new Lazy<ISecurityProvider>(() =>
        {
            return SecurityProviderManager.FindSecurityProvider(this.CurrentInstance.DataSourceSettings.SecurityProviderName, true);
        });
    }

    private ReEncryptionDatabaseAdapter reEncryptionDatabaseAdapter;

    /// <summary>
    /// Hides the base adapter with the re-encryption one, made once over the instance's own
    /// adapter so every step shares its transaction.
    /// </summary>
    internal new ReEncryptionDatabaseAdapter DatabaseAdapter => this.reEncryptionDatabaseAdapter ??= new ReEncryptionDatabaseAdapter(base.DatabaseAdapter, this.CurrentInstanceInformation.ConsoleConnectionString);

    /// <summary>
    /// Settable callback that satisfies the confirmation interface; no code here assigns it.
    /// </summary>
    public Func<string, bool> Confirm { get; set; }

    public DataSourceSettings CurrentDataSourceSettings => this.CurrentInstance.DataSourceSettings;

    public ISecurityProvider CurrentSecurityProvider => this.currentSecurityProvider.Value;

    public string CurrentSecurityProviderSettings => this.CurrentInstance.DataSourceSettings.SecurityProviderSettings;

    /// <summary>
    /// Decides whether the entry step re-encrypts decrypted data with the data encryption key or
    /// writes it back unchanged as clear text.
    /// </summary>
    public bool IsEncryptedAtRest => this.CurrentInstance.AppSettings.DataAtRestIsEncrypted;

    public bool Quiet => this.Arguments.Quiet;

    public ServerSecurityProviderConfiguration ServerSecurityProviderConfiguration => this.CurrentInstance.EncryptionConfig.SecurityProviderConfiguration;
}
