/*
 * Registers the web application as a service in the database, reading its ID from a data store
 * located through the installation's DLL properties. The ID is read, or created if it is absent,
 * and then upserted with status Down.
 */
using System;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class AddWebAppIDIfMissing :  UpgradeStep
{
    public AddWebAppIDIfMissing(UpgradeConfiguration configuration, bool neverFails = false, TaskChainStep<UpgradeConfiguration> rollbackStep = null) 
        : base(configuration, neverFails, rollbackStep)
    {

    }
    protected override bool Run()
    {
        LogInfo("Checking for WebApp ID...");
        var webAppIdDataStore = WebAppIdDataStoreFactory.Get(SolrotiaDllProperties.GetSolrotiaDllProperties(Configuration.CurrentInstanceInformation.InstallationPath), Logger);

        // A null store means no configuration file was found to hold the ID, so the step fails
        // instead of creating an ID.
        if (webAppIdDataStore == null)
        {
            LogError("Could not locate the configuration file to read the Web app ID from.");
            return false; 
        }

        var webAppId = webAppIdDataStore.GetOrCreateWebAppId();

        // Upsert means that on a rerun the existing service row is updated rather than duplicated.
        Configuration.DatabaseAdapter.UpsertService(webAppId, ServiceType.WebApp, Status.Down);

        LogDone();

        return true;
    }
}
