/*
 * Clears the provider name and settings on the instance's data source settings object and saves it
 * through the shared re-encryption adapter. The action runs this step after the entries have been
 * rewritten, and the step always returns true.
 */
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider.Steps;

public class RemoveSettingsSecurityProvider : TaskChainStep<RemoveSecurityProviderConfiguration>
{
    public RemoveSettingsSecurityProvider(RemoveSecurityProviderConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        this.LogInfo("Removing security provider settings...");

        this.Configuration.CurrentDataSourceSettings.SecurityProviderName = null;
        this.Configuration.CurrentDataSourceSettings.SecurityProviderSettings = null;

        this.Configuration.DatabaseAdapter.SaveDataSourceSettings(this.Configuration.CurrentDataSourceSettings);
        
        return true;
    }
}
