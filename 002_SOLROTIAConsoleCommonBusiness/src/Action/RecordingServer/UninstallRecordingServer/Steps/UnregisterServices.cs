/*
 * Unregisters each service that GetInstallationInformation found. It converts exceptions from the
 * service helper into logged errors and a false result.
 */
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.UninstallRecordingServer.Steps
{
    internal class UnregisterServices : UninstallRecordingServerStep
    {
        public UnregisterServices(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // The single & attempts both unregistrations even if the first one fails.
            return UnregisterCollector() & UnregisterProcessor();
        }

        private bool UnregisterCollector()
        {
            if (!Configuration.CollectorIsInstalled)
            {
                return true;
            }

            LogInfo("Unregister collector service...");

            return UnregisterService("DaldevelRecordingCollector");
        }

        private bool UnregisterProcessor()
        {
            if (!Configuration.ProcessorIsInstalled)
            {
                return true;
            }

            LogInfo("Unregister processor service...");

            return UnregisterService("DaldevelRecordingProcessor");
        }

        private bool UnregisterService(string serviceName)
        {
            try
            {
                // Catches any exception from Unregister, so a failure becomes a step result rather
                // than escaping the chain.
                new ServiceHelper(serviceName).Unregister();

                LogDone();
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, is logged.
                LogError(ex.ToString());
                return false;
            }
        }
    }
}
