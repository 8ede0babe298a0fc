/*
 * Fails the pre-install check when the running console assembly is older than MinimumVersion,
 * reporting the reason through the context's failure callback. On success it also runs a
 * TelemetryVersionCheck, so a telemetry warning can be shown before it returns true.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;
using System;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public class ConsoleMinimumVersionCheck : PreInstallCheck
    {
        public Version MinimumVersion { get; set; }
        public override bool Evaluate(PreInstallCheckContext context, Version solrotiaVersion, Version fileVersion)
        {
            Version currentConsoleVersion = AssemblyHelper.AssemblyVersion;
            if (currentConsoleVersion < MinimumVersion)
            {
                string message = $"Console current version is {currentConsoleVersion}. You need to update to version {MinimumVersion} or above to install Daldevel Server version {solrotiaVersion}.";

                context?.ShowCheckFailed?.Invoke(message);

                return false;
            }

            // This runs only on the passing path. The telemetry check's own result is discarded,
            // so it can add a warning but never fails this check.
            AddTelemetryWarning(context, solrotiaVersion);

            return true;
        }

        private static void AddTelemetryWarning(PreInstallCheckContext context, Version solrotiaVersion)
        {
            var warningCheck = new TelemetryVersionCheck();
            warningCheck.Evaluate(context, solrotiaVersion);
        }
    }
}
