using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Threading;
using SOLROTIA.Console.Common.Business.Exceptions;
using Daldevel.Utils;
using JetBrains.Annotations;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Helper
{
    /// <summary>
    /// IIS Commmon helper
    /// </summary>
    public class IISHelper
    {
        #region Properties
        /// <summary>
        /// The current server assembly; its presence under an application's physical path marks the
        /// application as a server install and supplies the reported version.
        /// </summary>
        public const string CurrentServerDll = @"bin\Daldevel.Server.dll";

        public const string DefaultWebSiteName = "Default Web Site";

        public const string FrameWorkRuntimeV20 = "v2.0";

        public const string FrameWorkRuntimeV40 = "v4.0";

        /// <summary>
        /// IIS Configuration
        /// </summary>
        public const string FullIISConfigPath = @"%windir%\system32\inetsrv\config\applicationhost.config";

        private const string OfflinePageFileName = @"app_offline.htm";

        /// <summary>
        /// Older assembly name, still accepted so that installs made before the rename are
        /// recognised.
        /// </summary>
        private const string PreviousServerDll = @"bin\RemoteDesktopManager.Server.dll";

        /// <summary>
        /// Template page shipped next to this executable; AddOfflinePage copies it into the target
        /// folder.
        /// </summary>
        private readonly string offlinePageFile = Path.Combine(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName, @"OfflinePage\app_offline.htm");

        #endregion

        /// <summary>
        /// Cleans the name of the application pool by removing all forbidden characters
        /// </summary>
        public static string CleanApplicationPoolName(string applicationName)
        {
            // Null or empty input is returned unchanged, so callers must validate it themselves.
            if (string.IsNullOrEmpty(applicationName))
            {
                return applicationName;
            }

            // Only one leading slash is dropped, for example "/solrotia" becomes "solrotia"; any later slash
            // is replaced below, so "/a/b" becomes "a-b".
            if (applicationName.StartsWith("/"))
            {
                applicationName = applicationName.Substring(1, applicationName.Length - 1);
            }

            // Replace forbidden characters with '-'.
            // https://msdn.microsoft.com/en-us/library/system.componentmodel.component.name
            char[] forbiddenCharacters = { '\\', '/', '\"', '|', '<', '>', ':', '*', '?', ']', '[', '+', '=', ';', ',', '@', '&' };
            // Each forbidden character is replaced in turn, so "x:y?z" becomes "x-y-z".
            return forbiddenCharacters.Aggregate(applicationName, (current, c) => current.Replace(c, '-'));
        }

        /// <summary>
        /// Adds the offline page.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        public void AddOfflinePage(string folderPath)
        {
            var offlinePagePath = GetOfflineAppFileName(folderPath);
            // Reads the template each time, so a missing template file surfaces as an IO exception
            // here before anything is written.
            var ofLineFileContent = File.ReadAllText(offlinePageFile);
            File.WriteAllText(offlinePagePath, ofLineFileContent);
        }

        /// <summary>
        /// Application exist?
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        /// <returns><c>true</c> if the application exist</returns>
        public bool ApplicationExist(string applicationName)
        {
            // Searches every site, so the result is true if any site has an application at this
            // path.
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                foreach (var site in serverManager.Sites)
                {
                    var applicationIndex = GetApplicationIndex(site, applicationName);

                    if (applicationIndex >= 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the base URI.
        /// </summary>
        /// <param name="webAppName">Name of the web application.</param>
        /// <returns></returns>
        [CanBeNull]
        public Uri BuildBaseUri(string protocol, string website, string webAppName)
        {
            using (var iisManager = new ServerManager(FullIISConfigPath))
            {
                // The site is matched by name ignoring case, and a missing site, application or
                // binding yields null instead of an exception.
                var site = iisManager.Sites.FirstOrDefault(s => s.Name.Equals(website, StringComparison.OrdinalIgnoreCase));

                if (site == null)
                {
                    return null;
                }
                var app = iisManager.Sites.FirstOrDefault(s => s.Name.Equals(website, StringComparison.OrdinalIgnoreCase))?.Applications.FirstOrDefault(a => a.Path.Equals(webAppName, StringComparison.OrdinalIgnoreCase));
                if (app == null)
                {
                    return null;
                }

                // Falls back to the first binding of any protocol, so the returned URI may use a
                // scheme other than the one asked for.
                var binding = site.Bindings.FirstOrDefault(b => b.Protocol == protocol) ?? site.Bindings.FirstOrDefault();

                if (binding == null)
                {
                    return null;
                }

                // An empty host means the binding answers on all host names, so the machine name
                // is used instead.
                var host = string.IsNullOrWhiteSpace(binding.Host) ? Environment.MachineName : binding.Host;

                return new UriBuilder(binding.Protocol, host, binding.EndPoint.Port, webAppName + @"/").Uri;
            }
        }

        /// <summary>
        /// Creates the application pool.
        /// </summary>
        /// <param name="applicationPoolName">Name of the application pool.</param>
        /// <param name="runtimeVersion">The runtime version.</param>
        /// <param name="pipelineMode">The pipeline mode.</param>
        /// <param name="identityType">The pipeline mode.</param>
        /// <exception cref="InvalidCommandArgumentException">
        /// The application pool name must be specified.
        /// or
        /// The runtime version must be specified.
        /// </exception>
        public void CreateApplicationPool(
            string applicationPoolName,
            string runtimeVersion,
            ManagedPipelineMode pipelineMode,
            ProcessModelIdentityType identityType,
            string userName = null,
            SecureString password = null
            )
        {
            if (string.IsNullOrEmpty(applicationPoolName))
            {
                throw new InvalidCommandArgumentException("The application pool name must be specified.");
            }

            if (string.IsNullOrEmpty(runtimeVersion))
            {
                throw new InvalidCommandArgumentException("The runtime version must be specified.");
            }

            // Any value other than "v2.0" or "v4.0" silently becomes "v2.0"; no error is raised.
            if (runtimeVersion != FrameWorkRuntimeV20 && runtimeVersion != FrameWorkRuntimeV40)
            {
                runtimeVersion = FrameWorkRuntimeV20;
            }

            // Drop path, IIS doesn't support name path
            applicationPoolName = CleanApplicationPoolName(applicationPoolName);

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // SingleOrDefault throws if two pools differ only by case.
                var applicationPool = serverManager.ApplicationPools.SingleOrDefault(ap => ap.Name.Equals(applicationPoolName, StringComparison.OrdinalIgnoreCase));
                if (applicationPool == null)
                {
                    // Identity and credentials are set only when the pool is new; an existing pool
                    // keeps its identity and only gets runtime and pipeline updated below.
                    applicationPool = serverManager.ApplicationPools.Add(applicationPoolName);
                    applicationPool.ProcessModel.IdentityType = identityType;
                    if (identityType == ProcessModelIdentityType.SpecificUser)
                    {
                        applicationPool.ProcessModel.UserName = userName;
                        // The password is read only for SpecificUser identity, so it must be
                        // supplied in that case.
                        applicationPool.ProcessModel.Password = password.FromSecureString();

                    }
                }
                applicationPool.ManagedRuntimeVersion = runtimeVersion;
                applicationPool.ManagedPipelineMode = pipelineMode;
                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Creates the new web application.
        /// </summary>
        /// <param name="webSiteName">Name of the web site.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="webPath">The web path.</param>
        public void CreateNewWebApplication(string webSiteName, string applicationName, string webPath)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // With the fallback enabled an unknown site name lands on the first site in the
                // configuration, not necessarily the one asked for.
                var rdmWeb = GetSite(serverManager.Sites, webSiteName, true);

                var applicationIndex = GetApplicationIndex(rdmWeb, applicationName);

                // An existing application at this path is left untouched, including its pool.
                if (applicationIndex >= 0)
                {
                    return;
                }

                var recordingApplication = rdmWeb.Applications.Add(applicationName, webPath);

                // The pool name is derived the same way CreateApplicationPool cleans it, so
                // creating the pool with the same application name makes the two match.
                recordingApplication.ApplicationPoolName = CleanApplicationPoolName(applicationName);

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Deletes the application.
        /// </summary>
        /// <param name="webSiteName">Name of the web site.</param>
        /// <param name="applicationName">Name of the application.</param>
        public bool DeleteApplication(string webSiteName, string applicationName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var rdmWeb = GetSite(serverManager.Sites, webSiteName);
                if (rdmWeb == null)
                {
                    return false;
                }

                var applicationIndex = GetApplicationIndex(rdmWeb, applicationName);

                if (applicationIndex < 0)
                {
                    return false;
                }

                rdmWeb.Applications[applicationIndex].Delete();

                serverManager.CommitChanges();
                
                return true;
            }
        }

        /// <summary>
        /// Deletes the application pool.
        /// </summary>
        /// <param name="applicationName">Name of the application.</param>
        public void DeleteApplicationPool(string applicationName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // The leading slash is trimmed so an application path such as "/solrotia" finds the
                // pool named "solrotia".
                var appPools = serverManager.ApplicationPools.Where(p => string.Compare(p.Name, applicationName.TrimStart('/'), StringComparison.OrdinalIgnoreCase) == 0);

                // Zero or several matches both count as not found.
                if (appPools.Count() != 1)
                {
                    throw new SolrotiaException("Application pool not found") { InstanceName = applicationName };
                }

                serverManager.ApplicationPools.Remove(appPools.First());

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Edits the application pool.
        /// </summary>
        /// <param name="applicationPoolName">Name of the application pool.</param>
        /// <param name="runtimeVersion">The runtime version.</param>
        /// <param name="pipelineMode">The pipeline mode.</param>
        /// <exception cref="InvalidCommandArgumentException">
        /// The application pool name must be specified.
        /// or
        /// The runtime version must be specified.
        /// </exception>
        public void EditApplicationPool(string applicationPoolName, string runtimeVersion, ManagedPipelineMode pipelineMode)
        {
            if (string.IsNullOrEmpty(applicationPoolName))
            {
                throw new InvalidCommandArgumentException("The application pool name must be specified.");
            }

            if (string.IsNullOrEmpty(runtimeVersion))
            {
                throw new InvalidCommandArgumentException("The runtime version must be specified.");
            }

            // Same rule as creation: unknown versions are replaced by "v2.0".
            if (runtimeVersion != FrameWorkRuntimeV20 && runtimeVersion != FrameWorkRuntimeV40)
            {
                runtimeVersion = FrameWorkRuntimeV20;
            }

            // Drop path, IIS doesn't support name path
            applicationPoolName = CleanApplicationPoolName(applicationPoolName);

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var applicationPool = serverManager.ApplicationPools.SingleOrDefault(ap => ap.Name.Equals(applicationPoolName, StringComparison.OrdinalIgnoreCase));

                if (applicationPool == null)
                {
                    throw new InvalidCommandArgumentException("Application pool doesn't exists");
                }

                applicationPool.ManagedRuntimeVersion = runtimeVersion;
                applicationPool.ManagedPipelineMode = pipelineMode;

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Gets the application pool by its name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [CanBeNull]
        public ApplicationPool GetApplicationPool(string name)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // Exact, case-sensitive match, unlike the other pool lookups.
                return serverManager.ApplicationPools.FirstOrDefault(ap => ap.Name == name);
            }
        }

        /// <summary>
        /// Gets sites other than the provided site
        /// </summary>
        /// <param name="website"></param>
        /// <returns></returns>
        public IEnumerable<string> GetOtherSitesPath(string website)
        {
            var directoryList = new List<string>();

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                foreach (var site in serverManager.Sites)
                {
                    if (site.Name != website)
                    {
                        // Takes the root application's first virtual directory as the site's
                        // folder.
                        directoryList.Add(site.Applications[0].VirtualDirectories[0].PhysicalPath);
                    }
                }
            }

            return directoryList;
        }

        /// <summary>
        /// Gets information about servers.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<ServerInfo> GetServerInfoList()
        {
            var serverInfoList = new List<ServerInfo>();

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var appPoolCollection = serverManager.ApplicationPools;

                // Foreach sites
                foreach (var site in serverManager.Sites)
                {
                    // Foreach SOLROTIA site
                    foreach (var application in GetSOLROTIAApplications(site))
                    {
                        // Applications reach this loop only after IsSOLROTIASite has checked one of the
                        // server assemblies under this path.
                        var physicalPath = application.VirtualDirectories[0].PhysicalPath;
                        var serverLibraryPath = Path.Combine(physicalPath, CurrentServerDll);
                        // Stays empty when only the older assembly exists, since the version is
                        // read from the current one.
                        var version = string.Empty;
                        if (File.Exists(serverLibraryPath))
                        {
                            version = FileUtils.GetFileVersion(serverLibraryPath);
                        }

                        // Null when the application refers to a pool that is not in the
                        // configuration.
                        var runtimeVersion = GetRuntimeVersion(application.ApplicationPoolName, appPoolCollection);

                        var serverInfo = new ServerInfo
                        {
                            WebAppName = application.Path,
                            Version = version,
                            Website = site.Name,
                            RunTimeVersion = runtimeVersion,
                            Path = physicalPath
                        };

                        serverInfoList.Add(serverInfo);
                    }
                }
            }

            return serverInfoList;
        }

        /// <summary>
        /// Get all sites
        /// </summary>
        /// <returns></returns>
        public Site[] GetSites()
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                return serverManager.Sites.ToArray();
            }
        }

        /// <summary>
        /// Gets all sites path
        /// </summary>
        public IEnumerable<string> GetSitesPath()
        {
            var directoryList = new List<string>();

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                foreach (var site in serverManager.Sites)
                {
                    directoryList.Add(site.Applications[0].VirtualDirectories[0].PhysicalPath);
                }
            }

            return directoryList;
        }

        /// <summary>
        /// Determines whether the specified SOLROTIA instance is offline.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        /// <returns>
        ///   <c>true</c> if the specified SOLROTIA instance is offline; otherwise, <c>false</c>.
        /// </returns>
        public bool IsOffline(string folderPath)
        {
            // The site counts as offline exactly when the app_offline.htm file is present in its
            // folder.
            return File.Exists(GetOfflineAppFileName(folderPath));
        }

        /// <summary>
        /// Recycles the application pool.
        /// </summary>
        /// <param name="applicationPoolName">Name of the application pool.</param>
        public bool RecycleAppPool([CanBeNull] string applicationPoolName)
        {
            // A missing pool name is reported as failure, while an unknown pool or one that is not
            // started counts as success.
            if (string.IsNullOrEmpty(applicationPoolName))
            {
                return false;
            }

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var applicationPool = serverManager.ApplicationPools.SingleOrDefault(ap => ap.Name.Equals(applicationPoolName, StringComparison.OrdinalIgnoreCase));
                //if no app pool we do not restart
                //Normal Mode recycle app pool is enough
                if (applicationPool != null && applicationPool.State == ObjectState.Started)
                {
                    applicationPool.Recycle();
                    //wait until application start
                    while (applicationPool.State != ObjectState.Started && applicationPool.State != ObjectState.Stopped)
                    {
                        //to no saturate
                        Thread.Sleep(500);

                    }

                    // A recycle that leaves the pool stopped is reported as failure.
                    return applicationPool.State == ObjectState.Started;
                }
            }

            return true;
        }

        /// <summary>
        /// Removes the offline page.
        /// </summary>
        /// <param name="folderPath">The folder path.</param>
        public void RemoveOfflinePage(string folderPath)
        {
            var offlinePagePath = GetOfflineAppFileName(folderPath);
            if (File.Exists(offlinePagePath))
            {
                File.Delete(offlinePagePath);
            }
        }

        /// <summary>
        /// Check if site Exists
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public bool SiteExists(string site)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {

                try
                {
                    // A null site is reported as not existing; any exception from a malformed
                    // configuration is treated the same way.
                    return GetSite(serverManager.Sites, site) != null;
                }
                //NullPointerException may occur on weird IIS configuration scenario
                catch (Exception)
                {
                    return false;
                }
            }
        }

        internal byte[] GetHttpsCertificateHash(string webSiteName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // Matches by name under the current culture, unlike the ordinal lookups elsewhere;
                // returns null if the site or its HTTPS binding is absent.
                var site = serverManager.Sites.FirstOrDefault(s => s.Name.Equals(webSiteName, StringComparison.CurrentCultureIgnoreCase));

                return site?.Bindings.FirstOrDefault(b => b.Protocol == Uri.UriSchemeHttps)?.CertificateHash;
            }
        }

        internal void SetHttpsBindingCertificate(string webSiteName, byte[] certHash, string certStoreName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = serverManager.Sites.FirstOrDefault(s => s.Name.Equals(webSiteName, StringComparison.CurrentCultureIgnoreCase));

                // Assumes the site exists; an unknown name throws here.
                var httpsBinding = site.Bindings.FirstOrDefault(b => b.Protocol == Uri.UriSchemeHttps);

                if (httpsBinding == null)
                {
                    // *: == any computer will be able to connect
                    // 443 default port for https
                    // Last option is the "SNI host", left empty.
                    site.Bindings.Add(@"*:443:", certHash, certStoreName);
                }
                else
                {
                    // An existing HTTPS binding keeps its address and port and only its
                    // certificate is replaced.
                    httpsBinding.CertificateHash = certHash;
                    httpsBinding.CertificateStoreName = certStoreName;
                }

                serverManager.CommitChanges();
            }
        }

        private static int GetApplicationIndex(Site site, string applicationName)
        {
            // Index instead of object so callers can delete through the collection; -1 means not
            // found.
            for (var i = 0; i < site.Applications.Count; i++)
            {
                if (string.Equals(site.Applications[i].Path, applicationName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }

        private static string GetRuntimeVersion(string applicationPoolName, ApplicationPoolCollection applicationPoolCollection)
        {
            var applicationPool = applicationPoolCollection.FirstOrDefault(p => p.Name == applicationPoolName);
            return applicationPool?.ManagedRuntimeVersion;
        }

        private static bool IsSOLROTIASite(Application application)
        {
            if (application == null)
            {
                return false;
            }

            // Only the first virtual directory is inspected.
            var physicalPath = application.VirtualDirectories[0].PhysicalPath;
            if (File.Exists(Path.Combine(physicalPath, CurrentServerDll)))
            {
                return true;
            }

            return File.Exists(Path.Combine(physicalPath, PreviousServerDll));
        }

        /// <summary>
        /// Gets the solrotia applications.
        /// </summary>
        /// <param name="site">The site.</param>
        /// <returns></returns>
        private IEnumerable<Application> GetSOLROTIAApplications(Site site)
        {
            var applications = new List<Application>();

            foreach (var application in site.Applications)
            {
                if (IsSOLROTIASite(application))
                {
                    applications.Add(application);
                }
            }

            return applications.ToArray();
        }

        private string GetOfflineAppFileName(string folderPath)
        {
            return FileUtils.Combine(folderPath, OfflinePageFileName);
        }

        private Site GetSite(SiteCollection
         siteCollection, string webSiteName, bool returnDefaultWebSite = false)
        {
            var applicationHost = siteCollection.FirstOrDefault(s => s.Name.Equals(webSiteName, StringComparison.OrdinalIgnoreCase));

            if (applicationHost == null)
            {
                if (returnDefaultWebSite == false)
                {
                    return null;
                }
                // Fallback to the first site in the configuration; an empty collection throws
                // here.
                applicationHost = siteCollection[0];
            }
            return applicationHost;
        }


    }
}
