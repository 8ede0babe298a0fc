using System;
using System.ComponentModel;
using System.ServiceProcess;
using SOLROTIA.Console.Common.Attributes;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument
{
    /// <summary>
    /// Install options of a server that runs as its own Windows service on Kestrel instead of
    /// under IIS: the listener, its certificate and the service account.
    /// </summary>
    public class KestrelAdvancedInstallArguments : InstallArguments
    {
        [Description("Accept a certificate that is not valid (self-signed, expired or for another name)")]
        [ArgumentNonValue("allow-invalid-certificate")]
        [JsonProperty(PropertyName = "allow-invalid-certificate")]
        public bool AllowInvalidCertificate { get; set; }

        [Description("Generate a self-signed certificate for the listener")]
        [ArgumentNonValue("generate-self-signed-certificate")]
        [JsonProperty(PropertyName = "generate-self-signed-certificate")]
        public bool GenerateSelfSignedCertificate { get; set; }

        /// <summary>
        /// An HTTPS endpoint is configured when a certificate is named by subject or thumbprint;
        /// otherwise the listener is plain HTTP.
        /// </summary>
        [JsonIgnore]
        public bool HasCertificate => !string.IsNullOrWhiteSpace(StoreCertificateSubject) || !string.IsNullOrWhiteSpace(StoreCertificateThumbprint);

        [Description("URI the Kestrel server listens on (ex.: https://localhost:5000)")]
        [Argument("kestrel-listener-uri")]
        [JsonProperty(PropertyName = "kestrel-listener-uri")]
        public string KestrelHttpListenerUri { get; set; }

        /// <summary>
        /// An unset or unparsable account type falls back to LocalService.
        /// </summary>
        [JsonIgnore]
        public ServiceAccount KestrelServiceAccount => Enum.TryParse(KestrelServiceAccountType, out ServiceAccount account) ? account : ServiceAccount.LocalService;

        [Description("Password of the Kestrel service account when necessary")]
        [Argument("kestrel-service-password")]
        [JsonProperty(PropertyName = "kestrel-service-password")]
        [SensitiveInformation]
        public string KestrelServiceAccountPassword { get; set; }

        [Description("Type of account for the Kestrel service. Available values are: LocalService, NetworkService, LocalSystem, User")]
        [Argument("kestrel-service-account")]
        [JsonProperty(PropertyName = "kestrel-service-account")]
        public string KestrelServiceAccountType { get; set; }

        [Description("User name of the Kestrel service account when necessary")]
        [Argument("kestrel-service-user")]
        [JsonProperty(PropertyName = "kestrel-service-user")]
        public string KestrelServiceAccountUsername { get; set; }

        [Description("Location of the certificate store (CurrentUser or LocalMachine)")]
        [Argument("certificate-location")]
        [JsonProperty(PropertyName = "certificate-location")]
        public string StoreCertificateLocation { get; set; }

        [Description("Name of the certificate store (ex.: My)")]
        [Argument("certificate-store")]
        [JsonProperty(PropertyName = "certificate-store")]
        public string StoreCertificateStore { get; set; }

        [Description("Subject of the listener certificate")]
        [Argument("certificate-subject")]
        [JsonProperty(PropertyName = "certificate-subject")]
        public string StoreCertificateSubject { get; set; }

        [Description("Thumbprint of the listener certificate")]
        [Argument("certificate-thumbprint")]
        [JsonProperty(PropertyName = "certificate-thumbprint")]
        public string StoreCertificateThumbprint { get; set; }
    }
}
