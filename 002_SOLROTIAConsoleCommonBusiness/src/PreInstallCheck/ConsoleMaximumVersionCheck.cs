/*
 * Fails the pre-install check when the running console assembly is newer than MaximumVersion,
 * reporting the reason through the context's failure callback. Otherwise it passes.
 */
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Instance;
using System;

namespace SOLROTIA.Console.Common.Business.PreInstallCheck
{
    public class ConsoleMaximumVersionCheck : PreInstallCheck
    {
        public Version MaximumVersion { get; set; }
        public override bool Evaluate(PreInstallCheckContext context, Version solrotiaVersion, Version fileVersion)
        {
            Version currentConsoleVersion = AssemblyHelper.AssemblyVersion;
            // An equal version passes. For example, console 3.2 with MaximumVersion 3.2 returns
            // true, while 3.3 fails.
            if (currentConsoleVersion > MaximumVersion)
            {
                string message = $"Console current version is {currentConsoleVersion}. You need to uninstall the Console and install a Console with version {MaximumVersion} to install Daldevel Server version {solrotiaVersion}";

                // With a null context or callback the message is skipped, but the check still
                // returns false.
                context?.ShowCheckFailed?.Invoke(message);
                
                return false;
            }

            return true;
        }
    }
}
