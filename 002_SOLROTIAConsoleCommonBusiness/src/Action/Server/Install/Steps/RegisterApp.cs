/*
 * Writes the web app ID from the arguments into the app settings file located next to the
 * installed server DLL. It then records that app in the database as an installed web app service.
 * The step fails if the settings file cannot be found.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;

internal class RegisterApp : InstallStep
{
    public RegisterApp(
        InstallConfiguration configuration,
        bool neverFails = false,
        InstallStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        LogInfo("Registering the Web app in Database...");

        AppSettingsWebAppIdDataStore jsonConfigStore = WebAppIdDataStoreFactory.Get(SolrotiaDllProperties.GetSolrotiaDllProperties(Configuration.CurrentInstanceInformation.InstallationPath), Logger);

        if (jsonConfigStore == null)
        {
            LogError("Could not locate the configuration file to write the Web app ID to.");
            return false;
        }

        // Guid.Parse throws FormatException for a malformed WebAppID. The database receives the ID
        // that the store returns, not the parsed argument.
        var actualAppId = jsonConfigStore.SetWebAppId(Guid.Parse(Configuration.Arguments.WebAppID));

        return RegisterInDatabase(actualAppId);
    }

    private bool RegisterInDatabase(Guid appId)
    {
        // The upsert inserts or updates the service row for this ID, and its boolean result
        // becomes the step result.
        bool serviceRegistered = Configuration.DatabaseAdapter.UpsertService(appId,
                                                                              ServiceType.WebApp,
                                                                              Status.Installed);

        LogDone();
        return serviceRegistered;
    }
}
