using SOLROTIA.Console.UI.Attributes;

namespace SOLROTIA.Console.UI.Enums
{
    /// <summary>
    /// Each member's CLICommand attribute holds the command text. ServerListInstance and
    /// ServerInstance share the same text.
    /// </summary>
    public enum CLICommand
    {
        /// <summary>
        /// Utility command, doesnt exists in CLI
        /// </summary>
        [CLICommand("")]
        NA,

        /// <summary>
        /// Install the Delegation Server
        /// </summary>
        [CLICommand("server install")]
        ServerInstall,

        /// <summary>
        /// Update the Delegation Server
        /// </summary>
        [CLICommand("server upgrade")]
        ServerUpdate,

        /// <summary>
        /// List all the configurable instances of the Delegation Server
        /// </summary>
        [CLICommand("server instance -list --json")]
        ServerListInstance,

        /// <summary>
        /// Get all the informations about a Delegation Server Instance
        /// </summary>
        [CLICommand("server instance -list --json")]
        ServerInstance,

        /// <summary>
        /// Edit a Delegation Server Instance's configurations including setting the path, user account, etc.
        /// </summary>
        [CLICommand("server instance")]
        ServerEditInstance,

        /// <summary>
        /// Uninstall the Delegation Server
        /// </summary>
        [CLICommand("server uninstall")]
        ServerUnInstall,

        /// <summary>
        /// Go Online the Delegation Server
        /// </summary>
        [CLICommand("server goOnline")]
        ServerGoOnline,

        /// <summary>
        /// Go Offline the Delegation Server
        /// </summary>
        [CLICommand("server goOffline")]
        ServerGoOffline,

        /// <summary>
        /// Import the encryption keys of the Delegation Server
        /// </summary>
        [CLICommand("server keys import")]
        ServerKeysImport,

        /// <summary>
        /// Export the encryption keys of the Delegation Server
        /// </summary>
        [CLICommand("server keys export")]
        ServerKeysExport,

        /// <summary>
        /// Regenerate the Delegation Server's keys
        /// </summary>
        [CLICommand("server keys regenerate")]
        ServerKeysRegenerate,

        /// <summary>
        /// Install the Scheduler
        /// </summary>
        [CLICommand("scheduler install")]
        SchedulerInstall,

        /// <summary>
        /// Start the Scheduler
        /// </summary>
        [CLICommand("scheduler start")]
        SchedulerStart,

        /// <summary>
        /// Stop the Scheduler
        /// </summary>
        [CLICommand("scheduler stop")]
        SchedulerStop,

        /// <summary>
        /// Uninstall the Scheduler
        /// </summary>
        [CLICommand("scheduler uninstall")]
        SchedulerUnInstall,

        /// <summary>
        /// Set the Delegation Server Console password
        /// </summary>
        [CLICommand("config password")]
        ConfigSetPassword,

        /// <summary>
        /// Validate the Delegation Server Console password
        /// </summary>
        [CLICommand("server validate-console-password")]
        ValidateConsolePassword,

        /// <summary>
        /// Install Daldevel Gateway
        /// </summary>
        [CLICommand("gateway install")]
        DaldevelGatewayInstall,

        /// <summary>
        /// Uninstall Daldevel Gateway (Legacy)
        /// </summary>
        [CLICommand("gateway uninstall")]
        DaldevelGatewayUninstall,

        /// <summary>
        /// Update Daldevel Gateway (Legacy)
        /// </summary>
        [CLICommand("gateway update")]
        DaldevelGatewayUpdate,

        /// <summary>
        /// Edit Daldevel Gateway Configuration
        /// </summary>
        [CLICommand("gateway edit")]
        DaldevelGatewayEdit,

        /// <summary>
        /// Install Daldevel Gateway side-by-side
        /// </summary>
        [CLICommand("gateway install side-by-side")]
        DaldevelGatewayInstallSideBySide,

        /// <summary>
        /// Start the API App Pool
        /// </summary>
        [CLICommand("server start")]
        ServerStartAppPool,

        /// <summary>
        /// Stop the API App Pool
        /// </summary>
        [CLICommand("server stop")]
        ServerStopAppPool,

        /// <summary>
        /// Install the Scheduler (Standalone mode)
        /// </summary>
        [CLICommand("install scheduler standalone")]
        SchedulerInstallStandalone,

        /// <summary>
        /// Uninstall the Scheduler (Standalone mode)
        /// </summary>
        [CLICommand("uninstall scheduler standalone")]
        SchedulerUninstallStandalone,

        /// <summary>
        /// Start the Scheduler (Standalone mode)
        /// </summary>
        [CLICommand("start scheduler standalone")]
        SchedulerStartStandalone,

        /// <summary>
        /// Stop the Scheduler (Standalone mode)
        /// </summary>
        [CLICommand("stop scheduler standalone")]
        SchedulerStopStandalone,

        /// <summary>
        /// Update the Scheduler (Standalone mode)
        /// </summary>
        [CLICommand("update scheduler standalone")]
        SchedulerUpdateStandalone,

        /// <summary>
        /// Generate a recovery kit (For lost key recovery)
        /// </summary>
        [CLICommand("generate recovery kit")]
        GenerateRecoveryKit,

        /// <summary>
        /// Install the Delegation Server (Basic mode)
        /// </summary>
        [CLICommand("basic server install")]
        ServerInstallBasic,

        /// <summary>
        /// Download a recovery kit (For lost key recovery)
        /// </summary>
        [CLICommand("download recovery kit")]
        DownloadRecoveryKit,

        /// <summary>
        /// Install the Recording Server
        /// </summary>
        [CLICommand("recording install")]
        RecordingInstall,

        /// <summary>
        /// Update the Recording Server
        /// </summary>
        [CLICommand("recording update")]
        RecordingUpdate,

        /// <summary>
        /// Uninstall the Recording Server
        /// </summary>
        [CLICommand("recording uninstall")]
        RecordingUninstall,
    }
}
