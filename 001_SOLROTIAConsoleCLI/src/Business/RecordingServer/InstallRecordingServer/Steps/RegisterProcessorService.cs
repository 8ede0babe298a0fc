/*
 * Registers the processor executable from the processor service folder as a system service, using
 * the service account, user name and password from the arguments. Extraction must come first: if
 * the executable is missing, the error is logged and the step fails without registering.
 */
using Daldevel.Utils;
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Register the Processor service
    /// </summary>
    internal class RegisterProcessorService : InstallRecordingServerStep
    {
        public RegisterProcessorService(InstallRecordingServerConfiguration config, TaskChainStep rollbackStep = null)
            : base(config, false, rollbackStep)
        { }

        /// <summary>
        /// Register the Processor service
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            LogInfo("Registering recording server processor service...");
            var serviceFileName = FileUtils.Combine(Configuration.ProcessorServicePath, "daldevel-processor.exe");

            if (!ValidateServicePath(serviceFileName))
            {
                return false;
            }

            RegisterService(serviceFileName);

            Logger.LogInfo("Done");
            return true;
        }

        private void RegisterService(string serviceFileName)
        {
            // The same service name is used by StartProcessorService and
            // UnregisterProcessorService; changing it here alone would make them address a
            // different service.
            var helper = new ServiceHelper("DaldevelRecordingProcessor");
            helper.Register("Daldevel Recording Processor", "Daldevel recording server processor service", serviceFileName, Configuration.Arguments.ServiceAccount, Configuration.Arguments.ServiceUserName, Configuration.Arguments.ServicePassword);
        }

        private bool ValidateServicePath(string serviceFileName)
        {
            // Checked before registering so a missing file becomes a logged, failed step instead
            // of a registration pointing at nothing.
            if (!System.IO.File.Exists(serviceFileName))
            {
                Logger.LogError($"Service executable doesn't exists: {serviceFileName}");
                return false;
            }

            return true;
        }
    }
}
