/*
 * Removes the service registrations of whichever recording services the configuration marks as
 * installed. Each removal goes through UnregisterService, which turns any exception into a logged
 * error and a false result.
 */
using System;
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.UninstallRecordingServer.Steps
{
    class UnregisterServices : UninstallRecordingServerStep
    {
        public UnregisterServices(UninstallRecordingServerConfiguration config) : base(config)
        {
        }

        protected override bool Run()
        {
            // The & runs both unregistrations even if the first fails, and the step succeeds only
            // if both do.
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

        /// <summary>
        /// The LogInfo written by the caller is closed here, by LogDone on success or by LogError
        /// with the full exception text on failure.
        /// </summary>
        private bool UnregisterService(string serviceName)
        {
            try
            {
                var service = new ServiceHelper(serviceName);
                service.Unregister();
                LogDone();
                return true;
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
                return false;
            }
        }
    }
}
