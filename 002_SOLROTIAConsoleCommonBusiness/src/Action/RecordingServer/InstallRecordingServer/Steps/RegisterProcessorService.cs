/*
 * Registers the processor executable found in Configuration.ProcessorServicePath as a system
 * service through ServiceHelper, with the account type and credentials taken from the command
 * arguments. The executable must exist on disk first. If it does not, the path is logged, the step
 * returns false and nothing is registered. Exceptions from registration propagate out of the step.
 */
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.Utils;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class RegisterProcessorService : InstallRecordingServerStep
    {
        public RegisterProcessorService(InstallRecordingServerConfiguration config, InstallRecordingServerStep rollbackStep = null) : base(config, false, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Registering recording server processor service...");

            var serviceFileName = FileUtils.Combine(Configuration.ProcessorServicePath, "daldevel-processor.exe");

            // The existence check runs first so that a failed extraction shows up as a logged
            // false result instead of a registration error.
            if (!ValidateServicePath(serviceFileName))
            {
                return false;
            }

            RegisterService(serviceFileName);

            LogInfo("Done");
            return true;
        }

        private void RegisterService(string serviceFileName)
        {
            // StartProcessorService and UnregisterProcessorService build their ServiceHelper from
            // this same service name, so all three must keep it identical.
            var service = new ServiceHelper("DaldevelRecordingProcessor");

            service.Register("Daldevel Recording Processor",
                             "Daldevel recording server processor service",
                             serviceFileName,
                             Configuration.Arguments.ServiceAccount,
                             Configuration.Arguments.ServiceUserName,
                             Configuration.Arguments.ServicePassword);
        }

        private bool ValidateServicePath(string serviceFileName)
        {
            if (!System.IO.File.Exists(serviceFileName))
            {
                LogError("Service executable doesn't exists: " + serviceFileName);
                return false;
            }

            return true;
        }
    }
}
