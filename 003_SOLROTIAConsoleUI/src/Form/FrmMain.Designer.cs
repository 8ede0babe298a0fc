namespace SOLROTIA.Console.UI.Form
{
    partial class FrmMain
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
            butNew = new DevExpress.XtraBars.BarButtonItem();
            lblIISWebServer = new DevExpress.XtraBars.BarSubItem();
            butBasicInstallation = new DevExpress.XtraBars.BarButtonItem();
            butAdvancedInstallation = new DevExpress.XtraBars.BarButtonItem();
            butMigrateSqlDataSource = new DevExpress.XtraBars.BarButtonItem();
            lblKestrelWebServer = new DevExpress.XtraBars.BarSubItem();
            butKestrelAdvancedInstallation = new DevExpress.XtraBars.BarButtonItem();
            butRefresh = new DevExpress.XtraBars.BarButtonItem();
            butEdit = new DevExpress.XtraBars.BarButtonItem();
            butUpdate = new DevExpress.XtraBars.BarButtonItem();
            butUninstall = new DevExpress.XtraBars.BarButtonItem();
            butServerOnlineOffline = new DevExpress.XtraBars.BarButtonItem();
            butServerStartStop = new DevExpress.XtraBars.BarButtonItem();
            mnuPassword = new DevExpress.XtraBars.BarButtonItem();
            butSetConsolePassword = new DevExpress.XtraBars.BarButtonItem();
            butChangeConsolePassword = new DevExpress.XtraBars.BarButtonItem();
            butDisableConsolePassword = new DevExpress.XtraBars.BarButtonItem();
            butNavigateToWebSite = new DevExpress.XtraBars.BarButtonItem();
            butExplore = new DevExpress.XtraBars.BarButtonItem();
            butLogs = new DevExpress.XtraBars.BarButtonItem();
            butExport = new DevExpress.XtraBars.BarButtonItem();
            butImport = new DevExpress.XtraBars.BarButtonItem();
            butRegenerate = new DevExpress.XtraBars.BarButtonItem();
            butActivateEncryptionAtRest = new DevExpress.XtraBars.BarButtonItem();
            butGenerateRecoveryKit = new DevExpress.XtraBars.BarButtonItem();
            butDownloadRecoveryKit = new DevExpress.XtraBars.BarButtonItem();
            butOpenResponseFile = new DevExpress.XtraBars.BarButtonItem();
            butInstallSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            butUninstallSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            butStartStopSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            mnuInstallGateway = new DevExpress.XtraBars.BarButtonItem();
            butInstallDaldevelGatewayStandalone = new DevExpress.XtraBars.BarButtonItem();
            butInstallDaldevelGatewaySideBySide = new DevExpress.XtraBars.BarButtonItem();
            butEditDaldevelGateway = new DevExpress.XtraBars.BarButtonItem();
            butUpdateDaldevelGateway = new DevExpress.XtraBars.BarButtonItem();
            butUninstallDaldevelGateway = new DevExpress.XtraBars.BarButtonItem();
            butExploreGateway = new DevExpress.XtraBars.BarButtonItem();
            butRebuildIndexes = new DevExpress.XtraBars.BarButtonItem();
            butRemoveSecurityProvider = new DevExpress.XtraBars.BarButtonItem();
            butUsers = new DevExpress.XtraBars.BarButtonItem();
            butUserGroups = new DevExpress.XtraBars.BarButtonItem();
            butVaults = new DevExpress.XtraBars.BarButtonItem();
            butSystemSettings = new DevExpress.XtraBars.BarButtonItem();
            butSystemPermissions = new DevExpress.XtraBars.BarButtonItem();
            butBackupManager = new DevExpress.XtraBars.BarButtonItem();
            butApplicationLogs = new DevExpress.XtraBars.BarButtonItem();
            butOpenInstallationBackupFolder = new DevExpress.XtraBars.BarButtonItem();
            butGenerateSupportPackage = new DevExpress.XtraBars.BarButtonItem();
            butIISDiagnostic = new DevExpress.XtraBars.BarButtonItem();
            butCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            butOptions = new DevExpress.XtraBars.BarButtonItem();
            popupMenuInstallServer = new DevExpress.XtraBars.PopupMenu(components);
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuInstallGateway = new DevExpress.XtraBars.PopupMenu(components);
            popupMenuInstances = new DevExpress.XtraBars.PopupMenu(components);
            tpServer = new DevExpress.XtraBars.Ribbon.RibbonPage();
            gbNew = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroupExistingServer = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            lblKeysManagement = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            gbRecoveryKit = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            gbResponseFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroupRefresh = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            tpCompanions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            gbSchedulerService = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            gbDaldevelGateway = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            tpTools = new DevExpress.XtraBars.Ribbon.RibbonPage();
            gbDatabase = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            gbSecurityProvider = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            mnuAdministration = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            mnuSupport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroupSupport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            gridControlInstances = new DevExpress.XtraGrid.GridControl();
            bindingSourceInstanceSummary = new System.Windows.Forms.BindingSource(components);
            gridViewInstances = new DevExpress.XtraGrid.Views.Grid.GridView();
            gbName = new DevExpress.XtraGrid.Columns.GridColumn();
            gbId = new DevExpress.XtraGrid.Columns.GridColumn();
            gbInstanceType = new DevExpress.XtraGrid.Columns.GridColumn();
            gbInstanceTypeImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            gbState = new DevExpress.XtraGrid.Columns.GridColumn();
            gbStateImagesCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            gbVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            gbDatabaseVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            gbPath = new DevExpress.XtraGrid.Columns.GridColumn();
            gbScheduler = new DevExpress.XtraGrid.Columns.GridColumn();
            gbSchedulerImageCombo = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            ucInstanceDetails = new SOLROTIA.Console.UI.UserControls.UCInstanceDetails();
            splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(Loader.FrmLoader), true, true);
            lblVersion = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)ribbonControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstallServer).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstallGateway).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstances).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)gridControlInstances).BeginInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceInstanceSummary).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridViewInstances).BeginInit();
            SuspendLayout();
            // 
            // ribbonControl
            // 
            ribbonControl.ExpandCollapseItem.Id = 0;
            ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl.ExpandCollapseItem, ribbonControl.SearchEditItem, butNew, lblIISWebServer, butBasicInstallation, butAdvancedInstallation, butMigrateSqlDataSource, lblKestrelWebServer, butKestrelAdvancedInstallation, butRefresh, butEdit, butUpdate, butUninstall, butServerOnlineOffline, butServerStartStop, mnuPassword, butSetConsolePassword, butChangeConsolePassword, butDisableConsolePassword, butNavigateToWebSite, butExplore, butLogs, butExport, butImport, butRegenerate, butActivateEncryptionAtRest, butGenerateRecoveryKit, butDownloadRecoveryKit, butOpenResponseFile, butInstallSchedulerService, butUninstallSchedulerService, butStartStopSchedulerService, mnuInstallGateway, butInstallDaldevelGatewayStandalone, butInstallDaldevelGatewaySideBySide, butEditDaldevelGateway, butUpdateDaldevelGateway, butUninstallDaldevelGateway, butExploreGateway, butRebuildIndexes, butRemoveSecurityProvider, butUsers, butUserGroups, butVaults, butSystemSettings, butSystemPermissions, butBackupManager, butApplicationLogs, butOpenInstallationBackupFolder, butGenerateSupportPackage, butIISDiagnostic, butCheckForUpdates, butOptions });
            ribbonControl.Location = new System.Drawing.Point(0, 0);
            ribbonControl.MaxItemId = 52;
            ribbonControl.Name = "ribbonControl";
            ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { tpServer, tpCompanions, tpTools, mnuAdministration, mnuSupport });
            ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Microsoft365;
            ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            ribbonControl.ShowQatLocationSelector = false;
            ribbonControl.ShowToolbarCustomizeItem = false;
            ribbonControl.Size = new System.Drawing.Size(1000, 158);
            ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // butNew
            // 
            butNew.ActAsDropDown = true;
            butNew.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            butNew.Caption = "New";
            butNew.DropDownControl = popupMenuInstallServer;
            butNew.Id = 1;
            butNew.Name = "butNew";
            butNew.Tag = "[Value]";
            // 
            // lblIISWebServer
            // 
            lblIISWebServer.Caption = "IIS Web Server";
            lblIISWebServer.Id = 2;
            lblIISWebServer.ItemLinks.Add(butBasicInstallation);
            lblIISWebServer.ItemLinks.Add(butAdvancedInstallation);
            lblIISWebServer.ItemLinks.Add(butMigrateSqlDataSource);
            lblIISWebServer.Name = "lblIISWebServer";
            lblIISWebServer.Tag = "[Value]";
            // 
            // butBasicInstallation
            // 
            butBasicInstallation.Caption = "Basic Installation";
            butBasicInstallation.Id = 3;
            butBasicInstallation.Name = "butBasicInstallation";
            butBasicInstallation.Tag = "[Value]";
            butBasicInstallation.ItemClick += butNewBasic_ItemClick;
            // 
            // butAdvancedInstallation
            // 
            butAdvancedInstallation.Caption = "Advanced Installation";
            butAdvancedInstallation.Id = 4;
            butAdvancedInstallation.Name = "butAdvancedInstallation";
            butAdvancedInstallation.Tag = "[Value]";
            butAdvancedInstallation.ItemClick += barButtonItemIISAdvancedInstallation_ItemClick;
            // 
            // butMigrateSqlDataSource
            // 
            butMigrateSqlDataSource.Caption = "Migrate SQL Data Source";
            butMigrateSqlDataSource.Id = 5;
            butMigrateSqlDataSource.Name = "butMigrateSqlDataSource";
            butMigrateSqlDataSource.Tag = "[Value]";
            butMigrateSqlDataSource.ItemClick += barButtonItemMigrate_ItemClick;
            // 
            // lblKestrelWebServer
            // 
            lblKestrelWebServer.Caption = "Kestrel Web Server";
            lblKestrelWebServer.Id = 6;
            lblKestrelWebServer.ItemLinks.Add(butKestrelAdvancedInstallation);
            lblKestrelWebServer.Name = "lblKestrelWebServer";
            lblKestrelWebServer.Tag = "[Value]";
            // 
            // butKestrelAdvancedInstallation
            // 
            butKestrelAdvancedInstallation.Caption = "Advanced Installation";
            butKestrelAdvancedInstallation.Id = 7;
            butKestrelAdvancedInstallation.Name = "butKestrelAdvancedInstallation";
            butKestrelAdvancedInstallation.Tag = "[Value]";
            butKestrelAdvancedInstallation.ItemClick += barButtonItemKestrelAdvancedInstallation_ItemClick;
            // 
            // butRefresh
            // 
            butRefresh.Caption = "Refresh";
            butRefresh.Id = 8;
            butRefresh.Name = "butRefresh";
            butRefresh.Tag = "[Value]";
            butRefresh.ItemClick += barButtonItemRefresh_ItemClick;
            // 
            // butEdit
            // 
            butEdit.Caption = "Edit";
            butEdit.Id = 9;
            butEdit.Name = "butEdit";
            butEdit.Tag = "[Value]";
            butEdit.ItemClick += barButtonItemEdit_ItemClick;
            // 
            // butUpdate
            // 
            butUpdate.Caption = "Update";
            butUpdate.Id = 10;
            butUpdate.Name = "butUpdate";
            butUpdate.Tag = "[Value]";
            butUpdate.ItemClick += barButtonItemUpgrade_ItemClick;
            // 
            // butUninstall
            // 
            butUninstall.Caption = "Uninstall";
            butUninstall.Id = 11;
            butUninstall.Name = "butUninstall";
            butUninstall.Tag = "[Value]";
            butUninstall.ItemClick += barButtonItemUninstall_ItemClick;
            // 
            // butServerOnlineOffline
            // 
            butServerOnlineOffline.Caption = "Go Offline";
            butServerOnlineOffline.Id = 12;
            butServerOnlineOffline.Name = "butServerOnlineOffline";
            butServerOnlineOffline.Tag = "[Value]";
            butServerOnlineOffline.ItemClick += barButtonItemServerOnlineOffline_ItemClick;
            // 
            // butServerStartStop
            // 
            butServerStartStop.Caption = "Stop";
            butServerStartStop.Id = 13;
            butServerStartStop.Name = "butServerStartStop";
            butServerStartStop.Tag = "[Value]";
            butServerStartStop.ItemClick += butServerStartStop_ItemClick;
            // 
            // mnuPassword
            // 
            mnuPassword.ActAsDropDown = true;
            mnuPassword.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            mnuPassword.Caption = "Console Password";
            mnuPassword.DropDownControl = popupMenu1;
            mnuPassword.Id = 14;
            mnuPassword.Name = "mnuPassword";
            mnuPassword.Tag = "[Value]";
            // 
            // butSetConsolePassword
            // 
            butSetConsolePassword.Caption = "Set Console Password";
            butSetConsolePassword.Id = 15;
            butSetConsolePassword.Name = "butSetConsolePassword";
            butSetConsolePassword.Tag = "[Value]";
            butSetConsolePassword.ItemClick += barButtonItemSetConsolePassword_ItemClick;
            // 
            // butChangeConsolePassword
            // 
            butChangeConsolePassword.Caption = "Change Console Password";
            butChangeConsolePassword.Id = 16;
            butChangeConsolePassword.Name = "butChangeConsolePassword";
            butChangeConsolePassword.Tag = "[Value]";
            butChangeConsolePassword.ItemClick += barButtonItemChangeConsolePassword_ItemClick;
            // 
            // butDisableConsolePassword
            // 
            butDisableConsolePassword.Caption = "Disable Console Password";
            butDisableConsolePassword.Id = 17;
            butDisableConsolePassword.Name = "butDisableConsolePassword";
            butDisableConsolePassword.Tag = "[Value]";
            butDisableConsolePassword.ItemClick += barButtonItemDisableConsolePassword_ItemClick;
            // 
            // butNavigateToWebSite
            // 
            butNavigateToWebSite.Caption = "Browse";
            butNavigateToWebSite.Id = 18;
            butNavigateToWebSite.Name = "butNavigateToWebSite";
            butNavigateToWebSite.Tag = "[Value]";
            butNavigateToWebSite.ItemClick += barButtonItemBrowseUrl_ItemClick;
            // 
            // butExplore
            // 
            butExplore.Caption = "Explore";
            butExplore.Id = 19;
            butExplore.Name = "butExplore";
            butExplore.Tag = "[Value]";
            butExplore.ItemClick += barButtonItemBrowseDirectory_ItemClick;
            // 
            // butLogs
            // 
            butLogs.Caption = "Logs";
            butLogs.Id = 20;
            butLogs.Name = "butLogs";
            butLogs.Tag = "[Value]";
            butLogs.ItemClick += barButtonItemViewLogs_ItemClick;
            // 
            // butExport
            // 
            butExport.Caption = "Export";
            butExport.Id = 21;
            butExport.Name = "butExport";
            butExport.Tag = "[Value]";
            butExport.ItemClick += barButtonItemExport_ItemClick;
            // 
            // butImport
            // 
            butImport.Caption = "Import";
            butImport.Id = 22;
            butImport.Name = "butImport";
            butImport.Tag = "[Value]";
            butImport.ItemClick += barButtonItemImport_ItemClick;
            // 
            // butRegenerate
            // 
            butRegenerate.Caption = "Regenerate";
            butRegenerate.Id = 23;
            butRegenerate.Name = "butRegenerate";
            butRegenerate.Tag = "[Value]";
            butRegenerate.ItemClick += barButtonItemRegenerate_ItemClick;
            // 
            // butActivateEncryptionAtRest
            // 
            butActivateEncryptionAtRest.Caption = "Activate Encryption At Rest";
            butActivateEncryptionAtRest.Id = 24;
            butActivateEncryptionAtRest.Name = "butActivateEncryptionAtRest";
            butActivateEncryptionAtRest.Tag = "[Value]";
            butActivateEncryptionAtRest.ItemClick += butActivateEncryptionAtRest_ItemClick;
            // 
            // butGenerateRecoveryKit
            // 
            butGenerateRecoveryKit.Caption = "Generate";
            butGenerateRecoveryKit.Id = 25;
            butGenerateRecoveryKit.Name = "butGenerateRecoveryKit";
            butGenerateRecoveryKit.Tag = "[Value]";
            butGenerateRecoveryKit.ItemClick += butGenerateRecoveryKit_ItemClick;
            // 
            // butDownloadRecoveryKit
            // 
            butDownloadRecoveryKit.Caption = "Recover";
            butDownloadRecoveryKit.Id = 26;
            butDownloadRecoveryKit.Name = "butDownloadRecoveryKit";
            butDownloadRecoveryKit.Tag = "[Value]";
            butDownloadRecoveryKit.ItemClick += butDownloadRecoveryKit_ItemClick;
            // 
            // butOpenResponseFile
            // 
            butOpenResponseFile.Caption = "Open response file";
            butOpenResponseFile.Id = 27;
            butOpenResponseFile.Name = "butOpenResponseFile";
            butOpenResponseFile.Tag = "[Value]";
            butOpenResponseFile.ItemClick += butLoadResponseFile_ItemClick;
            // 
            // butInstallSchedulerService
            // 
            butInstallSchedulerService.Caption = "Install";
            butInstallSchedulerService.Id = 28;
            butInstallSchedulerService.Name = "butInstallSchedulerService";
            butInstallSchedulerService.Tag = "[Value]";
            butInstallSchedulerService.ItemClick += BarButtonItemInstallSchedulerService_ItemClick;
            // 
            // butUninstallSchedulerService
            // 
            butUninstallSchedulerService.Caption = "Uninstall";
            butUninstallSchedulerService.Id = 29;
            butUninstallSchedulerService.Name = "butUninstallSchedulerService";
            butUninstallSchedulerService.Tag = "[Value]";
            butUninstallSchedulerService.ItemClick += BarButtonItemUninstallSchedulerService_ItemClick;
            // 
            // butStartStopSchedulerService
            // 
            butStartStopSchedulerService.Caption = "Start";
            butStartStopSchedulerService.Id = 30;
            butStartStopSchedulerService.Name = "butStartStopSchedulerService";
            butStartStopSchedulerService.Tag = "[Value]";
            butStartStopSchedulerService.ItemClick += ButStartStopSchedulerService_ItemClick;
            // 
            // mnuInstallGateway
            // 
            mnuInstallGateway.ActAsDropDown = true;
            mnuInstallGateway.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            mnuInstallGateway.Caption = "Install";
            mnuInstallGateway.DropDownControl = popupMenuInstallGateway;
            mnuInstallGateway.Id = 31;
            mnuInstallGateway.Name = "mnuInstallGateway";
            mnuInstallGateway.Tag = "[Value]";
            // 
            // butInstallDaldevelGatewayStandalone
            // 
            butInstallDaldevelGatewayStandalone.Caption = "Standard Installation";
            butInstallDaldevelGatewayStandalone.Id = 32;
            butInstallDaldevelGatewayStandalone.Name = "butInstallDaldevelGatewayStandalone";
            butInstallDaldevelGatewayStandalone.Tag = "[Value]";
            butInstallDaldevelGatewayStandalone.ItemClick += butInstallDaldevelGatewayStandalone_ItemClick;
            // 
            // butInstallDaldevelGatewaySideBySide
            // 
            butInstallDaldevelGatewaySideBySide.Caption = "Side by Side Installation";
            butInstallDaldevelGatewaySideBySide.Id = 33;
            butInstallDaldevelGatewaySideBySide.Name = "butInstallDaldevelGatewaySideBySide";
            butInstallDaldevelGatewaySideBySide.Tag = "[Value]";
            butInstallDaldevelGatewaySideBySide.ItemClick += butInstallDaldevelGatewaySideBySide_ItemClick;
            // 
            // butEditDaldevelGateway
            // 
            butEditDaldevelGateway.Caption = "Edit";
            butEditDaldevelGateway.Id = 34;
            butEditDaldevelGateway.Name = "butEditDaldevelGateway";
            butEditDaldevelGateway.Tag = "[Value]";
            butEditDaldevelGateway.ItemClick += butEditDaldevelGateway_ItemClick;
            // 
            // butUpdateDaldevelGateway
            // 
            butUpdateDaldevelGateway.Caption = "Update";
            butUpdateDaldevelGateway.Id = 35;
            butUpdateDaldevelGateway.Name = "butUpdateDaldevelGateway";
            butUpdateDaldevelGateway.Tag = "[Value]";
            butUpdateDaldevelGateway.ItemClick += butUpdateDaldevelGateway_ItemClick;
            // 
            // butUninstallDaldevelGateway
            // 
            butUninstallDaldevelGateway.Caption = "Uninstall";
            butUninstallDaldevelGateway.Id = 36;
            butUninstallDaldevelGateway.Name = "butUninstallDaldevelGateway";
            butUninstallDaldevelGateway.Tag = "[Value]";
            butUninstallDaldevelGateway.ItemClick += butUninstallDaldevelGateway_ItemClick;
            // 
            // butExploreGateway
            // 
            butExploreGateway.Caption = "Explore";
            butExploreGateway.Id = 37;
            butExploreGateway.Name = "butExploreGateway";
            butExploreGateway.Tag = "[Value]";
            butExploreGateway.ItemClick += butExploreGateway_ItemClick;
            // 
            // butRebuildIndexes
            // 
            butRebuildIndexes.Caption = "Rebuild Indexes";
            butRebuildIndexes.Id = 38;
            butRebuildIndexes.Name = "butRebuildIndexes";
            butRebuildIndexes.Tag = "[Value]";
            butRebuildIndexes.ItemClick += ButRebuildIndexes_ItemClick;
            // 
            // butRemoveSecurityProvider
            // 
            butRemoveSecurityProvider.Caption = "Remove Security Provider";
            butRemoveSecurityProvider.Id = 39;
            butRemoveSecurityProvider.Name = "butRemoveSecurityProvider";
            butRemoveSecurityProvider.Tag = "[Value]";
            butRemoveSecurityProvider.ItemClick += butRemoveSecurityProvider_ItemClick;
            // 
            // butUsers
            // 
            butUsers.Caption = "Users";
            butUsers.Id = 40;
            butUsers.Name = "butUsers";
            butUsers.Tag = "[Value]";
            butUsers.ItemClick += barButtonItemAdministrationUsers_ItemClick;
            // 
            // butUserGroups
            // 
            butUserGroups.Caption = "User Groups";
            butUserGroups.Id = 41;
            butUserGroups.Name = "butUserGroups";
            butUserGroups.Tag = "[Value]";
            butUserGroups.ItemClick += barButtonItemAdministationRoles_ItemClick;
            // 
            // butVaults
            // 
            butVaults.Caption = "Vaults";
            butVaults.Id = 42;
            butVaults.Name = "butVaults";
            butVaults.Tag = "[Value]";
            butVaults.ItemClick += barButtonItemAdministrationVaults_ItemClick;
            // 
            // butSystemSettings
            // 
            butSystemSettings.Caption = "System Settings";
            butSystemSettings.Id = 43;
            butSystemSettings.Name = "butSystemSettings";
            butSystemSettings.Tag = "[Value]";
            butSystemSettings.ItemClick += barButtonItemAdministrationSystemSettings_ItemClick;
            // 
            // butSystemPermissions
            // 
            butSystemPermissions.Caption = "System Permissions";
            butSystemPermissions.Id = 44;
            butSystemPermissions.Name = "butSystemPermissions";
            butSystemPermissions.Tag = "[Value]";
            butSystemPermissions.ItemClick += barButtonItemAdministrationSystemPermissions_ItemClick;
            // 
            // butBackupManager
            // 
            butBackupManager.Caption = "Backup Manager";
            butBackupManager.Id = 45;
            butBackupManager.Name = "butBackupManager";
            butBackupManager.Tag = "[Value]";
            butBackupManager.ItemClick += barButtonItemAdministrationBackupManager_ItemClick;
            // 
            // butApplicationLogs
            // 
            butApplicationLogs.Caption = "Application Logs";
            butApplicationLogs.Id = 46;
            butApplicationLogs.Name = "butApplicationLogs";
            butApplicationLogs.Tag = "[Value]";
            butApplicationLogs.ItemClick += butApplicationLogs_ItemClick;
            // 
            // butOpenInstallationBackupFolder
            // 
            butOpenInstallationBackupFolder.Caption = "Open Installation Backup Folder";
            butOpenInstallationBackupFolder.Id = 47;
            butOpenInstallationBackupFolder.Name = "butOpenInstallationBackupFolder";
            butOpenInstallationBackupFolder.Tag = "[Value]";
            butOpenInstallationBackupFolder.ItemClick += ButOpenInstallationBackupFolder_ItemClick;
            // 
            // butGenerateSupportPackage
            // 
            butGenerateSupportPackage.Caption = "Generate Support Package";
            butGenerateSupportPackage.Id = 48;
            butGenerateSupportPackage.Name = "butGenerateSupportPackage";
            butGenerateSupportPackage.Tag = "[Value]";
            butGenerateSupportPackage.ItemClick += butGenerateSupportPackage_ItemClick;
            // 
            // butIISDiagnostic
            // 
            butIISDiagnostic.Caption = "IIS Diagnostic";
            butIISDiagnostic.Id = 49;
            butIISDiagnostic.Name = "butIISDiagnostic";
            butIISDiagnostic.Tag = "[Value]";
            butIISDiagnostic.ItemClick += butIISDiagnostic_ItemClick;
            // 
            // butCheckForUpdates
            // 
            butCheckForUpdates.Caption = "Check For Update";
            butCheckForUpdates.Id = 50;
            butCheckForUpdates.Name = "butCheckForUpdates";
            butCheckForUpdates.Tag = "[Value]";
            butCheckForUpdates.ItemClick += ButCheckForUpdate_ItemClick;
            // 
            // butOptions
            // 
            butOptions.Caption = "Options";
            butOptions.Id = 51;
            butOptions.Name = "butOptions";
            butOptions.Tag = "[Value]";
            butOptions.ItemClick += butOptions_ItemClick;
            // 
            // popupMenuInstallServer
            // 
            popupMenuInstallServer.ItemLinks.Add(lblIISWebServer);
            popupMenuInstallServer.ItemLinks.Add(lblKestrelWebServer);
            popupMenuInstallServer.Name = "popupMenuInstallServer";
            popupMenuInstallServer.Ribbon = ribbonControl;
            // 
            // popupMenu1
            // 
            popupMenu1.ItemLinks.Add(butSetConsolePassword);
            popupMenu1.ItemLinks.Add(butChangeConsolePassword);
            popupMenu1.ItemLinks.Add(butDisableConsolePassword);
            popupMenu1.Name = "popupMenu1";
            popupMenu1.Ribbon = ribbonControl;
            // 
            // popupMenuInstallGateway
            // 
            popupMenuInstallGateway.ItemLinks.Add(butInstallDaldevelGatewayStandalone);
            popupMenuInstallGateway.ItemLinks.Add(butInstallDaldevelGatewaySideBySide);
            popupMenuInstallGateway.Name = "popupMenuInstallGateway";
            popupMenuInstallGateway.Ribbon = ribbonControl;
            // 
            // popupMenuInstances
            // 
            popupMenuInstances.ItemLinks.Add(butEdit);
            popupMenuInstances.ItemLinks.Add(butUpdate);
            popupMenuInstances.ItemLinks.Add(butUninstall);
            popupMenuInstances.ItemLinks.Add(butServerOnlineOffline);
            popupMenuInstances.ItemLinks.Add(butServerStartStop);
            popupMenuInstances.ItemLinks.Add(butNavigateToWebSite);
            popupMenuInstances.ItemLinks.Add(butExplore);
            popupMenuInstances.ItemLinks.Add(butLogs);
            popupMenuInstances.Name = "popupMenuInstances";
            popupMenuInstances.Ribbon = ribbonControl;
            // 
            // tpServer
            // 
            tpServer.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { gbNew, ribbonPageGroupExistingServer, lblKeysManagement, gbRecoveryKit, gbResponseFile, ribbonPageGroupRefresh });
            tpServer.Name = "tpServer";
            tpServer.Tag = "[Value]";
            tpServer.Text = "Server";
            // 
            // gbNew
            // 
            gbNew.AllowTextClipping = false;
            gbNew.ItemLinks.Add(butNew);
            gbNew.Name = "gbNew";
            gbNew.Text = "New";
            // 
            // ribbonPageGroupExistingServer
            // 
            ribbonPageGroupExistingServer.AllowTextClipping = false;
            ribbonPageGroupExistingServer.ItemLinks.Add(butEdit);
            ribbonPageGroupExistingServer.ItemLinks.Add(butUpdate);
            ribbonPageGroupExistingServer.ItemLinks.Add(butUninstall);
            ribbonPageGroupExistingServer.ItemLinks.Add(butServerOnlineOffline);
            ribbonPageGroupExistingServer.ItemLinks.Add(butServerStartStop);
            ribbonPageGroupExistingServer.ItemLinks.Add(mnuPassword);
            ribbonPageGroupExistingServer.Name = "ribbonPageGroupExistingServer";
            ribbonPageGroupExistingServer.Text = "Instance";
            // 
            // lblKeysManagement
            // 
            lblKeysManagement.AllowTextClipping = false;
            lblKeysManagement.ItemLinks.Add(butExport);
            lblKeysManagement.ItemLinks.Add(butImport);
            lblKeysManagement.ItemLinks.Add(butRegenerate);
            lblKeysManagement.ItemLinks.Add(butActivateEncryptionAtRest);
            lblKeysManagement.Name = "lblKeysManagement";
            lblKeysManagement.Text = "Keys Management";
            // 
            // gbRecoveryKit
            // 
            gbRecoveryKit.AllowTextClipping = false;
            gbRecoveryKit.ItemLinks.Add(butGenerateRecoveryKit);
            gbRecoveryKit.ItemLinks.Add(butDownloadRecoveryKit);
            gbRecoveryKit.Name = "gbRecoveryKit";
            gbRecoveryKit.Text = "Recovery Kit";
            // 
            // gbResponseFile
            // 
            gbResponseFile.AllowTextClipping = false;
            gbResponseFile.ItemLinks.Add(butOpenResponseFile);
            gbResponseFile.Name = "gbResponseFile";
            gbResponseFile.Text = "Response File";
            // 
            // ribbonPageGroupRefresh
            // 
            ribbonPageGroupRefresh.AllowTextClipping = false;
            ribbonPageGroupRefresh.ItemLinks.Add(butRefresh);
            ribbonPageGroupRefresh.ItemLinks.Add(butNavigateToWebSite);
            ribbonPageGroupRefresh.ItemLinks.Add(butExplore);
            ribbonPageGroupRefresh.ItemLinks.Add(butLogs);
            ribbonPageGroupRefresh.Name = "ribbonPageGroupRefresh";
            // 
            // tpCompanions
            // 
            tpCompanions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { gbSchedulerService, gbDaldevelGateway });
            tpCompanions.Name = "tpCompanions";
            tpCompanions.Tag = "[Value]";
            tpCompanions.Text = "Companions";
            // 
            // gbSchedulerService
            // 
            gbSchedulerService.AllowTextClipping = false;
            gbSchedulerService.ItemLinks.Add(butInstallSchedulerService);
            gbSchedulerService.ItemLinks.Add(butUninstallSchedulerService);
            gbSchedulerService.ItemLinks.Add(butStartStopSchedulerService);
            gbSchedulerService.Name = "gbSchedulerService";
            gbSchedulerService.Text = "Scheduler Service";
            // 
            // gbDaldevelGateway
            // 
            gbDaldevelGateway.AllowTextClipping = false;
            gbDaldevelGateway.ItemLinks.Add(mnuInstallGateway);
            gbDaldevelGateway.ItemLinks.Add(butEditDaldevelGateway);
            gbDaldevelGateway.ItemLinks.Add(butUpdateDaldevelGateway);
            gbDaldevelGateway.ItemLinks.Add(butUninstallDaldevelGateway);
            gbDaldevelGateway.ItemLinks.Add(butExploreGateway);
            gbDaldevelGateway.Name = "gbDaldevelGateway";
            gbDaldevelGateway.Text = "Daldevel Gateway";
            // 
            // tpTools
            // 
            tpTools.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { gbDatabase, gbSecurityProvider });
            tpTools.Name = "tpTools";
            tpTools.Tag = "[Value]";
            tpTools.Text = "Tools";
            // 
            // gbDatabase
            // 
            gbDatabase.AllowTextClipping = false;
            gbDatabase.ItemLinks.Add(butRebuildIndexes);
            gbDatabase.Name = "gbDatabase";
            gbDatabase.Text = "Database";
            // 
            // gbSecurityProvider
            // 
            gbSecurityProvider.AllowTextClipping = false;
            gbSecurityProvider.ItemLinks.Add(butRemoveSecurityProvider);
            gbSecurityProvider.Name = "gbSecurityProvider";
            gbSecurityProvider.Text = "Security Provider";
            // 
            // mnuAdministration
            // 
            mnuAdministration.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroup1 });
            mnuAdministration.Name = "mnuAdministration";
            mnuAdministration.Tag = "[Value]";
            mnuAdministration.Text = "Administration";
            // 
            // ribbonPageGroup1
            // 
            ribbonPageGroup1.AllowTextClipping = false;
            ribbonPageGroup1.ItemLinks.Add(butUsers);
            ribbonPageGroup1.ItemLinks.Add(butUserGroups);
            ribbonPageGroup1.ItemLinks.Add(butVaults);
            ribbonPageGroup1.ItemLinks.Add(butSystemSettings);
            ribbonPageGroup1.ItemLinks.Add(butSystemPermissions);
            ribbonPageGroup1.ItemLinks.Add(butBackupManager);
            ribbonPageGroup1.Name = "ribbonPageGroup1";
            ribbonPageGroup1.Text = "Administration";
            // 
            // mnuSupport
            // 
            mnuSupport.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { ribbonPageGroupSupport, ribbonPageGroup3 });
            mnuSupport.Name = "mnuSupport";
            mnuSupport.Tag = "[Value]";
            mnuSupport.Text = "Support";
            // 
            // ribbonPageGroupSupport
            // 
            ribbonPageGroupSupport.AllowTextClipping = false;
            ribbonPageGroupSupport.ItemLinks.Add(butApplicationLogs);
            ribbonPageGroupSupport.ItemLinks.Add(butOpenInstallationBackupFolder);
            ribbonPageGroupSupport.ItemLinks.Add(butGenerateSupportPackage);
            ribbonPageGroupSupport.ItemLinks.Add(butIISDiagnostic);
            ribbonPageGroupSupport.ItemLinks.Add(butCheckForUpdates);
            ribbonPageGroupSupport.Name = "ribbonPageGroupSupport";
            ribbonPageGroupSupport.Text = "Support";
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.AllowTextClipping = false;
            ribbonPageGroup3.ItemLinks.Add(butOptions);
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // splitContainerControl1
            // 
            splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainerControl1.Location = new System.Drawing.Point(0, 158);
            splitContainerControl1.Name = "splitContainerControl1";
            splitContainerControl1.Panel1.Controls.Add(gridControlInstances);
            splitContainerControl1.Panel2.Controls.Add(ucInstanceDetails);
            splitContainerControl1.Size = new System.Drawing.Size(1000, 423);
            splitContainerControl1.SplitterDistance = 600;
            splitContainerControl1.TabIndex = 1;
            // 
            // gridControlInstances
            // 
            gridControlInstances.DataSource = bindingSourceInstanceSummary;
            gridControlInstances.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControlInstances.Location = new System.Drawing.Point(0, 0);
            gridControlInstances.MainView = gridViewInstances;
            gridControlInstances.Name = "gridControlInstances";
            gridControlInstances.Size = new System.Drawing.Size(600, 423);
            gridControlInstances.TabIndex = 0;
            gridControlInstances.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridViewInstances });
            gridControlInstances.MouseDoubleClick += gridControlInstances_DoubleClick;
            // 
            // bindingSourceInstanceSummary
            // 
            bindingSourceInstanceSummary.CurrentChanged += BindingSourceInstanceSummary_CurrentChanged;
            // 
            // gridViewInstances
            // 
            gridViewInstances.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gbName, gbId, gbInstanceType, gbState, gbVersion, gbDatabaseVersion, gbPath, gbScheduler });
            gridViewInstances.GridControl = gridControlInstances;
            gridViewInstances.Name = "gridViewInstances";
            gridViewInstances.OptionsBehavior.Editable = false;
            gridViewInstances.OptionsView.ShowGroupPanel = false;
            gridViewInstances.CustomDrawCell += GridViewInstances_CustomDrawCell;
            gridViewInstances.MouseDown += gridViewInstances_MouseDown;
            // 
            // gbName
            // 
            gbName.Caption = "Name";
            gbName.FieldName = "Name";
            gbName.Name = "gbName";
            gbName.Visible = true;
            gbName.VisibleIndex = 0;
            // 
            // gbId
            // 
            gbId.Caption = "Id";
            gbId.FieldName = "Id";
            gbId.Name = "gbId";
            gbId.Visible = true;
            gbId.VisibleIndex = 1;
            // 
            // gbInstanceType
            // 
            gbInstanceType.Caption = "Type";
            gbInstanceType.ColumnEdit = gbInstanceTypeImageCombo;
            gbInstanceType.FieldName = "InstanceType";
            gbInstanceType.Name = "gbInstanceType";
            gbInstanceType.Visible = true;
            gbInstanceType.VisibleIndex = 2;
            // 
            // gbInstanceTypeImageCombo
            // 
            gbInstanceTypeImageCombo.Name = "gbInstanceTypeImageCombo";
            // 
            // gbState
            // 
            gbState.Caption = "State";
            gbState.ColumnEdit = gbStateImagesCombo;
            gbState.FieldName = "State";
            gbState.Name = "gbState";
            gbState.Visible = true;
            gbState.VisibleIndex = 3;
            // 
            // gbStateImagesCombo
            // 
            gbStateImagesCombo.Name = "gbStateImagesCombo";
            // 
            // gbVersion
            // 
            gbVersion.Caption = "Version";
            gbVersion.FieldName = "Version";
            gbVersion.Name = "gbVersion";
            gbVersion.Visible = true;
            gbVersion.VisibleIndex = 4;
            // 
            // gbDatabaseVersion
            // 
            gbDatabaseVersion.Caption = "Database Version";
            gbDatabaseVersion.FieldName = "DatabaseVersion";
            gbDatabaseVersion.Name = "gbDatabaseVersion";
            gbDatabaseVersion.Visible = true;
            gbDatabaseVersion.VisibleIndex = 5;
            // 
            // gbPath
            // 
            gbPath.Caption = "Path";
            gbPath.FieldName = "InstallationPath";
            gbPath.Name = "gbPath";
            gbPath.Visible = true;
            gbPath.VisibleIndex = 6;
            // 
            // gbScheduler
            // 
            gbScheduler.Caption = "Scheduler";
            gbScheduler.ColumnEdit = gbSchedulerImageCombo;
            gbScheduler.FieldName = "SchedulerState";
            gbScheduler.Name = "gbScheduler";
            gbScheduler.Visible = true;
            gbScheduler.VisibleIndex = 7;
            // 
            // gbSchedulerImageCombo
            // 
            gbSchedulerImageCombo.Name = "gbSchedulerImageCombo";
            // 
            // ucInstanceDetails
            // 
            ucInstanceDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            ucInstanceDetails.Location = new System.Drawing.Point(0, 0);
            ucInstanceDetails.Name = "ucInstanceDetails";
            ucInstanceDetails.Size = new System.Drawing.Size(396, 423);
            ucInstanceDetails.TabIndex = 0;
            // 
            // splashScreenManager
            // 
            splashScreenManager.ClosingDelay = 500;
            // 
            // lblVersion
            // 
            lblVersion.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblVersion.Location = new System.Drawing.Point(0, 581);
            lblVersion.Name = "lblVersion";
            lblVersion.Padding = new System.Windows.Forms.Padding(5);
            lblVersion.Size = new System.Drawing.Size(1000, 19);
            lblVersion.TabIndex = 2;
            lblVersion.Tag = "[Value]";
            lblVersion.Text = "0.0.0.0";
            // 
            // FrmMain
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1000, 600);
            Controls.Add(splitContainerControl1);
            Controls.Add(lblVersion);
            Controls.Add(ribbonControl);
            Name = "FrmMain";
            Ribbon = ribbonControl;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            FormClosing += FrmMain_FormClosing;
            Load += FrmMain_Load;
            Shown += FrmMain_Shown;
            ((System.ComponentModel.ISupportInitialize)ribbonControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstallServer).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstallGateway).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstances).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridViewInstances).EndInit();
            ((System.ComponentModel.ISupportInitialize)bindingSourceInstanceSummary).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControlInstances).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
