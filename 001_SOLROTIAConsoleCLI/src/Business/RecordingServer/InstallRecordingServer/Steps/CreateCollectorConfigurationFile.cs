/*
 * Writes collector.cfg into the collector service folder, taking the token, certificate, output
 * folder and port from the configuration. Secrets are encrypted before they are stored. The file
 * is written only when at least one setting has a value; when none does, nothing is saved and the
 * step still reports success.
 */
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using System.Security;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateCollectorConfigurationFile : InstallRecordingServerStep
    {
        public CreateCollectorConfigurationFile(InstallRecordingServerConfiguration config)
            : base(config)
        { }

        protected override bool Run()
        {
            LogInfo("Creating collector configuration file...");
            var settings = CreateSettings();

            if (settings != null)
            {
                SaveConfigFile(settings);
            }

            LogDone();
            return true;
        }

        private CollectorSettings CreateSettings()
        {
            var settings = new CollectorSettings();

            // Counts settings that have a value; a port equal to the default adds nothing, so
            // input where only the default port is set gives null and no file.
            var count = 0;

            bool result;
            (result, settings.AuthenticationTokenEncrypted) = GetSettingValue(Configuration.AuthenticationToken);
            count += result ? 1 : 0;

            (result, settings.CertificatePasswordEncrypted) = GetSettingValue(Configuration.CertificatePassword);
            count += result ? 1 : 0;

            settings.CertificatePath = Configuration.CertificatePath;
            count += !string.IsNullOrWhiteSpace(Configuration.CertificatePath) ? 1 : 0;

            settings.OutputFolder = Configuration.CollectorOutputFolder;
            count += !string.IsNullOrWhiteSpace(Configuration.CollectorOutputFolder) ? 1 : 0;

            settings.Port = Configuration.Port.ToString();
            count += Configuration.Port == CollectorServiceInfo.DefaultPort ? 0 : 1;            
            
            return count == 0 ? null : settings;
        }

        /// <summary>
        /// Both overloads return (false, null) for empty input, so blank secrets are neither
        /// counted nor encrypted; otherwise the plain text goes through the Encrypt extension.
        /// </summary>
        private (bool, string)GetSettingValue(SecureString argument)
        {
            if (argument.IsNullOrEmpty())
            {
                return (false, null);
            }

            return (true, argument.FromSecureString().Encrypt());
        }

        private (bool,string) GetSettingValue(string argument)
        {
            if (string.IsNullOrWhiteSpace(argument))
            {
                return (false, null);
            }

            return (true, argument.Encrypt());
        }

        private void SaveConfigFile(CollectorSettings settings)
        {
            // The target folder is the one ExtractFiles unpacks the collector archive into.
            SerializationUtils.SaveObjectToFile(FileUtils.Combine(Configuration.CollectorServicePath, "collector.cfg"), settings);
        }
    }
}
