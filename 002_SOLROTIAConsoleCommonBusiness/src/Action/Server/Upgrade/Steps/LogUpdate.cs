/*
 * Writes an "upgrade completed" entry to the database log with the new and previous versions. It
 * is built with true as the base's second argument, and it catches every exception and returns
 * true, so a logging problem does not stop the upgrade.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;

namespace SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps
{
    class LogUpdate : UpgradeStep
    {
        public LogUpdate(UpgradeConfiguration configuration) : base(configuration, true)
        {
        }

        protected override bool Run()
        {
            try
            {
                // Read before the refresh on the next line replaces the instance information. For
                // example, previous 1.0 is captured here and current 2.0 is read after the
                // refresh.
                var previousVersion = Configuration.CurrentInstanceInformation?.Version;
                Configuration.RefreshCurrentInstanceinformation();
                var logMessage = $"{MsgResources.UpgradeCompleted} {UIResources.lblCurrentVersion}: {Configuration.CurrentInstanceInformation?.Version} ({UIResources.lblPrevious}: {previousVersion})";

                Configuration.DatabaseAdapter.AddLogMessage(UIResources.lblUpgradeServer, logMessage, Daldevel.RemoteDesktopManager.LogMessageCategory.Startup, Daldevel.RemoteDesktopManager.LogMessageType.Information);
            }
            catch (Exception e)
            {
                BusinessManager.LogService.LogDebug(e);
            }
            return true;
        }
    }
}
