using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Action.DaldevelGateway.InstallDaldevelGateway;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SOLROTIA.Console.Common.Business.Manager
{
    /// <summary>
    /// The settings of the gateway installed on this machine, kept in gateway.json in the gateway's
    /// folder (Daldevel\Gateway under the common application data folder, %ProgramData% on Windows).
    /// Settings the console does not know are kept as they are when the file is written.
    /// </summary>
    public class DaldevelGatewayManager
    {
        private const string ProvisionerPublicKeyFileName = "provisioner.pem";

        public DaldevelGatewayManager()
        {
            GatewayFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Daldevel", "Gateway");
        }

        public string GatewayFolder { get; }

        private string ConfigurationFilePath => Path.Combine(GatewayFolder, "gateway.json");

        /// <summary>
        /// The arguments that would install the gateway as it is configured now; the defaults when it
        /// has no settings file yet.
        /// </summary>
        public InstallDaldevelGatewayArguments GetDaldevelGatewayArguments()
        {
            var settings = ReadSettings();
            return new InstallDaldevelGatewayArguments
            {
                GatewayId = (string)settings["Id"],
                GatewayExternalUrl = (string)settings["ExternalUrl"],
                GatewayHttpListenerPort = GetListenerHttpPort(settings),
                GatewayTcpListenerPort = (int?)settings["TcpListenerPort"] ?? DaldevelGatewayServiceInfo.DefaultTcpListenerPort,
                GatewayListenerEnableHttps = (bool?)settings["ListenerEnableHttps"] ?? false,
                GatewayRecordingPath = (string)settings["RecordingPath"],
                GatewayProvisionerPublicKeyFilePath = (string)settings["ProvisionerPublicKeyFile"],
                GatewayCertificateSource = (string)settings["CertificateSource"],
                GatewayCertificateFilePath = (string)settings["CertificateFile"],
                GatewayCertificatePassword = (string)settings["CertificatePassword"],
                GatewayCertificatePrivateKeyFilePath = (string)settings["CertificatePrivateKeyFile"],
                GatewayCertificateSubjectName = (string)settings["CertificateSubjectName"],
                GatewayCertificateStoreName = (string)settings["CertificateStoreName"],
                GatewayCertificateStoreLocation = (string)settings["CertificateStoreLocation"]
            };
        }

        /// <summary>
        /// The port of the gateway's HTTP listener; the default port when none is configured.
        /// </summary>
        public int GetListenerHttpPort()
        {
            return GetListenerHttpPort(ReadSettings());
        }

        /// <summary>
        /// Writes the listeners, identity, recording path, provisioner key and, with HTTPS, the
        /// certificate of the gateway. A provisioner key given inline is written to a PEM file in the
        /// gateway folder, which the settings then name.
        /// </summary>
        public void SaveConfiguration(IInstallDaldevelGatewayConfiguration configuration)
        {
            Directory.CreateDirectory(GatewayFolder);
            var settings = ReadSettings();

            settings["Id"] = configuration.GatewayId.ToString();
            settings["ExternalUrl"] = configuration.GatewayExternalUrl.ToString();
            settings["HttpListenerPort"] = configuration.GatewayHttpListenerPort;
            settings["TcpListenerPort"] = configuration.GatewayTcpListenerPort;
            settings["ListenerEnableHttps"] = configuration.GatewayListenerEnableHttps;
            settings["RecordingPath"] = configuration.GatewayRecordingPath;
            // An edit that names no key keeps the one the gateway has.
            settings["ProvisionerPublicKeyFile"] = SaveProvisionerPublicKey(configuration) ?? (string)settings["ProvisionerPublicKeyFile"];

            var certificateSettings = new[] { "CertificateSource", "CertificateFile", "CertificatePassword", "CertificatePrivateKeyFile", "CertificateSubjectName", "CertificateStoreName", "CertificateStoreLocation" };
            foreach (var name in certificateSettings)
            {
                settings.Remove(name);
            }

            if (configuration.GatewayListenerEnableHttps)
            {
                settings["CertificateSource"] = configuration.GatewayCertificateSource;
                if (string.Equals(configuration.GatewayCertificateSource, GatewayCertificateSource.WindowsStore.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    settings["CertificateSubjectName"] = configuration.GatewayCertificateSubjectName;
                    settings["CertificateStoreName"] = configuration.GatewayCertificateStoreName;
                    settings["CertificateStoreLocation"] = configuration.GatewayCertificateStoreLocation;
                }
                else
                {
                    settings["CertificateFile"] = configuration.GatewayCertificateFilePath;
                    settings["CertificatePassword"] = configuration.GatewayCertificatePassword;
                    settings["CertificatePrivateKeyFile"] = configuration.GatewayCertificatePrivateKeyFilePath;
                }
            }

            File.WriteAllText(ConfigurationFilePath, settings.ToString(Formatting.Indented));
        }

        private static int GetListenerHttpPort(JObject settings)
        {
            return (int?)settings["HttpListenerPort"] ?? DaldevelGatewayServiceInfo.DefaultHttpListenerPort;
        }

        private JObject ReadSettings()
        {
            return File.Exists(ConfigurationFilePath) ? JObject.Parse(File.ReadAllText(ConfigurationFilePath)) : new JObject();
        }

        private string SaveProvisionerPublicKey(IInstallDaldevelGatewayConfiguration configuration)
        {
            if (string.IsNullOrWhiteSpace(configuration.GatewayProvisionerPublicKeyBase64))
            {
                return configuration.GatewayProvisionerPublicKeyFilePath;
            }

            var path = Path.Combine(GatewayFolder, ProvisionerPublicKeyFileName);
            File.WriteAllText(path, RsaKeyHelper.Base64ToPemFormat(configuration.GatewayProvisionerPublicKeyBase64, "PUBLIC KEY"));
            return path;
        }
    }
}
