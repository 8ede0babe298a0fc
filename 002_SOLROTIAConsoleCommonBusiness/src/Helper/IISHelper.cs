using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Security.Principal;
using System.Threading;
using System.Xml.Linq;
using SOLROTIA.Console.Common.Business.Exceptions;
using Daldevel.Utils;
using JetBrains.Annotations;
using Microsoft.Web.Administration;
using Microsoft.Win32;

namespace SOLROTIA.Console.Common.Business.Helper.IIS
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
        /// Characters IIS refuses in an application alias; a '/' separates nested applications.
        /// </summary>
        public static readonly char[] InvalidApplicationNameCharacters = { '\\', '?', ';', ':', '@', '&', '=', '+', '$', ',', '|', '"', '<', '>', '*' };

        /// <summary>
        /// Characters IIS refuses in an application pool name (those CleanApplicationPoolName
        /// replaces).
        /// </summary>
        public static readonly char[] InvalidApplicationPoolNameCharacters = { '\\', '/', '"', '|', '<', '>', ':', '*', '?', ']', '[', '+', '=', ';', ',', '@', '&' };

        /// <summary>
        /// Characters IIS refuses in a site name.
        /// </summary>
        public static readonly char[] InvalidWebSiteNameCharacters = { '\\', '/', '?', ';', ':', '@', '&', '=', '+', '$', ',', '|', '"', '<', '>' };

        /// <summary>
        /// IIS Configuration
        /// </summary>
        public const string FullIISConfigPath = @"%windir%\system32\inetsrv\config\applicationhost.config";

        private const string OfflinePageFileName = @"app_offline.htm";

        private const string AnonymousAuthenticationSection = "system.webServer/security/authentication/anonymousAuthentication";

        private const string BasicAuthenticationSection = "system.webServer/security/authentication/basicAuthentication";

        /// <summary>
        /// Name of the rewrite rule WebConfigHelper.SetDaldevelGatewayRewriteRule writes.
        /// </summary>
        private const string GatewayRedirectionRuleName = "Redirect Daldevel Gateway";

        private const string HandlersSection = "system.webServer/handlers";

        /// <summary>
        /// Well-known SID of the built-in IIS_IUSRS group, the same on every Windows language.
        /// </summary>
        private const string IISUsersGroupSid = "S-1-5-32-568";

        private const string ModulesSection = "system.webServer/modules";

        private const string WebConfigFileName = "web.config";

        private const string WindowsAuthenticationSection = "system.webServer/security/authentication/windowsAuthentication";

        /// <summary>
        /// IIS role services the server needs, by their value names under
        /// HKLM\SOFTWARE\Microsoft\InetStp\Components (a non-zero value means installed).
        /// </summary>
        private static readonly string[] PrerequisiteComponents = { "StaticContent", "DefaultDocument", "ASPNET45", "NetFxExtensibility45", "ISAPIExtensions", "ISAPIFilter", "WindowsAuthentication", "WebSockets" };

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

        public void AllowAnonymousAuthenticationFeatureDelegation(string webSiteName, string applicationName)
        {
            AllowFeatureDelegation(AnonymousAuthenticationSection, webSiteName, applicationName);
        }

        public void AllowBasicAuthenticationFeatureDelegation(string webSiteName, string applicationName)
        {
            AllowFeatureDelegation(BasicAuthenticationSection, webSiteName, applicationName);
        }

        public void AllowHandlersFeatureDelegation(string webSiteName, string applicationName)
        {
            AllowFeatureDelegation(HandlersSection, webSiteName, applicationName);
        }

        public void AllowModulesFeatureDelegation(string webSiteName, string applicationName)
        {
            AllowFeatureDelegation(ModulesSection, webSiteName, applicationName);
        }

        public void AllowWindowsAuthenticationFeatureDelegation(string webSiteName, string applicationName)
        {
            AllowFeatureDelegation(WindowsAuthenticationSection, webSiteName, applicationName);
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
        /// Application exist under this site?
        /// </summary>
        /// <returns><c>false</c> when the site itself does not exist</returns>
        public bool ApplicationExist(string webSiteName, string applicationName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = GetSite(serverManager.Sites, webSiteName);

                return site != null && GetApplicationIndex(site, applicationName) >= 0;
            }
        }

        /// <summary>
        /// Application pool exists? The name is cleaned as SaveApplicationPool cleans it.
        /// </summary>
        public bool ApplicationPoolExists(string applicationPoolName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                return GetApplicationPool(serverManager, applicationPoolName) != null;
            }
        }

        /// <summary>
        /// Is this binding (same protocol, address, port and host name) already used by a site?
        /// </summary>
        public bool BindingIsUsed(string protocol, string ipAddress, int port, string hostName)
        {
            var bindingInformation = GetBindingInformation(ipAddress, port, hostName);

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                return serverManager.Sites.SelectMany(s => s.Bindings).Any(b => string.Equals(b.Protocol, protocol, StringComparison.OrdinalIgnoreCase) && string.Equals(b.BindingInformation, bindingInformation, StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Builds the base URI.
        /// </summary>
        /// <param name="webAppName">Name of the web application.</param>
        /// <returns></returns>
        [CanBeNull]
        public Uri BuildBaseUri(string protocol, string website, string webAppName, string dnsName = null)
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

                // An empty host means the binding answers on all host names, so the instance's DNS
                // name, else the machine name, is used instead.
                var host = string.IsNullOrWhiteSpace(binding.Host) ? (string.IsNullOrWhiteSpace(dnsName) ? Environment.MachineName : dnsName) : binding.Host;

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
        /// Creates a website with one binding; its root application points at the physical path and
        /// runs in the given application pool.
        /// </summary>
        /// <param name="certificateHash">Certificate of an https binding; null for http.</param>
        public void CreateWebsite(string webSiteName, string protocol, string ipAddress, int port, string physicalPath, string applicationPoolName, string hostName, byte[] certificateHash, string certificateStore)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = serverManager.Sites.Add(webSiteName, protocol, GetBindingInformation(ipAddress, port, hostName), physicalPath);

                if (certificateHash != null)
                {
                    site.Bindings[0].CertificateHash = certificateHash;
                    site.Bindings[0].CertificateStoreName = certificateStore;
                }

                site.Applications[0].ApplicationPoolName = CleanApplicationPoolName(applicationPoolName);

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
                // The name is cleaned as at creation so an application path such as "/solrotia" finds the
                // pool named "solrotia".
                var appPools = serverManager.ApplicationPools.Where(p => string.Compare(p.Name, CleanApplicationPoolName(applicationName), StringComparison.OrdinalIgnoreCase) == 0);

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
        /// Deletes the website with its applications; its application pools are kept.
        /// </summary>
        /// <returns><c>false</c> if the site does not exist</returns>
        public bool DeleteWebsite(string webSiteName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = GetSite(serverManager.Sites, webSiteName);
                if (site == null)
                {
                    return false;
                }

                serverManager.Sites.Remove(site);

                serverManager.CommitChanges();

                return true;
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
        /// Gets the names of all application pools
        /// </summary>
        public IEnumerable<string> GetApplicationPoolNames()
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                return serverManager.ApplicationPools.Select(p => p.Name).ToArray();
            }
        }

        /// <summary>
        /// Gets the custom HTTP headers (system.webServer/httpProtocol/customHeaders) of the
        /// application's web.config; empty when there is no web.config.
        /// </summary>
        public WebConfigItem[] GetCustomHeaders(string webSiteName, string applicationName)
        {
            return ReadCustomHeaders(LoadWebConfig(GetWebConfigFileName(webSiteName, applicationName)));
        }

        /// <summary>
        /// Gathers what a support request needs about the application: IIS prerequisites, feature
        /// delegation, Windows authentication, custom headers and its application pool
        /// (<c>ApplicationPool</c> stays null if the application or its pool is not found).
        /// </summary>
        public SolrotiaIISDiagnosticInformation GetDiagnosticInformation(string webSiteName, string applicationName)
        {
            var webConfig = LoadWebConfig(GetWebConfigFileName(webSiteName, applicationName));
            var information = new SolrotiaIISDiagnosticInformation
            {
                WebsiteName = webSiteName,
                ApplicationPath = applicationName,
                PrerequisiteFeatures = GetPrerequisites(),
                CustomHeaders = ReadCustomHeaders(webConfig).Select(h => $"{h.Name}: {h.Value}").ToArray(),
                Server = new IISServerDiagnosticInformation
                {
                    AllowAnonymousAuthenticationFeatureDelegation = IsAnonymousAuthenticationDelegationAllowed(webSiteName, applicationName),
                    AllowWindowsAuthenticationFeatureDelegation = IsWindowsAuthenticationDelegationAllowed(webSiteName, applicationName)
                }
            };

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                // The web.config setting wins over the server's one for this location.
                var windowsAuthentication = (string)webConfig?.Root?.Element("system.webServer")?.Element("security")?.Element("authentication")?.Element("windowsAuthentication")?.Attribute("enabled")
                    ?? serverManager.GetApplicationHostConfiguration().GetSection(WindowsAuthenticationSection, GetLocationPath(webSiteName, applicationName))["enabled"];
                information.WindowsAuthEnabled = Convert.ToBoolean(windowsAuthentication, CultureInfo.InvariantCulture);

                var site = GetSite(serverManager.Sites, webSiteName);
                var applicationIndex = site == null ? -1 : GetApplicationIndex(site, applicationName);
                var applicationPool = applicationIndex < 0 ? null : serverManager.ApplicationPools.FirstOrDefault(p => p.Name.Equals(site.Applications[applicationIndex].ApplicationPoolName, StringComparison.OrdinalIgnoreCase));

                if (applicationPool != null)
                {
                    information.ApplicationPool = new ApplicationPoolDiagnostic
                    {
                        Name = applicationPool.Name,
                        Status = applicationPool.State,
                        Enable32BitApplication = applicationPool.Enable32BitAppOnWin64,
                        StartMode = applicationPool.StartMode,
                        IdleTimeout = applicationPool.ProcessModel.IdleTimeout,
                        LoadUserProfile = applicationPool.ProcessModel.LoadUserProfile,
                        IdentityType = applicationPool.ProcessModel.IdentityType,
                        Username = applicationPool.ProcessModel.UserName,
                        Recyclinginterval = applicationPool.Recycling.PeriodicRestart.Time
                    };
                }
            }

            return information;
        }

        /// <summary>
        /// Gets the built-in IIS_IUSRS group.
        /// </summary>
        public static IdentityReference GetIISUsersGroup()
        {
            return new SecurityIdentifier(IISUsersGroupSid);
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
        /// Finds every virtual directory whose physical folder is this one.
        /// </summary>
        /// <returns>Site name, application path and virtual directory path of each use</returns>
        public (string SiteName, string AppName, string VirtualPath)[] GetPhysicalPathUsage(string physicalPath)
        {
            var fullPath = NormalizePhysicalPath(physicalPath);
            var usage = new List<(string SiteName, string AppName, string VirtualPath)>();

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                foreach (var site in serverManager.Sites)
                {
                    foreach (var application in site.Applications)
                    {
                        foreach (var virtualDirectory in application.VirtualDirectories)
                        {
                            if (!string.IsNullOrEmpty(virtualDirectory.PhysicalPath) && string.Equals(NormalizePhysicalPath(virtualDirectory.PhysicalPath), fullPath, StringComparison.OrdinalIgnoreCase))
                            {
                                usage.Add((site.Name, application.Path, virtualDirectory.Path));
                            }
                        }
                    }
                }
            }

            return usage.ToArray();
        }

        /// <summary>
        /// Tells which IIS role services the server needs are installed, as IIS records them in the
        /// registry.
        /// </summary>
        public IISFeature[] GetPrerequisites()
        {
            using (var components = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\InetStp\Components"))
            {
                // A missing key (IIS not installed) or value means not installed.
                return PrerequisiteComponents.Select(c => new IISFeature { Feature = c, Installed = Convert.ToInt32(components?.GetValue(c) ?? 0, CultureInfo.InvariantCulture) != 0 }).ToArray();
            }
        }

        /// <summary>
        /// Gets the outgoing proxy settings of the application's web.config: the attributes of
        /// system.net/defaultProxy/proxy (proxyaddress, bypassonlocal, ...).
        /// </summary>
        public WebConfigItem[] GetProxys(string webSiteName, string applicationName)
        {
            return ReadProxys(LoadWebConfig(GetWebConfigFileName(webSiteName, applicationName)));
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
        /// Gets the physical folder of a virtual directory, with environment variables such as
        /// %SystemDrive% expanded; null if the site, application or directory is not found.
        /// </summary>
        /// <param name="applicationName">Path of the application, "/" for the site root.</param>
        /// <param name="virtualDirectoryPath">Path of the directory in the application, "/" for its root.</param>
        public string GetVirtualDirectoryPhysicalPath(string webSiteName, string applicationName, string virtualDirectoryPath)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = GetSite(serverManager.Sites, webSiteName);
                var applicationIndex = site == null ? -1 : GetApplicationIndex(site, applicationName);
                if (applicationIndex < 0)
                {
                    return null;
                }

                var physicalPath = site.Applications[applicationIndex].VirtualDirectories.FirstOrDefault(v => string.Equals(v.Path, virtualDirectoryPath, StringComparison.OrdinalIgnoreCase))?.PhysicalPath;

                return physicalPath == null ? null : Environment.ExpandEnvironmentVariables(physicalPath);
            }
        }

        /// <summary>
        /// Does the application's web.config hold the Daldevel Gateway rewrite rule?
        /// </summary>
        public bool HasGatewayRedirectionRule(string webSiteName, string applicationName)
        {
            var rules = LoadWebConfig(GetWebConfigFileName(webSiteName, applicationName))?.Root?.Element("system.webServer")?.Element("rewrite")?.Element("rules");

            return rules != null && rules.Elements("rule").Any(r => (string)r.Attribute("name") == GatewayRedirectionRuleName);
        }

        public bool IsAnonymousAuthenticationDelegationAllowed(string webSiteName, string applicationName)
        {
            return IsFeatureDelegationAllowed(AnonymousAuthenticationSection, webSiteName, applicationName);
        }

        /// <summary>
        /// Is the application pool started? An unknown pool is not.
        /// </summary>
        public bool IsAppPoolStarted(string applicationPoolName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                return GetApplicationPool(serverManager, applicationPoolName)?.State == ObjectState.Started;
            }
        }

        public bool IsBasicAuthenticationDelegationAllowed(string webSiteName, string applicationName)
        {
            return IsFeatureDelegationAllowed(BasicAuthenticationSection, webSiteName, applicationName);
        }

        public bool IsHandlersDelegationAllowed(string webSiteName, string applicationName)
        {
            return IsFeatureDelegationAllowed(HandlersSection, webSiteName, applicationName);
        }

        public bool IsModulesDelegationAllowed(string webSiteName, string applicationName)
        {
            return IsFeatureDelegationAllowed(ModulesSection, webSiteName, applicationName);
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

        public bool IsWindowsAuthenticationDelegationAllowed(string webSiteName, string applicationName)
        {
            return IsFeatureDelegationAllowed(WindowsAuthenticationSection, webSiteName, applicationName);
        }

        /// <summary>
        /// Writes the given custom headers (kept from before an upgrade) into the application's
        /// web.config: a header of the same name gets the given value, others are added.
        /// </summary>
        /// <returns>The custom headers the web.config now holds</returns>
        public WebConfigItem[] MergeCustomHeaders(string webSiteName, string applicationName, WebConfigItem[] headers)
        {
            var fileName = GetWebConfigFileName(webSiteName, applicationName);
            var webConfig = LoadWebConfig(fileName);
            if (webConfig == null || headers == null || headers.Length == 0)
            {
                return ReadCustomHeaders(webConfig);
            }

            var customHeaders = GetOrAddElement(webConfig.Root, "system.webServer", "httpProtocol", "customHeaders");
            foreach (var header in headers)
            {
                var existing = customHeaders.Elements("add").FirstOrDefault(e => string.Equals((string)e.Attribute("name"), header.Name, StringComparison.OrdinalIgnoreCase));
                if (existing == null)
                {
                    customHeaders.Add(new XElement("add", new XAttribute("name", header.Name), new XAttribute("value", header.Value ?? string.Empty)));
                }
                else
                {
                    existing.SetAttributeValue("value", header.Value ?? string.Empty);
                }
            }

            webConfig.Save(fileName, SaveOptions.DisableFormatting);

            return ReadCustomHeaders(webConfig);
        }

        /// <summary>
        /// Writes the given proxy settings (kept from before an upgrade) into the application's
        /// web.config, on system.net/defaultProxy/proxy.
        /// </summary>
        /// <returns>The proxy settings the web.config now holds</returns>
        public WebConfigItem[] MergeProxys(string webSiteName, string applicationName, WebConfigItem[] proxys)
        {
            var fileName = GetWebConfigFileName(webSiteName, applicationName);
            var webConfig = LoadWebConfig(fileName);
            if (webConfig == null || proxys == null || proxys.Length == 0)
            {
                return ReadProxys(webConfig);
            }

            var proxy = GetOrAddElement(webConfig.Root, "system.net", "defaultProxy", "proxy");
            foreach (var item in proxys)
            {
                proxy.SetAttributeValue(item.Name, item.Value);
            }

            webConfig.Save(fileName, SaveOptions.DisableFormatting);

            return ReadProxys(webConfig);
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
        /// Recycles the application pool; same as RecycleAppPool.
        /// </summary>
        public bool RecycleApplicationPool([CanBeNull] string applicationPoolName)
        {
            return RecycleAppPool(applicationPoolName);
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
        /// Creates the application pool or updates an existing one, identity included. Unlike
        /// CreateApplicationPool the runtime version is kept as given: an empty one means no
        /// managed code (.NET Core).
        /// </summary>
        /// <exception cref="InvalidCommandArgumentException">The application pool name must be specified.</exception>
        public void SaveApplicationPool(string applicationPoolName, string runtimeVersion, ManagedPipelineMode pipelineMode, ProcessModelIdentityType identityType, string userName = null, string password = null)
        {
            if (string.IsNullOrEmpty(applicationPoolName))
            {
                throw new InvalidCommandArgumentException("The application pool name must be specified.");
            }

            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var applicationPool = GetApplicationPool(serverManager, applicationPoolName) ?? serverManager.ApplicationPools.Add(CleanApplicationPoolName(applicationPoolName));

                applicationPool.ManagedRuntimeVersion = runtimeVersion ?? string.Empty;
                applicationPool.ManagedPipelineMode = pipelineMode;
                applicationPool.ProcessModel.IdentityType = identityType;
                if (identityType == ProcessModelIdentityType.SpecificUser)
                {
                    applicationPool.ProcessModel.UserName = userName;
                    applicationPool.ProcessModel.Password = password;
                }

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Creates the application under an existing site, or points an existing one at the
        /// physical path and application pool.
        /// </summary>
        /// <exception cref="SolrotiaException">Website not found</exception>
        public void SaveWebApplication(string webSiteName, string applicationName, string physicalPath, string applicationPoolName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = GetSite(serverManager.Sites, webSiteName);
                if (site == null)
                {
                    throw new SolrotiaException("Website not found") { InstanceName = webSiteName };
                }

                var applicationIndex = GetApplicationIndex(site, applicationName);
                var application = applicationIndex >= 0 ? site.Applications[applicationIndex] : site.Applications.Add(applicationName, physicalPath);

                var rootDirectory = application.VirtualDirectories.FirstOrDefault(v => v.Path == "/") ?? application.VirtualDirectories.Add("/", physicalPath);
                rootDirectory.PhysicalPath = physicalPath;
                application.ApplicationPoolName = CleanApplicationPoolName(applicationPoolName);

                serverManager.CommitChanges();
            }
        }

        public bool SiteExist(string site)
        {
            return SiteExists(site);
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

        /// <summary>
        /// Starts the application pool.
        /// </summary>
        /// <returns><c>true</c> once it is started; <c>false</c> if not found or it does not start</returns>
        public bool StartApplicationPool(string applicationPoolName)
        {
            return ChangeApplicationPoolState(applicationPoolName, ObjectState.Started);
        }

        /// <summary>
        /// Stops the application pool.
        /// </summary>
        /// <returns><c>true</c> once it is stopped; <c>false</c> if not found or it does not stop</returns>
        public bool StopApplicationPool(string applicationPoolName)
        {
            return ChangeApplicationPoolState(applicationPoolName, ObjectState.Stopped);
        }

        /// <summary>
        /// Does the site hold more than its root application, or a virtual directory besides an
        /// application's root one? An unknown site holds nothing.
        /// </summary>
        public bool WebSiteHasAppOrVirtualDirectory(string webSiteName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var site = GetSite(serverManager.Sites, webSiteName);

                return site != null && (site.Applications.Count > 1 || site.Applications.Any(a => a.VirtualDirectories.Count > 1));
            }
        }

        public bool WebsiteExists(string webSiteName)
        {
            return SiteExists(webSiteName);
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

        private static string GetBindingInformation(string ipAddress, int port, string hostName)
        {
            // "address:port:host", e.g. "*:443:" for any address and any host name.
            return $"{(string.IsNullOrEmpty(ipAddress) ? "*" : ipAddress)}:{port}:{hostName}";
        }

        /// <summary>
        /// The location of the application in applicationHost, "Site" for the root or "Site/app".
        /// </summary>
        private static string GetLocationPath(string webSiteName, string applicationName)
        {
            return webSiteName + (applicationName ?? string.Empty).TrimEnd('/');
        }

        private static XElement GetOrAddElement(XElement parent, params string[] names)
        {
            foreach (var name in names)
            {
                var child = parent.Element(name);
                if (child == null)
                {
                    child = new XElement(name);
                    parent.Add(child);
                }

                parent = child;
            }

            return parent;
        }

        private static XDocument LoadWebConfig(string fileName)
        {
            return fileName != null && File.Exists(fileName) ? XDocument.Load(fileName, LoadOptions.PreserveWhitespace) : null;
        }

        private static string NormalizePhysicalPath(string physicalPath)
        {
            return Path.GetFullPath(Environment.ExpandEnvironmentVariables(physicalPath)).TrimEnd('\\', '/');
        }

        private static WebConfigItem[] ReadCustomHeaders(XDocument webConfig)
        {
            var customHeaders = webConfig?.Root?.Element("system.webServer")?.Element("httpProtocol")?.Element("customHeaders");

            return customHeaders?.Elements("add").Select(e => new WebConfigItem { Name = (string)e.Attribute("name"), Value = (string)e.Attribute("value") }).ToArray() ?? new WebConfigItem[0];
        }

        private static WebConfigItem[] ReadProxys(XDocument webConfig)
        {
            var proxy = webConfig?.Root?.Element("system.net")?.Element("defaultProxy")?.Element("proxy");

            return proxy?.Attributes().Select(a => new WebConfigItem { Name = a.Name.LocalName, Value = a.Value }).ToArray() ?? new WebConfigItem[0];
        }

        private void AllowFeatureDelegation(string sectionPath, string webSiteName, string applicationName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                serverManager.GetApplicationHostConfiguration().GetSection(sectionPath, GetLocationPath(webSiteName, applicationName)).OverrideMode = OverrideMode.Allow;

                serverManager.CommitChanges();
            }
        }

        /// <summary>
        /// Starts or stops the pool and waits up to 30 seconds while IIS reports it starting or
        /// stopping.
        /// </summary>
        private bool ChangeApplicationPoolState(string applicationPoolName, ObjectState wanted)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                var applicationPool = GetApplicationPool(serverManager, applicationPoolName);
                if (applicationPool == null)
                {
                    return false;
                }

                if (applicationPool.State == wanted)
                {
                    return true;
                }

                var state = wanted == ObjectState.Started ? applicationPool.Start() : applicationPool.Stop();
                var deadline = DateTime.UtcNow.AddSeconds(30);
                while ((state == ObjectState.Starting || state == ObjectState.Stopping) && DateTime.UtcNow < deadline)
                {
                    Thread.Sleep(500);
                    state = applicationPool.State;
                }

                return state == wanted;
            }
        }

        /// <summary>
        /// Finds the pool by its cleaned name, ignoring case; null if there is none.
        /// </summary>
        private static ApplicationPool GetApplicationPool(ServerManager serverManager, string applicationPoolName)
        {
            if (string.IsNullOrEmpty(applicationPoolName))
            {
                return null;
            }

            var name = CleanApplicationPoolName(applicationPoolName);

            return serverManager.ApplicationPools.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        private string GetWebConfigFileName(string webSiteName, string applicationName)
        {
            var physicalPath = GetVirtualDirectoryPhysicalPath(webSiteName, applicationName, "/");

            return physicalPath == null ? null : Path.Combine(physicalPath, WebConfigFileName);
        }

        private bool IsFeatureDelegationAllowed(string sectionPath, string webSiteName, string applicationName)
        {
            using (var serverManager = new ServerManager(FullIISConfigPath))
            {
                return serverManager.GetApplicationHostConfiguration().GetSection(sectionPath, GetLocationPath(webSiteName, applicationName)).OverrideMode == OverrideMode.Allow;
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
