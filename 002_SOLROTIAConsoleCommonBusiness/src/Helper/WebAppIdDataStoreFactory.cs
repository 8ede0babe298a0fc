/*
 * Creates the web app ID data store for an installation. The instance overload reads the dll
 * properties from the installation path and delegates to the other overload, which picks the app
 * settings or the secrets by SettingsSource and returns null for any other source.
 */
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Helper;

public class WebAppIdDataStoreFactory
{
    public static AppSettingsDataStore Get(IInstanceInformation instanceInformation, ILogger logger)
    {
        return Get(SolrotiaDllProperties.GetSolrotiaDllProperties(instanceInformation.InstallationPath), logger);
    }

    public static AppSettingsWebAppIdDataStore Get(SolrotiaDllProperties solrotiaDllProperties, ILogger logger)
    {
        // Both sources read settings from the folder that holds the SOLROTIA dll.
        return solrotiaDllProperties.SettingsSource switch
        {
            SettingsSource.AppSettings => new AppSettingsWebAppIdDataStore(logger, AppSettingsDataStore.GetAppSettings(Path.GetDirectoryName(solrotiaDllProperties.Path))),
            SettingsSource.Secrets => new AppSettingsWebAppIdDataStore(logger, AppSettingsDataStore.GetSecrets(Path.GetDirectoryName(solrotiaDllProperties.Path))),
            _ => null
        };
    }
}
