/*
 * Writes collector.cfg into the collector service folder from the values earlier steps left on the
 * configuration. The token and certificate password are encrypted through ProtectedDataHelper,
 * while the path, output folder and port are stored as plain text. When no value counts as filled,
 * no file is written, yet the step still reports success.
 */
using System.Security;
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateCollectorConfigurationFile : InstallRecordingServerStep
    {
        public CreateCollectorConfigurationFile(InstallRecordingServerConfiguration config) : base(config)
        {
        }


        protected override bool Run()
        {
            LogInfo("Creating collector configuration file...");
            CollectorSettings settings = CreateSettings();

            if (settings != null)
            {
                SaveConfigFile(settings);
            }

            LogDone();
            return true;
        }

        private CollectorSettings CreateSettings()
        {
            CollectorSettings settings = new();
            // This becomes true as soon as any one setting has a value, and a single filled field
            // is enough to save the whole object.
            bool filled = false;

            (bool tokenFilled, string tokenValue) = GetSettingValue(Configuration.AuthenticationToken);
            settings.AuthenticationTokenEncrypted = tokenValue;
            filled |= tokenFilled;

            (bool certFilled, string certValue) = GetSettingValue(Configuration.CertificatePassword);
            settings.CertificatePasswordEncrypted = certValue;
            filled |= certFilled;

            settings.CertificatePath = Configuration.CertificatePath;
            filled |= !string.IsNullOrWhiteSpace(Configuration.CertificatePath);

            settings.OutputFolder = Configuration.CollectorOutputFolder;
            filled |= !string.IsNullOrWhiteSpace(Configuration.CollectorOutputFolder);

            settings.Port = Configuration.Port.ToString();
            // The port counts as filled only when it differs from the default, but it is written
            // either way. For example, the default port alone leaves filled unchanged.
            filled |= Configuration.Port != CollectorServiceInfo.DefaultPort;

            return filled ? settings : null;
        }

        private (bool filled, string encodedValue) GetSettingValue(SecureString argument)
        {
            return StringUtils.IsNullOrEmpty(argument)
                ? (false, null)
                : (true,
                    ProtectedDataHelper.Encrypt(StringUtils.FromSecureString(argument)));
        }

        /// <summary>
        /// Blank or whitespace input yields (false, null), so the encrypted field stays null. Any
        /// other value is encrypted.
        /// </summary>
        private (bool filled, string encodedValue) GetSettingValue(string argument)
        {
            return string.IsNullOrWhiteSpace(argument)
                ? (false, null)
                : (true, ProtectedDataHelper.Encrypt(argument));
        }

        private void SaveConfigFile(CollectorSettings settings)
        {
            SerializationUtils.SaveObjectToFile(
                FileUtils.Combine(Configuration.CollectorServicePath, "collector.cfg"), settings);
        }
    }
}
