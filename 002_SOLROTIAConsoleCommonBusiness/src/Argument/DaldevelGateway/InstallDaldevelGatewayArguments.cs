using System.ComponentModel;
using SOLROTIA.Console.Common.Attributes;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using Newtonsoft.Json;

namespace SOLROTIA.Console.Common.Business.Argument.DaldevelGateway
{
    /// <summary>
    /// Options for installing or editing a standalone gateway: its listeners, the certificate of
    /// the HTTPS listener and the provisioner key it trusts. The installer options come from the
    /// base class.
    /// </summary>
    public class InstallDaldevelGatewayArguments : InstallMsiDaldevelGatewayArguments
    {
        [Description("Daldevel Gateway certificate file (when the certificate source is Custom)")]
        [Argument("gateway-certificate-file")]
        [JsonProperty(PropertyName = "gateway-certificate-file")]
        public string GatewayCertificateFilePath { get; set; }

        [Description("Password of the Daldevel Gateway certificate file")]
        [Argument("gateway-certificate-password")]
        [JsonProperty(PropertyName = "gateway-certificate-password")]
        [SensitiveInformation]
        public string GatewayCertificatePassword { get; set; }

        [Description("Private key file of the Daldevel Gateway certificate")]
        [Argument("gateway-certificate-private-key-file")]
        [JsonProperty(PropertyName = "gateway-certificate-private-key-file")]
        public string GatewayCertificatePrivateKeyFilePath { get; set; }

        [Description("Source of the HTTPS listener certificate. Available values are : Custom, WindowsStore")]
        [Argument("gateway-certificate-source")]
        [JsonProperty(PropertyName = "gateway-certificate-source")]
        public string GatewayCertificateSource { get; set; }

        [Description("Windows certificate store location (when the certificate source is WindowsStore)")]
        [Argument("gateway-certificate-store-location")]
        [JsonProperty(PropertyName = "gateway-certificate-store-location")]
        public string GatewayCertificateStoreLocation { get; set; }

        [Description("Windows certificate store name (when the certificate source is WindowsStore)")]
        [Argument("gateway-certificate-store-name")]
        [JsonProperty(PropertyName = "gateway-certificate-store-name")]
        public string GatewayCertificateStoreName { get; set; }

        [Description("Subject name of the certificate in the Windows certificate store")]
        [Argument("gateway-certificate-subject-name")]
        [JsonProperty(PropertyName = "gateway-certificate-subject-name")]
        public string GatewayCertificateSubjectName { get; set; }

        [Description("External URL of the Daldevel Gateway")]
        [Argument("gateway-external-url")]
        [JsonProperty(PropertyName = "gateway-external-url")]
        public string GatewayExternalUrl { get; set; }

        [Description("Daldevel Gateway server http listener port")]
        [Argument("gateway-http-port")]
        [JsonProperty(PropertyName = "gateway-http-port")]
        public int GatewayHttpListenerPort { get; set; } = DaldevelGatewayServiceInfo.DefaultHttpListenerPort;

        [Description("Id of the Daldevel Gateway to edit")]
        [Argument("gateway-id")]
        [JsonProperty(PropertyName = "gateway-id")]
        public string GatewayId { get; set; }

        [Description("Enable HTTPS on the Daldevel Gateway http listener")]
        [ArgumentNonValue("gateway-enable-https")]
        [JsonProperty(PropertyName = "gateway-enable-https")]
        public bool GatewayListenerEnableHttps { get; set; }

        [Description("Provisioner public key, base64 encoded")]
        [Argument("gateway-provisioner-public-key")]
        [JsonProperty(PropertyName = "gateway-provisioner-public-key")]
        public string GatewayProvisionerPublicKeyBase64 { get; set; }

        [Description("Provisioner public key file")]
        [Argument("gateway-provisioner-public-key-file")]
        [JsonProperty(PropertyName = "gateway-provisioner-public-key-file")]
        public string GatewayProvisionerPublicKeyFilePath { get; set; }

        [Description("Daldevel Gateway recording path")]
        [Argument("gateway-recording-path")]
        [JsonProperty(PropertyName = "gateway-recording-path")]
        public string GatewayRecordingPath { get; set; }

        [Description("Daldevel Gateway server tcp listener port")]
        [Argument("gateway-tcp-port")]
        [JsonProperty(PropertyName = "gateway-tcp-port")]
        public int GatewayTcpListenerPort { get; set; } = DaldevelGatewayServiceInfo.DefaultTcpListenerPort;
    }
}
