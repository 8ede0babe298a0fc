namespace SOLROTIA.Console.Common.Entities.AppSettingFileStructure
{
    /// <summary>
    /// The Kestrel section of appsettings.json: the listener endpoints, the server certificate
    /// and the settings of the Windows service that hosts the server.
    /// </summary>
    public class KestrelConfiguration
    {
        public KestrelServiceConfiguration BRAROVANService { get; set; }

        public KestrelEndpointsConfiguration Endpoints { get; set; }

        /// <summary>
        /// Created with the section, so the certificate thumbprint can be set on a new section.
        /// </summary>
        public KestrelServerConfiguration Server { get; set; } = new KestrelServerConfiguration();
    }

    public class KestrelEndpointsConfiguration
    {
        public KestrelHttpConfiguration Http { get; set; }

        public KestrelHttpsInlineCertStoreConfiguration HttpsInlineCertStore { get; set; }
    }

    public class KestrelHttpConfiguration
    {
        public string Url { get; set; }
    }

    /// <summary>
    /// HTTPS endpoint whose certificate is taken from a Windows certificate store.
    /// </summary>
    public class KestrelHttpsInlineCertStoreConfiguration
    {
        public KestrelCertificateConfiguration Certificate { get; set; }

        public string ClientCertificateMode { get; set; }

        public string Url { get; set; }
    }

    public class KestrelCertificateConfiguration
    {
        public bool AllowInvalid { get; set; }

        public string Location { get; set; }

        public string Store { get; set; }

        public string Subject { get; set; }
    }

    public class KestrelServerConfiguration
    {
        public string CertificateThumbprint { get; set; }
    }

    /// <summary>
    /// The service that runs the server and watches its health.
    /// </summary>
    public class KestrelServiceConfiguration
    {
        public string ExePath { get; set; }

        public int HealthCheckDelay { get; set; }

        public string ServerUrl { get; set; }
    }
}
