/*
 * Warns, and can ask for confirmation, when the upgrade version is lower than the installed
 * version. Both strings are parsed as System.Version and compared component by component. Quiet
 * mode only logs the downgrade, while interactive mode asks through Configuration.Confirm and
 * fails the step if the user declines. Any parse error is logged as a warning, and the upgrade
 * then goes ahead without the check.
 */
using System;
using SOLROTIA.Console.Common.Business.Exceptions;
using SOLROTIA.Console.Common.Business.Helper;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class CheckServerDowngradeVersion : UpgradeStep
{
    public CheckServerDowngradeVersion(UpgradeConfiguration configuration, bool neverFails = false, UpgradeStep rollbackStep = null)
        : base(configuration, neverFails, rollbackStep)
    {
    }

    protected override bool Run()
    {
        try
        {
            var currentVersion = ParseVersion(Configuration.CurrentInstanceInformation.Version);
            var upgradeVersion = ParseVersion(Configuration.UpgradeVersion);

            // Example: current "2024.3.5" against upgrade "2024.2.1" compares the minor parts,
            // finds 3 greater than 2, and treats it as a downgrade. Equal versions pass with no
            // message.
            if (currentVersion > upgradeVersion)
            {
                // With no user to prompt, the downgrade is allowed and only recorded as a warning.
                if (Configuration.Arguments.Quiet)
                {
                    var downgradeMessage = string.Format(MsgResources.YouAreDowngradingFromXToY, 
                        currentVersion, upgradeVersion);
                    LogWarning(downgradeMessage);
                    return true;
                }

                var warningMessage = string.Format(MsgResources.YouAreDowngradingFromXToYDoYouWantToProceed, 
                        currentVersion, upgradeVersion);
                LogWarning(warningMessage);

                if (!Configuration.Confirm(warningMessage))
                {
                    LogError("Downgrade cancelled by user.");
                    return false;
                }
            }

            return true;
        }
        catch (Exception ex)
        {
            // The catch covers every exception in the try block, including the ArgumentException
            // from ParseVersion, so a null or malformed version string never blocks the upgrade.
            LogWarning($"Could not parse version strings for downgrade check: {ex.Message}. Proceeding without downgrade validation.");
            return true;
        }
    }

    /// <summary>
    /// Version.TryParse needs two to four numeric components. Null, empty or text values fail, and
    /// this method turns that failure into an exception for the caller's catch.
    /// </summary>
    private Version ParseVersion(string versionString)
    {
        if (Version.TryParse(versionString, out var version))
        {
            return version;
        }

        throw new ArgumentException($"Invalid version string: {versionString}");
    }
}
