/*
 * Finds IIS-hosted web applications through the IIS helper and wraps each one in an IISInstance.
 * Each instance gets a connection string store built from the application's names, physical path
 * and assembly properties.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System.Collections.Generic;

using HelperSolrotiaDllProperties = SOLROTIA.Console.Common.Business.SolrotiaDllProperties;

namespace SOLROTIA.Console.Common.Business.Instance
{
    public class IISInstanceManager: IInstanceManager
    {
        private readonly ILogger logger;

        public IISInstanceManager(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// A null or empty id, or an id the helper cannot resolve, yields null rather than an
        /// exception.
        /// </summary>
        public IInstanceInformation GetInstance(string id)
        {
            if (string.IsNullOrEmpty(id))
                return default;

            IWebApp webApp = new SolrotiaIISHelper(logger).GetSolrotiaWebApp(id);
            if (webApp == default)
                return default;
            return GetSolrotiaInstance(webApp);
        }

        /// <summary>
        /// This is an iterator: the helper is created and web apps are enumerated only when the
        /// caller iterates, and each enumeration builds fresh instance objects.
        /// </summary>
        public IEnumerable<IInstanceInformation> GetInstances()
        {
            var iis = new SolrotiaIISHelper(logger);
            foreach (IWebApp webApp in iis.GetAllSolrotiaWebApps())
            {
                yield return GetSolrotiaInstance(webApp);
            }
        }

        private IConnectionStringDataStore GetConnectionStringDataStore(IWebApp webApp)
        {
            var solrotiaDllProperties = HelperSolrotiaDllProperties.GetSolrotiaDllProperties(webApp.PhysicalPath);
            return ConnectionStringDataStoreFactory.Get(webApp.WebApplicationName, webApp.WebSiteName, solrotiaDllProperties, logger, webApp.PhysicalPath);
        }

        /// <summary>
        /// Each new instance immediately asks its store to load connection strings, so creating
        /// instances reads configuration straight away.
        /// </summary>
        private IISInstance GetSolrotiaInstance(IWebApp webApp)
        {
            return new IISInstance(logger, webApp, GetConnectionStringDataStore(webApp));
        }
    }
}
