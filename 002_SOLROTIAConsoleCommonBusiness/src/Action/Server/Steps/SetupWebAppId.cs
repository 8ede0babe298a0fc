/*
 * Ensures the instance information carries a web app id. It reads the DLL properties from the
 * installation path, asks the factory for a matching data store and, when one is returned, stores
 * the id the store gets or creates.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Server.PreInstallCheck;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Steps;

// ReSharper disable once InconsistentNaming
internal class SetupWebAppId : TaskChainStep<IPreInstallConfiguration>
{
    public SetupWebAppId(IPreInstallConfiguration configuration, bool neverFails = false) : base(configuration, neverFails)
    {
    }

    protected override bool Run()
    {
        LogInfo("Ensure Web App Id is set...");

        var dllProperties = SolrotiaDllProperties.GetSolrotiaDllProperties(this.Configuration.CurrentInstanceInformation.InstallationPath);
        var dataStore = WebAppIdDataStoreFactory.Get(dllProperties, this.Logger);

        // A null store leaves WebAppId unchanged, and the step still succeeds.
        if (dataStore != null)
        {
            this.Configuration.CurrentInstanceInformation.WebAppId = dataStore.GetOrCreateWebAppId();
        }

        LogDone();
        
        return true;
    }
}
