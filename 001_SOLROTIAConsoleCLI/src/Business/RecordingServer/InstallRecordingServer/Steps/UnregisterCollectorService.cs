/*
 * Removes the collector service registration if one exists. An absent service counts as success,
 * and an exception from unregistering is logged and turned into a failed step. The step is built
 * with neverFails set, like the other cleanup steps.
 */
using System;
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Unregister the Collector service
    /// </summary>
    internal class UnregisterCollectorService : InstallRecordingServerStep
    {
        public UnregisterCollectorService(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        /// <summary>
        /// Unregister the Collector service
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            var helper = new ServiceHelper("DaldevelRecordingCollector");

            // Checking first lets this step run even when registration never happened.
            if (!helper.IsRegistered)
            {
                return true;
            }

            LogInfo("Unregistering recording server collector service...");
            try
            {
                helper.Unregister();
            }
            catch (Exception e)
            {
                Logger.LogError(e.ToString());
                return false;
            }

            LogDone();

            return true;
        }
    }
}
