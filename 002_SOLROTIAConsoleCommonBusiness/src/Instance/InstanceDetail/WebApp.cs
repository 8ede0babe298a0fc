/*
 * Implements IWebApp for an instance hosted in IIS and identified by site and application name.
 * Reads such as the app pool identity, headers, proxies and HTTPS certificate go straight to
 * IISHelper and a certificate helper. web.config access goes through a WebConfigHelper, built on
 * first use from the names and the physical path. Changes take two steps: SetNewConfiguration
 * records the requested client certificate negotiation and certificate name, then Save checks and
 * applies them.
 */
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using Microsoft.Web.Administration;
using System;
using System.Security.Cryptography.X509Certificates;
using SOLROTIA.Console.Common.Business.Argument;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Manager;

namespace SOLROTIA.Console.Common.Business.Instance.InstanceDetail
{
    public class WebApp : IWebApp
    {
        #region Variables

        private readonly Lazy<CertificateHelper> iisCertificateHelper = new();

        private readonly Lazy<IISHelper> iisHelper = new();

        private readonly ILogger logger;

        private readonly Lazy<string> version;

        private readonly Lazy<WebConfigHelper> webConfig;

        private InstanceArgument<bool> newEnableClientCertificateNegotiation;

        private string newHttpsCertificate;

        #endregion Variables

        #region Properties

        public string ApplicationPoolName { get; set; }

        /// <summary>
        /// Null names become empty, so this ID always contains the slash, for example "Default Web
        /// Site/solrotia" or "/".
        /// </summary>
        public string ID => $"{WebSiteName ?? string.Empty}/{WebApplicationName ?? string.Empty}";

        public string PhysicalPath { get; set; }

        /// <summary>
        /// Returns null when no pool with that name is found.
        /// </summary>
        public string RuntimeVersion => IISHelper.GetApplicationPool(ApplicationPoolName)?.ManagedRuntimeVersion;

        public string Version => version.Value;

        public string WebApplicationName { get; set; }

        public WebConfigHelper WebConfig => webConfig.Value;

        public string WebSiteName { get; set; }

        private IISHelper IISHelper => iisHelper.Value;

        private CertificateHelper InstanceCertificate => iisCertificateHelper.Value;

        #endregion Properties

        #region Constructors

        public WebApp(ILogger logger)
        {
            this.logger = logger;
            version = new Lazy<string>(GetVersion);
            webConfig = new Lazy<WebConfigHelper>(() => new WebConfigHelper(WebSiteName, WebApplicationName, PhysicalPath, this.logger));
        }

        #endregion Constructors

        #region Methods

        public (ProcessModelIdentityType, string) GetAppPoolUser()
        {
            var appPool = IISHelper.GetApplicationPool(ApplicationPoolName);

            if (appPool == null)
            {
                // Unlike RuntimeVersion, which returns null, a missing pool throws here.
                throw new InvalidOperationException("Unable to find Application Pool");
            }

            return (appPool.ProcessModel.IdentityType, appPool.ProcessModel.UserName);
        }

        public WebConfigItem[] GetCustomHeaders()
        {
            return IISHelper.GetCustomHeaders(WebSiteName, WebApplicationName);
        }

        public X509Certificate2 GetHttpsCertificate()
        {
            // The site's HTTPS binding hash is read first. An empty hash means there is no HTTPS
            // binding, so null is returned without a certificate lookup.
            var thumprint = IISHelper.GetHttpsCertificateHash(WebSiteName);
            if (thumprint.IsNullOrEmpty())
            {
                return null;
            }

            var (_, cert) = InstanceCertificate.GetCertificate(thumprint);
            return cert;
        }

        public WebConfigItem[] GetProxys()
        {
            return IISHelper.GetProxys(WebSiteName, WebApplicationName);
        }

        public bool HasGatewayRedirectionRule()
        {
            return IISHelper.HasGatewayRedirectionRule(WebSiteName, WebApplicationName);
        }

        public WebConfigItem[] MergeCustomHttpHeaders(WebConfigItem[] headers)
        {
            return IISHelper.MergeCustomHeaders(WebSiteName, WebApplicationName, headers);
        }

        public WebConfigItem[] MergeProxys(WebConfigItem[] proxys)
        {
            return IISHelper.MergeProxys(WebSiteName, WebApplicationName, proxys);
        }

        public void Save()
        {
            // The negotiation setting is checked only when the argument was provided. Enabling it
            // needs an HTTPS certificate already on the site, and this is checked before anything
            // is written.
            if ((newEnableClientCertificateNegotiation?.IsProvided ?? false) && newEnableClientCertificateNegotiation.Value && GetHttpsCertificate() == null)
            {
                throw new SolrotiaException("Cannot enable client certificate negotiation: no HTTPS binding is configured for this IIS website. Configure an HTTPS binding with a valid certificate first.");
            }

            // The provided value, true or false, is written to web.config. A false result from the
            // helper stops Save before the certificate binding is touched.
            if ((newEnableClientCertificateNegotiation?.IsProvided ?? false) && !WebConfig.SetClientCertificateNegotiation(newEnableClientCertificateNegotiation.Value))
            {
                throw new SolrotiaException("Failed to update client certificate negotiation in web.config.");
            }

            // If the recorded name resolves to no certificate, Save ends here and leaves the
            // binding unchanged. Any negotiation change above has already been written by this
            // point.
            var (certificateName, certificate) = InstanceCertificate.GetCertificate(newHttpsCertificate);

            if (string.IsNullOrWhiteSpace(certificateName) || certificate == null)
            {
                return;
            }

            // The binding is updated with the certificate's hash and name.
            IISHelper.SetHttpsBindingCertificate(WebSiteName, certificate.GetCertHash(), certificateName);
        }

        public void SetNewConfiguration(InstanceArguments arguments)
        {
            newEnableClientCertificateNegotiation = arguments.EnableClientCertificateNegotiation;
            // A null CertificateName keeps the name from an earlier call. The negotiation
            // argument, by contrast, is replaced on every call, even with null.
            newHttpsCertificate = arguments.CertificateName ?? newHttpsCertificate;
        }

        /// <summary>
        /// As on Kestrel, an empty string means the SOLROTIA assembly could not be located.
        /// </summary>
        private string GetVersion()
        {
            var assemblyFile = SolrotiaDllProperties.GetSolrotiaDllProperties(PhysicalPath)?.Path;
            if (string.IsNullOrEmpty(assemblyFile))
            {
                return string.Empty;
            }

            return FileUtils.GetFileVersion(assemblyFile);
        }

        #endregion Methods
    }
}
