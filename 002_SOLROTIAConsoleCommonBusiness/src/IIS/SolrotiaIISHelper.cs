/*
 * Locates IIS web applications that host the password server, recognised by one of two server
 * assemblies under the bin folder of the application's root virtual directory. One path enumerates
 * every application of every site and yields each match. The other resolves a single application
 * from a user-supplied id, which is split into a site name, an application path and a physical
 * path. Sites are narrowed by name, the application path is tried first and the physical path only
 * if that finds nothing. No match, several matches or a non-server application raise exceptions.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.InstanceDetail;
using Microsoft.Web.Administration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SOLROTIA.Console.Common.Business.IIS
{
    public class SolrotiaIISHelper
    {
        /// <summary>
        /// Relative to the application's physical path; either this or the older assembly name
        /// marks an application as the server.
        /// </summary>
        public const string SOLROTIA_SERVER_FILENAME = @"bin\Daldevel.Server.dll";
        private const string OLD_SOLROTIA_SERVER_FILENAME = @"bin\RemoteDesktopManager.Server.dll";

        /// <summary>
        /// Separates the site name from the application name in an id, and is prefixed to
        /// application names to form IIS application paths such as "/solrotia".
        /// </summary>
        private const string SEPARATOR = "/";


        public SolrotiaIISHelper(ILogger logger)
        {
            this.Logger = logger;
            this.IISHelper = new IISHelper();
        }

        private IISHelper IISHelper { get; }
        private ILogger Logger { get; }

        /// <summary>
        /// Lazy iterator: IIS is queried only when enumeration starts, and again on each new
        /// enumeration. Applications without a root virtual directory are skipped.
        /// </summary>
        public IEnumerable<WebApp> GetAllSolrotiaWebApps()
        {
            foreach (var site in this.GetSites())
            {
                foreach (var app in site.Applications)
                {
                    var vdir = app.VirtualDirectories.FirstOrDefault(vd => vd.Path == "/");
                    if (vdir != null && IsSolrotiaApp(vdir.PhysicalPath))
                    {
                        yield return new WebApp(Logger)
                        {
                            ApplicationPoolName = app.ApplicationPoolName,
                            PhysicalPath = vdir.PhysicalPath,
                            WebSiteName = site.Name,
                            WebApplicationName = app.Path,
                        };
                    }
                }
            }
        }


        /// <summary>
        /// Throws when the id matches nothing, matches ambiguously or names a non-server
        /// application, so a returned WebApp has passed the server-assembly check.
        /// </summary>
        public WebApp GetSolrotiaWebApp(string id)
        {
            var (site, app, vdir) = this.FindSolrotiaWebApp(id);
            return new WebApp(Logger)
            {
                ApplicationPoolName = app.ApplicationPoolName,
                PhysicalPath = vdir.PhysicalPath,
                WebSiteName = site.Name,
                WebApplicationName = app.Path,
            };
        }

        /// <summary>
        /// Application paths are compared case-sensitively. An ambiguity throws at once instead of
        /// falling back to the physical-path search, so with no site name, "/solrotia" present in
        /// two sites is an error.
        /// </summary>
        private static (Site site, Application app, VirtualDirectory vdir) FindSolrotiaWebAppWithAppName(Site[] sites,
            string appName)
        {
            if (sites == null || string.IsNullOrWhiteSpace(appName))
            {
                return (null, null, null);
            }

            Site site = null;
            Application result = null;

            foreach (var iSite in sites)
            {
                var application = iSite.Applications.FirstOrDefault(a => a.Path.Equals(appName));

                if (application == null)
                {
                    continue;
                }

                if (result != null)
                {
                    throw new InvalidCommandArgumentException(
                        "Ambiguous call. More than one instance match the provided name. App name : " + appName);
                }

                site = iSite;
                result = application;
            }

            // With no match, result is null, and the null-conditional in GetRootVirtualDiractory
            // gives a null directory as well.
            return (site, result, GetRootVirtualDiractory(result));
        }

        /// <summary>
        /// Each root directory's physical path is expanded to a full path and compared
        /// case-insensitively with physicalPath, which SplitId has already made full.
        /// </summary>
        private static (Site site, Application app, VirtualDirectory vdir) FindSolrotiaWebAppWithPhysicalPath(
            IEnumerable<Site> sites,
            string physicalPath)
        {
            if (sites == null || string.IsNullOrWhiteSpace(physicalPath))
            {
                return (null, null, null);
            }

            VirtualDirectory vdir;
            VirtualDirectory vdirResult = null;
            Application result = null;
            Site site = null;

            foreach (var iSite in sites)
            {
                foreach (var application in iSite.Applications)
                {
                    vdir = GetRootVirtualDiractory(application);
                    if (!Path.GetFullPath(vdir.PhysicalPath).Equals(physicalPath, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    if (result != null)
                    {
                        throw new InvalidCommandArgumentException(
                            "Ambiguous call. More than one instance match the provided name. PhysicalPath : " +
                            physicalPath);
                    }

                    result = application;
                    site = iSite;
                    vdirResult = vdir;
                }
            }

            return (site, result, vdirResult);
        }

        private static string GetFullPath(string path)
        {
            // A blank path means the current working directory, so a blank id resolves to the
            // application whose folder is the current directory.
            return string.IsNullOrWhiteSpace(path) ? Directory.GetCurrentDirectory() : Path.GetFullPath(path);
        }

        private static VirtualDirectory GetRootVirtualDiractory(Application app)
        {
            return app?.VirtualDirectories.FirstOrDefault(v => v.Path == "/");
        }

        /// <summary>
        /// A null path yields false rather than reaching Path.Combine, which throws on null.
        /// </summary>
        private static bool IsSolrotiaApp(string physicalPath)
        {
            return physicalPath != null && (File.Exists(Path.Combine(physicalPath, OLD_SOLROTIA_SERVER_FILENAME)) ||
                                            File.Exists(Path.Combine(physicalPath, SOLROTIA_SERVER_FILENAME)));
        }

        private (Site site, Application app, VirtualDirectory vdir) FindSolrotiaWebApp(string id)
        {
            var (siteName, applicationName, physicalPath) = SplitId(id);

            var sites = this.GetSites(siteName);
            // An empty application name (a pure path id) makes this return nulls, which sends the
            // lookup to the physical-path search below.
            var (site, application, vdir) = FindSolrotiaWebAppWithAppName(sites, applicationName);

            if (application == null)
            {
                (site, application, vdir) = FindSolrotiaWebAppWithPhysicalPath(sites, physicalPath);
            }

            if (application == null)
            {
                throw new SolrotiaException("Could not find Web app. Id : " + id + ", Physical Path: " + physicalPath);
            }

            if (!IsSolrotiaApp(vdir.PhysicalPath))
            {
                throw new SolrotiaException("Web app is not a Daldevel Password Server. Id : " + id + ", Physical Path: " +
                                       vdir.PhysicalPath);
            }

            return (site, application, vdir);
        }

        /// <summary>
        /// Without a site name every site is returned; otherwise names match case-insensitively,
        /// and an unknown name gives an empty array, leading to the "Could not find" exception.
        /// </summary>
        private Site[] GetSites(string siteName = null)
        {
            var sites = this.IISHelper.GetSites();
            if (string.IsNullOrWhiteSpace(siteName))
            {
                return sites;
            }

            return sites.Where(s => s.Name.Equals(siteName, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        /// <summary>
        /// Example: "Default Web Site/solrotia" gives ("Default Web Site", "/solrotia", null);
        /// "C:\inetpub\solrotia" gives only a full path; "solrotia" gives both "/solrotia" and the full path of
        /// "solrotia".
        /// </summary>
        private (string sitename, string webapp, string physicalpath) SplitId(string id)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return (null, null, GetFullPath(id));
            }


            // Only the first two segments are used: "Site/a/b" gives ("Site", "/a", null). No
            // physical path is set, so a wrong application name cannot fall back to a path match.
            if (id.Contains(SEPARATOR))
            {
                var split = id.Split(SEPARATOR.ToCharArray());
                return (split[0], SEPARATOR + split[1], null);
            }

            // A directory separator without '/' means a path; the empty site name still selects
            // all sites.
            if (id.Contains(Path.DirectorySeparatorChar))
            {
                return (string.Empty, string.Empty, GetFullPath(id));
            }

            // A bare name is tried as an application path first and, failing that, as a folder
            // relative to the current directory.
            return (string.Empty, SEPARATOR + id, GetFullPath(id));
        }
    }
}
