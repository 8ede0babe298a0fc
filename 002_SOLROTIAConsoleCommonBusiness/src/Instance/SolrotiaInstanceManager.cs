using System.Collections.Generic;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.ConnectionStrings;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using System;

namespace SOLROTIA.Console.Common.Business.Instance
{
    /// <summary>
    /// Finds SOLROTIA applications in IIS and wraps each one as a SolrotiaInstance.
    /// </summary>
    public class SolrotiaInstanceManager
    {
        readonly ILogger logger;

        public SolrotiaInstanceManager(ILogger logger)
        {
            this.logger = logger;
        }

        /// <summary>
        /// Get a single SOLROTIA instance
        /// </summary>
        /// <param name="id">The instance id</param>
        /// <returns>the dpsinstance, null if not found or invalid id</returns>
        public SolrotiaInstance GetInstance(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }

            var solrotiaWebApp = new SolrotiaIISHelper(logger).GetSolrotiaWebApp(id);
            if (solrotiaWebApp == null)
            {
                return null;
            }

            return GetSolrotiaInstance(solrotiaWebApp);
        }

        /// <summary>
        /// Gets all SOLROTIA instances
        /// </summary>
        public IEnumerable<SolrotiaInstance> GetInstances()
        {
            var webApps = new SolrotiaIISHelper(logger).GetAllSolrotiaWebApps();
            foreach (var webApp in webApps)
            {
                yield return GetSolrotiaInstance(webApp);
            }
        }

        SolrotiaInstance GetSolrotiaInstance(WebApp webApp)
        {
            return new SolrotiaInstance(logger, webApp, GetConnectionStringDataStore(webApp));
        }

        /// <summary>
        /// The store is located from the application name, site name and the DLL properties at the
        /// physical path.
        /// </summary>
        IConnectionStringDataStore GetConnectionStringDataStore(WebApp webApp)
        {
            return ConnectionStringDataStoreFactory.Get(webApp.WebApplicationName, webApp.WebSiteName, SolrotiaDllProperties.GetSolrotiaDllProperties(webApp.PhysicalPath), logger);
        }
    }
}
