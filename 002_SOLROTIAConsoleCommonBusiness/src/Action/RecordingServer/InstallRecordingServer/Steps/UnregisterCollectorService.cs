/*
 * Removes the collector service if it is registered. When it is not registered, the step counts
 * this as success and logs nothing. Any exception from unregistering is logged in full and turned
 * into a false result, so a failed removal does not throw out of the step.
 */
using Daldevel.Utils;
using SOLROTIA.Console.Common.Business.Helper;
using System;

namespace SOLROTIA.Console.Common.Business.Action.RecordingServer.InstallRecordingServer.Steps
{
    internal class UnregisterCollectorService : InstallRecordingServerStep
    {
        public UnregisterCollectorService(InstallRecordingServerConfiguration config) : base(config, true, null)
        {
        }

        protected override bool Run()
        {
            var service = new ServiceHelper("DaldevelRecordingCollector");
            if (!service.IsRegistered)
            {
                return true;
            }

            LogInfo("Unregistering recording server collector service...");
            try
            {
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
