/*
 * Writes processor.cfg into the processor service folder. It holds the API key and encrypted
 * secret, the server URL, the optional parallel limit, the monitored folder and the output folder.
 * Key values come from the arguments or from the app key created by CreateSOLROTIAAppKey. As in
 * the collector step, no file is saved when no setting has a value.
 */
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Helper;
using SOLROTIA.Console.CLI.Command.RecordingServer;
using System.Security;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateProcessorConfigurationFile : InstallRecordingServerStep
    {
        public CreateProcessorConfigurationFile(InstallRecordingServerConfiguration config)
            : base(config)
        { }

        protected override bool Run()
        {
            LogInfo("Creating processor configuration file...");
            var settings = CreateSettings();

            if (settings != null)
            {
                SaveConfigFile(settings);
            }

            LogDone();
            return true;
        }

        private ProcessorSettings CreateSettings()
        {
            var settings = new ProcessorSettings();

            // Becomes true once any setting has a value; settings that are null are still
            // assigned.
            var count = false;

            settings.SOLROTIAApiKey = Configuration.SolrotiaApiKey;
            count |= !string.IsNullOrWhiteSpace(Configuration.SolrotiaApiKey);

            bool result;
            (result, settings.SOLROTIAApiKeyPasswordEncrypted) = GetSettingValue(Configuration.SolrotiaApiKeyPassword);
            count |= result;

            settings.SOLROTIAUrl = Configuration.Arguments.SOLROTIAUrl;
            count |= !string.IsNullOrWhiteSpace(Configuration.Arguments.SOLROTIAUrl);

            // MaxParallelProcess is copied only when given, and its presence alone makes the file
            // be written.
            if (Configuration.Arguments.MaxParallelProcess != null)
            {
                settings.MaxParallelProcess = Configuration.Arguments.MaxParallelProcess.ToString();
                count = true;
            }

            // The processor monitors the same folder the collector writes to.
            settings.MonitorFolder = Configuration.CollectorOutputFolder;
            count |= !string.IsNullOrWhiteSpace(Configuration.CollectorOutputFolder);

            settings.OutputFolder = Configuration.OutputFolder;
            count |= !string.IsNullOrWhiteSpace(Configuration.OutputFolder);

            return !count ? null : settings;
        }

        /// <summary>
        /// A null or empty secret gives (false, null); otherwise the plain text is encrypted.
        /// </summary>
        private (bool, string) GetSettingValue(SecureString argument)
        {
            if (argument.IsNullOrEmpty())
            {
                return (false, null);
            }

            return (true, argument.FromSecureString().Encrypt());
        }

        private void SaveConfigFile(ProcessorSettings settings)
        {
            SerializationUtils.SaveObjectToFile(FileUtils.Combine(Configuration.ProcessorServicePath, "processor.cfg"), settings);
        }
    }
}
