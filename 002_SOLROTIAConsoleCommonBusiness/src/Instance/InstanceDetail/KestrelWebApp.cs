/*
 * Implements IWebApp for an instance hosted by Kestrel rather than IIS. The physical folder serves
 * as the identity, and the IIS-only members return null or empty. Certificates come from a
 * KestrelHelper, and Kestrel settings are read from and written to the appsettings.json beside the
 * main SOLROTIA assembly. The helpers and the version are built lazily from PhysicalPath, so it
 * must be set before first use, and later changes to it are not picked up. Writing takes two
 * steps: SetNewConfiguration captures values from the install arguments, then Save writes them.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using SOLROTIA.Console.Common.Business.Argument;
using Daldevel.Utils;

namespace SOLROTIA.Console.Common.Business.Instance.InstanceDetail
{
    public class KestrelWebApp : IWebApp
    {
        #region Variables

        private readonly Lazy<AppSettingsKestrelDataStore> appSettingsKestrelDataStore;

        private readonly Lazy<KestrelHelper> kestrelHelper;

        private readonly Lazy<string> version;

        private ILogger logger;

        private KestrelAdvancedInstallArguments newKestrelConfiguration;

        #endregion Variables

        #region Binding Properties

        /// <summary>
        /// Kestrel has no application pool, web application name or web.config, so these members
        /// return null.
        /// </summary>
        public string ApplicationPoolName => null;

        /// <summary>
        /// The install folder is the only identifier here, so it doubles as the ID.
        /// </summary>
        public string ID => PhysicalPath;

        public string PhysicalPath { get; set; }

        public string RuntimeVersion => "Kestrel";

        public string Version => version.Value;

        public string WebApplicationName => null;

        public WebConfigHelper WebConfig => null;

        public string WebSiteName { get; set; }

        #endregion Binding Properties

        private KestrelHelper KestrelHelper => kestrelHelper.Value;

        #region Constructor

        public KestrelWebApp(ILogger logger)
        {
            this.logger = logger;
            version = new Lazy<string>(GetVersion);
            kestrelHelper = new Lazy<KestrelHelper>(() => new KestrelHelper(this.logger, PhysicalPath));
            // appsettings.json is expected beside the main SOLROTIA assembly. If that assembly is not
            // found, GetDirectoryName receives null and Path.Combine throws when this is first
            // used.
            appSettingsKestrelDataStore = new Lazy<AppSettingsKestrelDataStore>(() =>
                new AppSettingsKestrelDataStore(this.logger,
                    Path.Combine(Path.GetDirectoryName(SolrotiaDllProperties.GetSolrotiaDllProperties(PhysicalPath)?.Path), "appsettings.json")));
        }

        #endregion Constructor

        #region Methods

        public (Microsoft.Web.Administration.ProcessModelIdentityType, string) GetAppPoolUser()
        {
            // There is no pool to query, so a fixed specific-user identity with no user name is
            // reported.
            return (Microsoft.Web.Administration.ProcessModelIdentityType.SpecificUser, null);
        }

        /// <summary>
        /// The header, proxy and redirect-rule members log a warning and return an empty result or
        /// false instead of throwing, so shared IWebApp code can call them on either host.
        /// </summary>
        public WebConfigItem[] GetCustomHeaders()
        {
            logger.LogWarning($"{nameof(GetCustomHeaders)}() is not implemented with Kestrel instance.");
            return Array.Empty<WebConfigItem>();
        }

        public X509Certificate2 GetHttpsCertificate()
        {
            return KestrelHelper.GetCertificate();
        }

        public KestrelConfiguration GetKestrelConfiguration()
        {
            return appSettingsKestrelDataStore.Value.GetKestrelConfiguration();
        }

        public WebConfigItem[] GetProxys()
        {
            logger.LogWarning($"{nameof(GetProxys)}() is not implemented with Kestrel instance.");
            return Array.Empty<WebConfigItem>();
        }

        public bool HasGatewayRedirectionRule()
        {
            logger.LogWarning($"{nameof(HasGatewayRedirectionRule)}() is not implemented with Kestrel instance.");
            return false;
        }

        public WebConfigItem[] MergeCustomHttpHeaders(WebConfigItem[] headers)
        {
            logger.LogWarning($"{nameof(MergeCustomHttpHeaders)}() is not implemented with Kestrel instance.");
            // The headers passed in are ignored, and the result is empty rather than the input.
            return Array.Empty<WebConfigItem>();
        }

        public WebConfigItem[] MergeProxys(WebConfigItem[] proxys)
        {
            logger.LogWarning($"{nameof(MergeProxys)}() is not implemented with Kestrel instance.");
            return Array.Empty<WebConfigItem>();
        }

        public void Save()
        {
            // Writes the object built by SetNewConfiguration. If that method was never called,
            // null is what gets passed.
            appSettingsKestrelDataStore.Value.SetKestrelConfiguration(newKestrelConfiguration);
        }

        public void SetNewConfiguration(InstanceArguments arguments)
        {
            // Every argument except SOLROTIAPath is read through .Value, so each of those
            // arguments must be present on the InstanceArguments.
            newKestrelConfiguration = new KestrelAdvancedInstallArguments
            {
                SOLROTIAPath = arguments.SOLROTIAPath,
                AccessUri = arguments.AccessUri.Value,
                StoreCertificateLocation = arguments.CertificateLocation.Value,
                StoreCertificateStore = arguments.CertificateStore.Value,
                StoreCertificateSubject = arguments.CertificateSubject.Value,
                AllowInvalidCertificate = arguments.AllowInvalidCertificate.Value,
                KestrelHttpListenerUri = arguments.KestrelInternalUrl.Value,
                StoreCertificateThumbprint = arguments.CertificateThumbprint.Value,
                EnableClientCertificateNegotiation = arguments.EnableClientCertificateNegotiation.Value
            };
        }

        #endregion Methods

        private string GetVersion()
        {
            // An empty string means the SOLROTIA assembly could not be located.
            var assemblyFile = SolrotiaDllProperties.GetSolrotiaDllProperties(PhysicalPath)?.Path;
            if (string.IsNullOrEmpty(assemblyFile))
            {
                return string.Empty;
            }

            return FileUtils.GetFileVersion(assemblyFile);
        }
    }
}
