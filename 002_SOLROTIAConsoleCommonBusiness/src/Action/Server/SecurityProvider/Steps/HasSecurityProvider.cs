/*
 * Guard step that succeeds only when the data source settings report a security provider;
 * otherwise it logs that none is configured and returns false.
 */
using System;
using SOLROTIA.Console.Common.Extensions;

namespace SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider.Steps;

// ReSharper disable once InconsistentNaming
internal class HasSecurityProvider : TaskChainStep<RemoveSecurityProviderConfiguration>
{
    public HasSecurityProvider(RemoveSecurityProviderConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        if (this.Configuration.CurrentDataSourceSettings.HasSecurityProvider())
        {
            return true;
        }

        LogInfo("There is no security provider configured.");
        return false;
    }
}
