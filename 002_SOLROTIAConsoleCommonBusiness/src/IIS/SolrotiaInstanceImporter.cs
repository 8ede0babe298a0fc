/*
 * Scans every site and application in the given IIS ServerManager for an installed server DLL and
 * turns each match into an initialized SolrotiaInstance. GetSolrotiaPaths yields the
 * site-qualified virtual path and the physical folder of each match. InstanceInformationManager
 * resolves each pair into instance information, and ConvertToSolrotiaInstance wraps the result.
 * Every step is deferred, so nothing runs until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SOLROTIA.Console.CLI.Business;
using SOLROTIA.Console.Common.Business.Instance;

namespace SOLROTIA.Console.Common.Business.IIS
{
    using System.IO;
    using Microsoft.Web.Administration;
    using Console.Common.Business.Helper.Log;

    /// <summary>
    /// Finds every IIS application containing a server DLL and builds a SolrotiaInstance for each one.
    /// </summary>
    public class SolrotiaInstanceImporter
    {
        /// <summary>
        /// Both file names are relative to the application's physical folder, and either one marks
        /// that folder as an instance.
        /// </summary>
        private const string SOLROTIA_SERVER_FILENAME = @"bin\Daldevel.Server.dll";
        private const string OLD_SOLROTIA_SERVER_FILENAME = @"bin\RemoteDesktopManager.Server.dll";

        private InstanceInformationManager instanceInformationManager;

        public SolrotiaInstanceImporter(ILogger logger, ServerManager server)
        {
            Logger = logger;
            this.ServerManager = server;
        }

        public ServerManager ServerManager { get; set; }
        
        /// <summary>
        /// Created on first use and then reused for every path, with this importer's logger.
        /// </summary>
        protected InstanceInformationManager InstanceInformationManager
        {
            get
            {
                if (instanceInformationManager == null)
                {
                    instanceInformationManager = new InstanceInformationManager(Logger);
                }

                return instanceInformationManager;
            }
        }

        ILogger Logger { get; }

        /// <summary>
        /// The result is lazy, so IIS and the databases are queried only when it is enumerated.
        /// GetInstanceInformation may return null, and that null reaches ConvertToSolrotiaInstance.
        /// </summary>
        public IEnumerable<SolrotiaInstance> ImportSolrotiaInstances()
        {
            // Item2 is the physical path and Item1 the virtual path, which matches
            // GetInstanceInformation's (path, virtualPath) order. A SolrotiaException thrown for
            // one instance ends the whole enumeration.
            return GetSolrotiaPaths(this.ServerManager.Sites)
                .Select(p => InstanceInformationManager.GetInstanceInformation(p.Item2, p.Item1))
                .Select(ConvertToSolrotiaInstance);
        }

        private SolrotiaInstance ConvertToSolrotiaInstance(IInstanceInformation instance)
        {
            return new SolrotiaInstance(Logger)
            {
                InstanceInformation = instance
            }.Init();
        }
        
        private IEnumerable<(string virtualPath, string installationPath)> GetSolrotiaPaths(SiteCollection sites)
        {
            foreach (Site site in sites)
            {
                foreach (Application application in site.Applications)
                {
                    // Only the first virtual directory of each application is inspected. An
                    // application without one gives a null path and is skipped.
                    string appPath = application.VirtualDirectories.FirstOrDefault()?.PhysicalPath;
                    if (appPath != null &&
                        (File.Exists(Path.Combine(appPath, OLD_SOLROTIA_SERVER_FILENAME)) ||
                        File.Exists(Path.Combine(appPath, SOLROTIA_SERVER_FILENAME))))
                    {
                        // Site name and application path are joined with no separator. For
                        // example, site "Default Web Site" and path "/solrotia" give "Default Web
                        // Site/solrotia", the form FindApplicationByVirtualPath rebuilds.
                        yield return ($"{site.Name}{application.Path}", appPath);
                    }
                }
            }
        }
    }
}
