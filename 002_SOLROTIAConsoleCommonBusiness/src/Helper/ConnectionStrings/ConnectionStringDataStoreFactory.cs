/*
 * Picks the connection string store for an instance from the SettingsSource reported by
 * SolrotiaDllProperties. Every path is resolved from the directory of the DLL path. WebConfig
 * combines that directory with installationPath. AppSettings uses appsettings.json next to the
 * DLL, and Secrets uses secrets.json three directories up. An unrecognised source returns null.
 */
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System.IO;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Helper.ConnectionStrings
{
    public class ConnectionStringDataStoreFactory
    {
        /// <summary>
        /// Takes the names and installation path from the instance, and loads the DLL properties
        /// from that path.
        /// </summary>
        public static IConnectionStringDataStore Get(IInstanceInformation instanceInformation, Log.ILogger logger)
        {
            return Get(instanceInformation.WebApplicationFullName, instanceInformation.WebSiteName, SolrotiaDllProperties.GetSolrotiaDllProperties(instanceInformation.InstallationPath), logger, instanceInformation.InstallationPath);
        }

        public static IConnectionStringDataStore Get(string applicationName, string webSiteName, SolrotiaDllProperties solrotiaDllProperties, Log.ILogger logger, string installationPath)
        {
            // Path.Combine returns installationPath alone when it is absolute, so the DLL
            // directory only matters for a relative installation path.
            return solrotiaDllProperties.SettingsSource switch
            {
                SettingsSource.WebConfig => new WebConfigConnectionStringDataStore(applicationName, webSiteName, logger, Path.Combine(Path.GetDirectoryName(solrotiaDllProperties.Path), installationPath)),
                SettingsSource.AppSettings => new AppSettingsConnectionStringDataStore(Path.Combine(Path.GetDirectoryName(solrotiaDllProperties.Path), "appsettings.json"), logger),
                SettingsSource.Secrets => new AppSettingsConnectionStringDataStore(Path.Combine(Path.GetDirectoryName(solrotiaDllProperties.Path), "..", "..", "..", "secrets.json"), logger),
                _ => null
            };
        }
    }
}
