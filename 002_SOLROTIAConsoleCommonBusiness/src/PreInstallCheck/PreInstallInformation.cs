/*
 * Holds the target versions and the list of checks for an install, and runs those checks in array
 * order against one shared context.
 */
using System;
using System.Linq;
using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public class PreInstallInformation
    {
        public Version SolrotiaVersion { get; set; }
        public Version FileVersion { get; set; }

        public IPreInstallCheck[] PreInstallChecks { get; set; } = Array.Empty<IPreInstallCheck>();

        public bool IsNetCore()
        {
            return VersionHelper.IsNetCore(SolrotiaVersion?.ToString());
        }

        public bool RunPreInstallChecks(PreInstallCheckContext context)
        {
            // All stops at the first check that returns false, so later checks neither run nor
            // show messages. An empty list returns true.
            bool result = PreInstallChecks.All(check => check.Evaluate(context, SolrotiaVersion, FileVersion));

            return result;
        }
    }
}
