/*
 * Registers the collector executable found in Configuration.CollectorServicePath as a system
 * service through ServiceHelper, using the service account, user name and password from the
 * command arguments. Run checks that the executable exists before registering. A missing file is
 * logged and returned as false, and no registration is attempted. Exceptions from registration are
 * not caught and leave the step.
 */
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;
using System.IO;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class RegisterCollectorService : InstallRecordingServerStep
    {
        public RegisterCollectorService(InstallRecordingServerConfiguration config, InstallRecordingServerStep rollbackStep = null) : base(config, false, rollbackStep)
        {
        }

        protected override bool Run()
        {
            LogInfo("Registering recording server collector service...");

            var serviceFileName = FileUtils.Combine(Configuration.CollectorServicePath, "daldevel-collector.exe");

            // A missing executable gives a false result rather than an exception.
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
            // The same service name is used by StartCollectorService and
            // UnregisterCollectorService. All three address the service through a ServiceHelper
            // built from this string, so changing it here alone would separate them.
            var service = new ServiceHelper("DaldevelRecordingCollector");

            service.Register("Daldevel Recording Collector",
                             "Daldevel recording server collector service",
                             serviceFileName,
                             Configuration.Arguments.ServiceAccount,
                             Configuration.Arguments.ServiceUserName,
                             Configuration.Arguments.ServicePassword);
        }

        private bool ValidateServicePath(string serviceFileName)
        {
            if (!File.Exists(serviceFileName))
            {
                LogError("Service executable doesn't exists: " + serviceFileName);
                return false;
            }

            return true;
        }
    }
}
