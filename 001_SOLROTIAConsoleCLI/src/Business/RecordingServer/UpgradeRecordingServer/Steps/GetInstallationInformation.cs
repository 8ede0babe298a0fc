/*
 * Detects which recording services are registered and stores in the shared upgrade configuration
 * the installed flags and each service's folder. Unlike the uninstall variant, it keeps the folder
 * rather than the executable path. The backup, extraction and restore steps build their paths from
 * that folder.
 */
using SOLROTIA.Console.CLI.Business.Helper;
using System.IO;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UpgradeRecordingServer.Steps
{
    class GetInstallationInformation : UpgradeRecordingServerStep
    {
        public GetInstallationInformation(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        protected override bool Run()
        {
            LogInfo("Gathering information on current recording server installation...");

            GetProcessorInformation();
            GetCollectorInformation();

            // Reports failure when neither service is registered, and both lookups run first.
            if (!Configuration.CollectorIsInstalled && !Configuration.ProcessorIsInstalled)
            {
                LogInfo("Recording server is not installed.");
                return false;
            }

            LogDone();
            return true;
        }

        private void GetCollectorInformation()
        {
            var collectorService = new ServiceHelper("DaldevelRecordingCollector");
            if (!collectorService.IsRegistered)
            {
                return;
            }

            Configuration.CollectorIsInstalled = true;
            // For C:\Svc\Collector\collector.exe this stores C:\Svc\Collector, which gives a
            // backup path of C:\Svc\CollectorBackup.
            Configuration.CollectorServicePath = Path.GetDirectoryName(collectorService.ExePath);
        }

        private void GetProcessorInformation()
        {
            var processorService = new ServiceHelper("DaldevelRecordingProcessor");
            if (!processorService.IsRegistered)
            {
                return;
            }
            Configuration.ProcessorIsInstalled = true;
            Configuration.ProcessorServicePath = Path.GetDirectoryName(processorService.ExePath);
        }
    }
}
