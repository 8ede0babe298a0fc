/*
 * Detects which recording services are registered as services on the machine. For each one found,
 * it marks the service as installed and takes its service folder from the directory of the
 * registered executable. Later update steps read these flags and paths, and a service that is not
 * registered leaves both unset.
 */
using System.IO;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UpdateRecordingServer.Steps
{
    internal class GetInstallationInformation : UpdateRecordingServerStep
    {
        public GetInstallationInformation(UpdateRecordingServerConfiguration configuration)
            : base(configuration, false)
        {
        }


        protected override bool Run()
        {
            LogInfo("Gathering information on current recording server installation...");
            GetProcessorInformation();
            GetCollectorInformation();


            // The step fails only when neither service is registered. One registered service is
            // enough to proceed.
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
            ServiceHelper serviceHelper = new("DaldevelRecordingCollector");


            if (!serviceHelper.IsRegistered)
            {
                return;
            }

            Configuration.CollectorIsInstalled = true;
            // For example, an executable at C:\Svc\collector\x.exe gives C:\Svc\collector.
            Configuration.CollectorServicePath = Path.GetDirectoryName(serviceHelper.ExePath);
        }

        private void GetProcessorInformation()
        {
            ServiceHelper serviceHelper = new("DaldevelRecordingProcessor");

            if (!serviceHelper.IsRegistered)
            {
                return;
            }

            Configuration.ProcessorIsInstalled = true;
            Configuration.ProcessorServicePath = Path.GetDirectoryName(serviceHelper.ExePath);
        }
    }
}
