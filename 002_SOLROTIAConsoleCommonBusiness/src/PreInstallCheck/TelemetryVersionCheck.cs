/*
 * Never fails. It only warns, through the context's ShowWarning callback, when an IIS instance
 * with internet access enabled is older than 2021.2 and the target version is 2021.2 or later.
 */
using System;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public class TelemetryVersionCheck : PreInstallCheck
    {
        public override bool Evaluate(PreInstallCheckContext context, Version solrotiaVersion, Version fileVersion)
        {
            // The file version plays no part in this check.
            return Evaluate(context, solrotiaVersion);
        }

        public bool Evaluate(PreInstallCheckContext context, Version solrotiaVersion)
        {
            if (context?.CurrentInstanceInformation is null)
            {
                return true;
            }

            // An instance of any other type gives false here, so it never gets the warning.
            var hasTelemetry = (context?.CurrentInstanceInformation as SOLROTIA.Console.Common.Business.Instance.IISInstance)?.EnableInternetAccess ?? false;
            // Version(2021, 2) has no build part, so a target of 2021.2.0 compares greater and
            // triggers the warning. Version.Parse throws if the instance's version string is
            // malformed.
            var shouldWarn = hasTelemetry && Version.Parse(context.CurrentInstanceInformation.Version) < new Version(2021, 2) && solrotiaVersion >= new Version(2021, 2);

            if (hasTelemetry && shouldWarn)
            {
                context.ShowWarning.Invoke("Starting with Daldevel Server Version 2021.2.0 and greater the product will send anonymous usage data to Daldevel." + Environment.NewLine + @"It can be disabled or enabled in the Server settings in the features section.");
            }

            return true;
        }
    }
}
