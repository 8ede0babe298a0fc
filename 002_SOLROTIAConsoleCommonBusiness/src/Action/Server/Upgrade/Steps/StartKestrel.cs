/*
 * Starts the Windows service that hosts a Kestrel instance. First it points the service's binary
 * path at the Kestrel executable under the installation path, logging but ignoring any error from
 * that. A start that does not succeed then fails the step.
 */
using System;
using System.IO;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Common.Manager;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class StartKestrel : UpgradeStep
    {
        private readonly ServiceHelper serviceHelper;

        public StartKestrel(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null) : base(configuration, neverFails, rollbackStep)
        {
            // The service name embeds the instance's web application ID in the same form
            // StopKestrel builds, so both steps address one service.
            serviceHelper = new ServiceHelper($"Daldevel_Server_Kestrel ({Configuration.CurrentInstanceInformation.WebAppID})");
        }

        protected override bool Run()
        {
            LogInfo("Starting Kestrel Application ...");

            // Normalize the service binary path to quoted form before
            // we ask the SCM to launch the service.
            try
            {
                var expectedBinaryPath = Path.Combine(Configuration.InstallationPath, "Daldevel.Server.Service.Kestrel.exe");
                WindowsServiceManager.SetBinaryPath(serviceHelper.Name, expectedBinaryPath);
            }
            catch (Exception ex)
            {
                // Log only; don't break the upgrade if the reconciliation fails.
                LogWarning("Could not normalize the Kestrel service binary path to a quoted form: " + ex.Message);
            }

            // Unlike the binary path update above, a failed start returns false, and the error
            // points to the Windows Application event log.
            if (!serviceHelper.Start())
            {
                LogError($"Kestrel service '{serviceHelper.Name}' failed to start after upgrade. Check the Windows Event Log (Application) for the underlying reason.");
                return false;
            }

            LogDone();

            return true;
        }
    }
}
