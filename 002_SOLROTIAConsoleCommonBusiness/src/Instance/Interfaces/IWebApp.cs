using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.Security.Cryptography.X509Certificates;
using SOLROTIA.Console.Common.Business.Helper.IIS;
using Microsoft.Web.Administration;

namespace SOLROTIA.Console.Common.Business.Instance.Interfaces
{
    /// <summary>
    /// Instance web application.
    /// <para>NOTE: IIS Only for now.</para>
    /// </summary>
    public interface IWebApp
    {
        /// <summary>
        /// Name of the IIS application pool that hosts this application.
        /// </summary>
        string ApplicationPoolName { get; }

        /// <summary>
        /// Application id
        /// </summary>
        string ID { get; }
        
        /// <summary>
        /// Path to the application's destination folder
        /// </summary>
        string PhysicalPath { get; set; }
        
        /// <summary>
        /// .Net version the application is running on
        /// </summary>
        string RuntimeVersion { get; }

        /// <summary>
        /// Application version
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Web application name.
        /// <para>NOTE: Do not change this value as it is used when performing lookups in IIS configuration</para>
        /// </summary>
        string WebApplicationName { get; }

        /// <summary>
        /// <see cref="WebConfigHelper"/>
        /// </summary>
        WebConfigHelper WebConfig { get; }

        /// <summary>
        /// Parent website the web application is hosted by
        /// </summary>
        string WebSiteName { get; }

        (ProcessModelIdentityType IdentityType, string UserName) GetAppPoolUser();

        /// <summary>
        /// Web application headers configured in web.config. (used for kestrel)
        /// </summary>
        /// <returns>Key value pair of headers (name/value)</returns>
        WebConfigItem[] GetCustomHeaders();

        /// <summary>
        /// Use to retrieve a certificate from *ASP.NET Core's HTTPS configuration*. NOTE: This string is the same key used by the Kestrel HTTPS configuration so we know if a certificate is being used.
        /// <para>If an IIS certificate has been applied to the site, it will be returned instead.</para>
        /// </summary>
        /// <returns><see cref="X509Certificate2"/>, can be null.</returns>
        X509Certificate2 GetHttpsCertificate();

        /// <summary>
        /// HTTP proxy rules configured in IIS and in a web.config.
        /// </summary>
        /// <returns></returns>
        WebConfigItem[] GetProxys();

        /// <summary>
        /// Whether a gateway redirection rule is configured for this application.
        /// </summary>
        bool HasGatewayRedirectionRule();

        /// <summary>
        /// Create a key/value collection of custom headers.
        /// </summary>
        /// <param name="headers">
        /// <see cref="WebConfigItem"/>
        /// </param>
        /// <returns></returns>
        WebConfigItem[] MergeCustomHttpHeaders(WebConfigItem[] headers);

        /// <summary>
        /// Create a key/value collection of proxy rules
        /// </summary>
        /// <param name="proxys">
        /// <see cref="WebConfigItem" />
        /// </param>
        /// <returns></returns>
        WebConfigItem[] MergeProxys(WebConfigItem[] proxys);
        
        /// <summary>
        /// Save configuration
        /// </summary>
        void Save();
        
        /// <summary>
        /// Set new certificate, headers and proxys to the web application
        /// </summary>
        /// <param name="arguments">Instance arguments</param>
        /// <see cref="InstanceArguments"/>
        void SetNewConfiguration(InstanceArguments arguments);
    }
}
