/*
 * Writes processor.cfg into the processor service folder. It combines the app key and secret, the
 * server URL, the optional parallel limit, and the monitored and output folders. Only the secret
 * is encrypted; the other values are stored as given. The processor monitors the collector's
 * output folder, which links the two services. When no value is present, no file is written, but
 * the step still succeeds.
 */
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class CreateProcessorConfigurationFile : InstallRecordingServerStep
    {
        public CreateProcessorConfigurationFile(InstallRecordingServerConfiguration config) : base(config)
        {
        }


        protected override bool Run()
        {
            LogInfo("Creating processor configuration file...");
            ProcessorSettings settings = CreateSettings();

            if (settings != null)
            {
                SaveConfigFile(settings);
            }

            LogDone();
            return true;
        }

        private ProcessorSettings CreateSettings()
        {
            ProcessorSettings settings = new();
            bool filled = false;

            // The key comes from the app key step when that step created one, and otherwise from
            // the argument, through the property fallback.
            settings.SOLROTIAApiKey = Configuration.SolrotiaApiKey;
            filled |= !string.IsNullOrWhiteSpace(Configuration.SolrotiaApiKey);

            (bool tokenFilled, string tokenValue) = GetSettingValue(Configuration.SolrotiaApiKeyPassword);
            settings.SOLROTIAApiKeyPasswordEncrypted = tokenValue;
            filled |= tokenFilled;

            settings.SOLROTIAUrl = Configuration.Arguments.SOLROTIAUrl;
            filled |= !string.IsNullOrWhiteSpace(Configuration.Arguments.SOLROTIAUrl);

            // Any non-null value counts as filled, zero included, and it is written through
            // ToString.
            if (Configuration.Arguments.MaxParallelProcess != null)
            {
                settings.MaxParallelProcess = Configuration.Arguments.MaxParallelProcess.ToString();
                filled = true;
            }

            settings.MonitorFolder = Configuration.CollectorOutputFolder;
            filled |= !string.IsNullOrWhiteSpace(Configuration.CollectorOutputFolder);

            settings.OutputFolder = Configuration.OutputFolder;
            filled |= !string.IsNullOrWhiteSpace(Configuration.OutputFolder);

            // A null result means nothing was filled, and Run then skips saving.
            return filled ? settings : null;
        }

        private (bool filled, string encodedValue) GetSettingValue(string argument)
        {
            return string.IsNullOrWhiteSpace(argument)
                ? (false, null)
                : (true, ProtectedDataHelper.Encrypt(argument));
        }

        private void SaveConfigFile(ProcessorSettings settings)
        {
            SerializationUtils.SaveObjectToFile(
                FileUtils.Combine(Configuration.ProcessorServicePath, "processor.cfg"), settings);
        }
    }
}
