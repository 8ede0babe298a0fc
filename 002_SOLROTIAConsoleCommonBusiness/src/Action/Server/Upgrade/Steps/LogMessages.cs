/*
 * Writes upgrade warnings to the log: an Office 365 breaking-change warning when the argument asks
 * for it, and always a warning that server startup may take longer than usual. Passing true as the
 * base argument makes the step never fail.
 */
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;

internal class LogMessages : UpgradeStep
{
    public LogMessages(UpgradeConfiguration configuration) : base(configuration, true)
    {
    }

    protected override bool Run()
    {
        if (Configuration.LogOffice365BreakingChangeWarning)
        {
            LogWarning(MsgResources.Office365BreakingChangeLog);
        }

        LogWarning(MsgResources.StartingBRAROVANServerMayTakeLongerThanUsual);

        return true;
    }
}
