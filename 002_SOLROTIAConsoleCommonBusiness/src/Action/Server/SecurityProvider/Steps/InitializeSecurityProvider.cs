/*
 * Prepares the cached security provider so later steps can decrypt with it, choosing the path by
 * the provider's runtime type. The two shared-password kinds load the stored settings, check the
 * server configuration's passphrase against them and store that passphrase on the provider. Any
 * other provider runs its own Initialize with the stored settings string.
 */
using System;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider.Steps;

// ReSharper disable once InconsistentNaming
internal class InitializeSecurityProvider : TaskChainStep<RemoveSecurityProviderConfiguration>
{
    public InitializeSecurityProvider(RemoveSecurityProviderConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        LogInfo("Initializing Security Provider...");

        // Type patterns are tried from top to bottom, so a provider that matches the first type
        // never reaches the legacy case.
        switch (this.Configuration.CurrentSecurityProvider)
        {
            case SharedPasswordSecurityProvider sharedPasswordSecurityProvider:
                return this.InitializeSharedPassword(sharedPasswordSecurityProvider);

            case SharedPasswordSecurityProviderLegacy sharedPasswordSecurityProviderLegacy:
                return this.InitializeSharedPasswordLegacy(sharedPasswordSecurityProviderLegacy);
            default:
                return this.DefaultInitialize();
        }
    }

    private bool DefaultInitialize()
    {
        // Passes null as the first argument and returns whatever Initialize reports.
        return this.Configuration.CurrentSecurityProvider.Initialize(null, this.Configuration.CurrentSecurityProviderSettings);
    }

    private bool InitializeSharedPassword(SharedPasswordSecurityProvider sharedPasswordSecurityProvider)
    {
        // Without a server-side passphrase there is nothing to validate against, so initialization
        // fails.
        if (this.Configuration.ServerSecurityProviderConfiguration == null)
        {
            return false;
        }

        var currentSecurityProviderSettings =
            SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfiguration>(
                this.Configuration.CurrentSecurityProviderSettings, false);

        if (!sharedPasswordSecurityProvider.Validate(currentSecurityProviderSettings, this.Configuration.ServerSecurityProviderConfiguration.Passphrase))
        {
            return false;
        }

        // Assigned only after Validate accepts the passphrase, so a wrong passphrase leaves the
        // provider untouched.
        sharedPasswordSecurityProvider.Passphrase = this.Configuration.ServerSecurityProviderConfiguration.Passphrase;

        return true;
    }

    private bool InitializeSharedPasswordLegacy(SharedPasswordSecurityProviderLegacy sharedPasswordSecurityProviderLegacy)
    {
        if (this.Configuration.ServerSecurityProviderConfiguration == null)
        {
            return false;
        }

        var currentSecurityProviderSettings =
            SerializationManager.LoadObjectFromString<SharedPasswordSecurityProviderConfigurationLegacy>(
                this.Configuration.CurrentSecurityProviderSettings, false);

        // Unlike the current kind, the legacy check is static and compares the passphrase with the
        // stored PassphraseStamp alone.
        if (!SharedPasswordSecurityProviderLegacy.Validate(currentSecurityProviderSettings.PassphraseStamp,
                this.Configuration.ServerSecurityProviderConfiguration.Passphrase))
        {
            return false;
        }

        sharedPasswordSecurityProviderLegacy.Passphrase = this.Configuration.ServerSecurityProviderConfiguration.Passphrase;

        return true;
    }
}
