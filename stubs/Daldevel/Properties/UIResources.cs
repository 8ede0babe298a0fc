// Stand-in for the maker's library (Daldevel.RemoteDesktopManager.Properties): the UIResources resources (interface labels), a short English text for each member the parts use.
namespace Daldevel.RemoteDesktopManager.Properties
{
    public static class UIResources
    {
        public static string gbInstallPath => "Install path";
        public static string gbRecordingOutputPath => "Recording output path";
        public static string gbRecordingServer => "Recording server";
        public static string gbRecordingServiceAccount => "Recording service account";
        public static string gbSOLROTIA => "SOLROTIA";
        public static string lblAccountType => "Account type";
        public static string lblActivateEncryptionAtRest => "Activate encryption at rest";
        public static string lblApplicationServerUrl => "Application server URL";
        public static string lblBrarovanUser => "Brarovan user";
        public static string lblConsoleLogs => "Console logs";
        public static string lblConsoleLogsDescription => "Includes the console logs.";
        public static string lblCreateRecoveryKit => "Create recovery kit";
        public static string lblCurrentVersion => "Current version";
        public static string lblDatabase => "Database";
        public static string lblDatabaseInformation => "Database information";
        public static string lblDatabaseInformationDescription => "Includes the database information.";
        public static string lblDatabaseSchemaExport => "Database schema export";
        public static string lblDatabaseSchemaExportDescription => "Includes the database schema export.";
        public static string lblDescription => "Description";
        public static string lblDownload => "Download";
        public static string lblDownloadFromWeb => "Download from web";
        public static string lblEncryptionKeys => "Encryption keys";
        public static string lblGeneral => "General";
        public static string lblHost => "Host";
        public static string lblHttpListeningPort => "HTTP listening port";
        public static string lblIISSettings => "IIS settings";
        public static string lblIncludePassword => "Include password";
        public static string lblInstallDaldevelGateway => "Install Daldevel gateway";
        public static string lblInstallFromMsi => "Install from MSI";
        public static string lblInstallScheduler => "Install scheduler";
        public static string lblInstallationDestination => "Installation destination";
        public static string lblInstallationInformation => "Installation information";
        public static string lblInstallationInformationDescription => "Includes the installation information.";
        public static string lblInstallationPath => "Installation path";
        public static string lblInstanceName => "Instance name";
        public static string lblIntegratedSecurity => "Integrated security";
        public static string lblLatestServerLogs => "Latest server logs";
        public static string lblLatestServerLogsDescription => "Includes the latest server logs.";
        public static string lblMainLogFiles => "Main log files";
        public static string lblMainLogFilesDescription => "Includes the main log files.";
        public static string lblNA => "N/A";
        public static string lblName => "Name";
        public static string lblPassword => "Password";
        public static string lblPath => "Path";
        public static string lblPort => "Port";
        public static string lblPrevious => "Previous";
        public static string lblPrivateVault => "Private vault";
        public static string lblRecordingStoragePath => "Recording storage path";
        public static string lblRecoveryKit => "Recovery kit";
        public static string lblSchedulerLogs => "Scheduler logs";
        public static string lblSchedulerLogsDescription => "Includes the scheduler logs.";
        public static string lblSchedulerStatus => "Scheduler status";
        public static string lblServer => "Server";
        public static string lblServerDescription => "Server description";
        public static string lblServerInformation => "Server information";
        public static string lblServerInformationDescription => "Includes the server information.";
        public static string lblServerName => "Server name";
        public static string lblServiceAccount => "Service account";
        public static string lblSomeLicensesAreMissingJWTTokensPleaseImportThemBeforeUpdatingTheServer => "Some licenses are missing JWT tokens. Please import them before updating the server";
        public static string lblSource => "Source";
        public static string lblSqlScanDiagnostics => "SQL scan diagnostics";
        public static string lblSqlScanDiagnosticsDescription => "Includes the SQL scan diagnostics.";
        public static string lblTcpListeningPort => "Tcp listening port";
        public static string lblUpgradeServer => "Upgrade server";
        public static string lblUrl => "Url";
        public static string lblUseWindowsAuthentication => "Use windows authentication";
        public static string lblUser => "User";
        public static string lblUserName => "User name";
        public static string lblWebApplication => "Web application";
        public static string lblWebsite => "Website";
    }
}
