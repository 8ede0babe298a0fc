/*
 * Upgrade step that looks up the collector and processor Windows services. It records in the
 * configuration which of them are registered and the folder of each executable, which later steps
 * read. The step returns false when neither service is registered.
 */
using System;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpgradeRecordingServer.Steps
{
    class GetInstallationInformation : UpgradeRecordingServerStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GetInstallationInformation" /> class.
        /// Get installation information step.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public GetInstallationInformation(UpgradeRecordingServerConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Runs this install step.
        /// </summary>
        /// <returns></returns>
        protected override bool Run()
        {
            LogInfo("Gathering information on current recording server installation...");
            GetProcessorInformation();
            GetCollectorInformation();

            // Either service alone is enough to continue, and only a machine with neither service
            // fails the step.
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
            // An unregistered service leaves its IsInstalled flag false and its path null. Backup,
            // ExtractFiles and the restore steps skip a service with a null path.
            var serviceHelper = new ServiceHelper("DaldevelRecordingCollector");

            if (!serviceHelper.IsRegistered)
            {
                return;
            }

            Configuration.CollectorIsInstalled = true;
            // The service folder is the directory of the registered executable, so
            // C:\Rec\Collector\svc.exe gives C:\Rec\Collector.
            Configuration.CollectorServicePath = Path.GetDirectoryName(serviceHelper.ExePath);
        }

        private void GetProcessorInformation()
        {
            var serviceHelper = new ServiceHelper("DaldevelRecordingProcessor");

            if (!serviceHelper.IsRegistered)
            {
                return;
            }

            Configuration.ProcessorIsInstalled = true;
            Configuration.ProcessorServicePath = Path.GetDirectoryName(serviceHelper.ExePath);
        }
    }
}
