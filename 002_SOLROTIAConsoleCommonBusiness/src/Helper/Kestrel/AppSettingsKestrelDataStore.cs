/*
 * Reads, rewrites and saves the Kestrel section of an app settings file handled by the base data
 * store. The getter reads the file and returns its Kestrel section. The setter reads the file,
 * then replaces the whole Kestrel section with either an HTTPS certificate-store endpoint or a
 * plain HTTP endpoint, depending on the install arguments. It then adds the service entry and
 * saves the file. If the file reads as null, a new default settings object is used instead.
 */
using System;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Entities.AppSettingFileStructure;

namespace SOLROTIA.Console.Common.Business.Helper.Kestrel;

public class AppSettingsKestrelDataStore : AppSettingsDataStore
{
    public AppSettingsKestrelDataStore(ILogger logger, string fileName) : base(logger, fileName)
    {

    }

    public KestrelConfiguration GetKestrelConfiguration()
    {
        var appSettings = ReadAppSettingsFile();
        appSettings ??= new AppSettingsFile();

        return appSettings.Kestrel;
    }

    /// <summary>
    /// Each endpoint helper assigns a new Kestrel object, so any Kestrel values read from the file
    /// are dropped. Only the values set in this method survive.
    /// </summary>
    public KestrelConfiguration SetKestrelConfiguration(KestrelAdvancedInstallArguments arguments)
    {
        var appSettings = ReadAppSettingsFile();
        appSettings ??= new AppSettingsFile();

        if (arguments.HasCertificate)
        {
            ConfigureHTTPSEndpoint(appSettings, arguments);
            // Set after the HTTPS helper runs, because that helper replaces the Kestrel object and
            // would discard a thumbprint set earlier.
            appSettings.Kestrel.Server.CertificateThumbprint = arguments.StoreCertificateThumbprint;
        }
        else
        {
            ConfigureHTTPEndpoint(appSettings, arguments);
        }

        // Assigned after the endpoint is chosen for the same reason: an earlier assignment would
        // be lost when the Kestrel object is replaced.
        appSettings.Kestrel.BRAROVANService = new KestrelServiceConfiguration()
        {
            ExePath = arguments.SOLROTIAPath,
            ServerUrl = arguments.KestrelHttpListenerUri,
            HealthCheckDelay = 30000
        };

        // The saved object is the one read above, so its non-Kestrel values are written back
        // unchanged.
        SaveAppSettingsFile(appSettings);

        return appSettings.Kestrel;
    }

    private void ConfigureHTTPEndpoint(AppSettingsFile appSettings, KestrelAdvancedInstallArguments arguments)
    {
        var uri = new Uri(arguments.KestrelHttpListenerUri);
        var httpUrl = uri.Scheme + "://*:" + uri.Port + uri.PathAndQuery;

        //configure app settings
        appSettings.Kestrel = new KestrelConfiguration()
        {
            Endpoints = new KestrelEndpointsConfiguration()
            {
                Http = new KestrelHttpConfiguration()
                {
                    Url = httpUrl
                }
            }
        };
    }

    private void ConfigureHTTPSEndpoint(AppSettingsFile appSettings, KestrelAdvancedInstallArguments arguments)
    {
        appSettings.Kestrel = new KestrelConfiguration()
        {
            Endpoints = new KestrelEndpointsConfiguration()
            {
                HttpsInlineCertStore = new KestrelHttpsInlineCertStoreConfiguration()
                {
                    Url = arguments.KestrelHttpListenerUri,
                    Certificate = new KestrelCertificateConfiguration()
                    {
                        Subject = arguments.StoreCertificateSubject,
                        Store = arguments.StoreCertificateStore,
                        Location = arguments.StoreCertificateLocation,
                        AllowInvalid = arguments.AllowInvalidCertificate
                    },
                    ClientCertificateMode = arguments.EnableClientCertificateNegotiation ? "AllowCertificate" : null
                }
            }
        };
    }
}
