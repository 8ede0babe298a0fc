/*
 * Detects which recording services are registered and records their executable paths and output
 * folders in the shared configuration. It runs before the steps that stop, unregister and delete,
 * and those steps depend on what it stores. When neither service is registered, the step returns
 * false.
 */
using Daldevel.Utils;
using System.IO;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps
{
    internal class GetInstallationInformation : UninstallRecordingServerStep
    {
        public GetInstallationInformation(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            LogInfo("Gathering information on current recording server installation...");

            GetProcessorInformation();
            GetCollectorInformation();

            // The two flags are set independently, so the uninstall continues when only one of the
            // services is registered.
            if (!Configuration.CollectorIsInstalled && !Configuration.ProcessorIsInstalled)
            {
                LogInfo("Recording server is not installed.");
                // Returning false makes this step report failure even though nothing went wrong.
                return false;
            }

            LogDone();
            return true;
        }

        private void GetCollectorInformation()
        {
            ServiceHelper serviceHelper = new ServiceHelper("DaldevelRecordingCollector");
            if (!serviceHelper.IsRegistered)
            {
                return;
            }

            Configuration.CollectorIsInstalled = true;
            // The executable path is later used to find both the settings file and the folders to
            // delete.
            Configuration.CollectorServicePath = serviceHelper.ExePath;

            string configFilePath = Path.Combine(Path.GetDirectoryName(Configuration.CollectorServicePath), CollectorSettings.FileName);
            // Without a settings file, CollectorOutputPath stays null and DeleteOutputFiles skips
            // the collector.
            if (!File.Exists(configFilePath)) return;

            var settings = SerializationUtils.LoadObjectFromFile<CollectorSettings>(configFilePath);
            // The ?. guards against LoadObjectFromFile returning null.
            Configuration.CollectorOutputPath = settings?.OutputFolder;
        }

        private void GetProcessorInformation()
        {
            ServiceHelper serviceHelper = new ServiceHelper("DaldevelRecordingProcessor");
            if (!serviceHelper.IsRegistered)
            {
                return;
            }

            Configuration.ProcessorIsInstalled = true;
            Configuration.ProcessorServicePath = serviceHelper.ExePath;

            string configFilePath = Path.Combine(Path.GetDirectoryName(Configuration.ProcessorServicePath), ProcessorSettings.FileName);
            if (!File.Exists(configFilePath)) return;

            var settings = SerializationUtils.LoadObjectFromFile<ProcessorSettings>(configFilePath);
            // Without a settings file, or when the load returns null, ProcessorOutputFolderPath
            // stays null and DeleteOutputFiles skips the processor.
            Configuration.ProcessorOutputFolderPath = settings?.OutputFolder;
        }
    }
}
