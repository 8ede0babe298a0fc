/*
 * Removes the processor service registration if one exists. An absent service counts as success,
 * and an exception from unregistering is logged and turned into a failed step. The step is built
 * with neverFails set, like the other cleanup steps.
 */
using System;
using SOLROTIA.Console.CLI.Business.Helper;

namespace SOLROTIA.Console.CLI.Business.RecordingServer.InstallRecordingServer.Steps
{
    /// <summary>
    /// Unregister the processor service
    /// </summary>
    internal class UnregisterProcessorService : InstallRecordingServerStep
    {
        public UnregisterProcessorService(InstallRecordingServerConfiguration config)
            : base(config, true)
        { }

        /// <summary>
        /// Unregister the processor service
        /// </summary>
        /// <returns>Is successfull</returns>
        protected override bool Run()
        {
            var serviceHelper = new ServiceHelper("DaldevelRecordingProcessor");

            // Checking first lets this step run even when registration never happened.
            if (!serviceHelper.IsRegistered)
            {
                return true;
            }

            LogInfo("Unregistering recording server processor service...");
            try
            {
                serviceHelper.Unregister();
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
