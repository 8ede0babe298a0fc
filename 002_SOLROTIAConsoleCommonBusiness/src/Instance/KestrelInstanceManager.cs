/*
 * Finds Kestrel-hosted web applications through the Kestrel helper and wraps each one in a
 * KestrelInstance. Each instance gets a connection string store built from the application's
 * names, physical path and assembly properties.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using System;
using System.Collections.Generic;

namespace SOLROTIA.Console.Common.Business.Instance
{
    public class KestrelInstanceManager : IInstanceManager
    {
        private readonly ILogger logger;

        public KestrelInstanceManager(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Returns null for a null or empty id, and also when the helper finds no matching web app.
        /// </summary>
        public IInstanceInformation GetInstance(string id)
        {
            if (string.IsNullOrEmpty(id))
                return default;

            IWebApp webApp = new SolrotiaKestrelHelper(logger).GetSolrotiaWebApp(id);
            if (webApp == default)
                return default;
            return GetSolrotiaInstance(webApp);
        }

        /// <summary>
        /// Lookup is deferred until iteration, and every enumeration queries the helper again and
        /// creates new instance objects.
        /// </summary>
        public IEnumerable<IInstanceInformation> GetInstances()
        {
            var kestrel = new SolrotiaKestrelHelper(logger);
            foreach (IWebApp webApp in kestrel.GetAllSolrotiaWebApps())
            {
                yield return GetSolrotiaInstance(webApp);
            }
        }

        /// <summary>
        /// Assembly properties are read from the physical path and passed to the factory together
        /// with the application and site names.
        /// </summary>
        private IConnectionStringDataStore GetConnectionStringDataStore(IWebApp webApp)
        {
            var solrotiaDllProperties = SolrotiaDllProperties.GetSolrotiaDllProperties(webApp.PhysicalPath);
            return ConnectionStringDataStoreFactory.Get(webApp.WebApplicationName, webApp.WebSiteName, solrotiaDllProperties, logger, webApp.PhysicalPath);
        }

        private KestrelInstance GetSolrotiaInstance(IWebApp webApp)
        {
            // Construction triggers the store's connection string load at once.
            return new KestrelInstance(logger, webApp, GetConnectionStringDataStore(webApp));
        }
    }
}
