using SOLROTIA.Console.Common.Business.Helper;

namespace SOLROTIA.Console.UI.Form
{
    partial class FrmMainNoIIS
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            butInstallSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            butUninstallSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            butOpenResponseFile = new DevExpress.XtraBars.BarButtonItem();
            butCheckForUpdates = new DevExpress.XtraBars.BarButtonItem();
            butStartStopSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            butOptions = new DevExpress.XtraBars.BarButtonItem();
            butInstallDaldevelGatewayStandalone = new DevExpress.XtraBars.BarButtonItem();
            butUninstallDaldevelGateway = new DevExpress.XtraBars.BarButtonItem();
            butUpdateDaldevelGateway = new DevExpress.XtraBars.BarButtonItem();
            butEditDaldevelGateway = new DevExpress.XtraBars.BarButtonItem();
            mnuInstallGateway = new DevExpress.XtraBars.BarButtonItem();
            popupMenuInstallGateway = new DevExpress.XtraBars.PopupMenu(components);
            butApplicationLogs = new DevExpress.XtraBars.BarButtonItem();
            butOpenInstallationBackupFolder = new DevExpress.XtraBars.BarButtonItem();
            butGenerateSupportPackage = new DevExpress.XtraBars.BarButtonItem();
            butUpdateSchedulerService = new DevExpress.XtraBars.BarButtonItem();
            tpCompanions = new DevExpress.XtraBars.Ribbon.RibbonPage();
            gbSchedulerService = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            gbDaldevelGateway = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            gbResponseFile = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            mnuSupport = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroupSupport = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(Loader.FrmLoader), true, true);
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblPathGatewayValue = new DevExpress.XtraEditors.LabelControl();
            lblStatusGatewayValue = new DevExpress.XtraEditors.LabelControl();
            gbSchedulerServiceDetail = new Controls.LineLabelControl();
            gbDaldevelGatewayDetails = new Controls.LineLabelControl();
            lblStatusScheduler = new DevExpress.XtraEditors.LabelControl();
            lblStatusGateway = new DevExpress.XtraEditors.LabelControl();
            lblInstallationPathScheduler = new DevExpress.XtraEditors.LabelControl();
            lblInstallationPathGateway = new DevExpress.XtraEditors.LabelControl();
            lblStatusSchedulerValue = new DevExpress.XtraEditors.LabelControl();
            lblPathSchedulerValue = new DevExpress.XtraEditors.LabelControl();
            lblVersion = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)ribbonControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstallGateway).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dockManager1).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ribbonControl
            // 
            ribbonControl.ExpandCollapseItem.Id = 0;
            ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] { ribbonControl.ExpandCollapseItem, ribbonControl.SearchEditItem, butInstallSchedulerService, butUninstallSchedulerService, butOpenResponseFile, butCheckForUpdates, butStartStopSchedulerService, butOptions, butInstallDaldevelGatewayStandalone, butUninstallDaldevelGateway, butUpdateDaldevelGateway, butEditDaldevelGateway, mnuInstallGateway, butApplicationLogs, butOpenInstallationBackupFolder, butUpdateSchedulerService, butGenerateSupportPackage });
            ribbonControl.Location = new System.Drawing.Point(0, 0);
            ribbonControl.MaxItemId = 55;
            ribbonControl.Name = "ribbonControl";
            ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { tpCompanions, mnuSupport });
            ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Microsoft365;
            ribbonControl.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            ribbonControl.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            ribbonControl.ShowQatLocationSelector = false;
            ribbonControl.ShowToolbarCustomizeItem = false;
            ribbonControl.Size = new System.Drawing.Size(760, 158);
            ribbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // butInstallSchedulerService
            // 
            butInstallSchedulerService.Caption = "Install";
            butInstallSchedulerService.Id = 11;
            butInstallSchedulerService.Name = "butInstallSchedulerService";
            butInstallSchedulerService.Tag = "[Value]";
            butInstallSchedulerService.ItemClick += BarButtonItemInstallSchedulerService_ItemClick;
            // 
            // butUninstallSchedulerService
            // 
            butUninstallSchedulerService.Caption = "Uninstall";
            butUninstallSchedulerService.Id = 12;
            butUninstallSchedulerService.Name = "butUninstallSchedulerService";
            butUninstallSchedulerService.Tag = "[Value]";
            butUninstallSchedulerService.ItemClick += BarButtonItemUninstallSchedulerService_ItemClick;
            // 
            // butOpenResponseFile
            // 
            butOpenResponseFile.Caption = "Open response file";
            butOpenResponseFile.Id = 47;
            butOpenResponseFile.Name = "butOpenResponseFile";
            butOpenResponseFile.ItemClick += butLoadResponseFile_ItemClick;
            // 
            // butCheckForUpdates
            // 
            butCheckForUpdates.Caption = "Check For Update";
            butCheckForUpdates.Id = 37;
            butCheckForUpdates.Name = "butCheckForUpdates";
            butCheckForUpdates.ItemClick += ButCheckForUpdate_ItemClick;
            // 
            // butStartStopSchedulerService
            // 
            butStartStopSchedulerService.Caption = "Start";
            butStartStopSchedulerService.Id = 38;
            butStartStopSchedulerService.Name = "butStartStopSchedulerService";
            butStartStopSchedulerService.Tag = "[Value]";
            butStartStopSchedulerService.ItemClick += ButStartStopSchedulerService_ItemClick;
            // 
            // butOptions
            // 
            butOptions.Caption = "Options";
            butOptions.Id = 40;
            butOptions.Name = "butOptions";
            butOptions.ItemClick += butOptions_ItemClick;
            // 
            // butInstallDaldevelGatewayStandalone
            // 
            butInstallDaldevelGatewayStandalone.Caption = "Install Standalone";
            butInstallDaldevelGatewayStandalone.Id = 44;
            butInstallDaldevelGatewayStandalone.Name = "butInstallDaldevelGatewayStandalone";
            butInstallDaldevelGatewayStandalone.Tag = "[Value]";
            butInstallDaldevelGatewayStandalone.ItemClick += butInstallDaldevelGatewayStandalone_ItemClick;
            // 
            // butUninstallDaldevelGateway
            // 
            butUninstallDaldevelGateway.Caption = "Uninstall";
            butUninstallDaldevelGateway.Id = 45;
            butUninstallDaldevelGateway.Name = "butUninstallDaldevelGateway";
            butUninstallDaldevelGateway.Tag = "[Value]";
            butUninstallDaldevelGateway.ItemClick += butUninstallDaldevelGateway_ItemClick;
            // 
            // butUpdateDaldevelGateway
            // 
            butUpdateDaldevelGateway.Caption = "Update";
            butUpdateDaldevelGateway.Id = 46;
            butUpdateDaldevelGateway.Name = "butUpdateDaldevelGateway";
            butUpdateDaldevelGateway.Tag = "[Value]";
            butUpdateDaldevelGateway.ItemClick += butUpdateDaldevelGateway_ItemClick;
            // 
            // butEditDaldevelGateway
            // 
            butEditDaldevelGateway.Caption = "Edit";
            butEditDaldevelGateway.Id = 47;
            butEditDaldevelGateway.Name = "butEditDaldevelGateway";
            butEditDaldevelGateway.Tag = "[Value]";
            butEditDaldevelGateway.ItemClick += butEditDaldevelGateway_ItemClick;
            // 
            // mnuInstallGateway
            // 
            mnuInstallGateway.ActAsDropDown = true;
            mnuInstallGateway.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            mnuInstallGateway.Caption = "Install";
            mnuInstallGateway.DropDownControl = popupMenuInstallGateway;
            mnuInstallGateway.Id = 48;
            mnuInstallGateway.Name = "mnuInstallGateway";
            mnuInstallGateway.Tag = "[Value]";
            // 
            // popupMenuInstallGateway
            // 
            popupMenuInstallGateway.ItemLinks.Add(butInstallDaldevelGatewayStandalone);
            popupMenuInstallGateway.Name = "popupMenuInstallGateway";
            popupMenuInstallGateway.Ribbon = ribbonControl;
            // 
            // butApplicationLogs
            // 
            butApplicationLogs.Caption = "Application Logs";
            butApplicationLogs.Id = 34;
            butApplicationLogs.Name = "butApplicationLogs";
            butApplicationLogs.ItemClick += butApplicationLogs_ItemClick;
            // 
            // butOpenInstallationBackupFolder
            // 
            butOpenInstallationBackupFolder.Caption = "Open Installation Backup Folder";
            butOpenInstallationBackupFolder.Id = 38;
            butOpenInstallationBackupFolder.Name = "butOpenInstallationBackupFolder";
            butOpenInstallationBackupFolder.ItemClick += ButOpenInstallationBackupFolder_ItemClick;
            // 
            // butUpdateSchedulerService
            // 
            butUpdateSchedulerService.Caption = "Update";
            butUpdateSchedulerService.Id = 53;
            butUpdateSchedulerService.Name = "butUpdateSchedulerService";
            butUpdateSchedulerService.Tag = "[Value]";
            butUpdateSchedulerService.ItemClick += butUpdateScheduler_ItemClick;
            // 
            // butGenerateSupportPackage
            // 
            butGenerateSupportPackage.Caption = "Generate Support Package";
            butGenerateSupportPackage.Id = 54;
            butGenerateSupportPackage.Name = "butGenerateSupportPackage";
            butGenerateSupportPackage.ItemClick += butGenerateSupportPackage_ItemClick;
            // 
            // tpCompanions
            // 
            tpCompanions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { gbSchedulerService, gbDaldevelGateway, gbResponseFile });
            tpCompanions.Name = "tpCompanions";
            tpCompanions.Text = "Companions";
            // 
            // gbSchedulerService
            // 
            gbSchedulerService.AllowTextClipping = false;
            gbSchedulerService.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            gbSchedulerService.ItemLinks.Add(butInstallSchedulerService);
            gbSchedulerService.ItemLinks.Add(butUpdateSchedulerService);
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
            gbDaldevelGateway.Name = "gbDaldevelGateway";
            gbDaldevelGateway.Text = "Daldevel Gateway";
            // 
            // gbResponseFile
            // 
            gbResponseFile.AllowTextClipping = false;
            gbResponseFile.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            gbResponseFile.ItemLinks.Add(butOpenResponseFile);
            gbResponseFile.Name = "gbResponseFile";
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
            ribbonPageGroupSupport.ItemLinks.Add(butApplicationLogs);
            ribbonPageGroupSupport.ItemLinks.Add(butOpenInstallationBackupFolder);
            ribbonPageGroupSupport.ItemLinks.Add(butGenerateSupportPackage);
            ribbonPageGroupSupport.ItemLinks.Add(butCheckForUpdates);
            ribbonPageGroupSupport.Name = "ribbonPageGroupSupport";
            // 
            // ribbonPageGroup3
            // 
            ribbonPageGroup3.ItemLinks.Add(butOptions);
            ribbonPageGroup3.Name = "ribbonPageGroup3";
            // 
            // dockManager1
            // 
            dockManager1.Form = this;
            dockManager1.TopZIndexControls.AddRange(new string[] { "DevExpress.XtraBars.BarDockControl", "DevExpress.XtraBars.StandaloneBarDockControl", "System.Windows.Forms.StatusBar", "System.Windows.Forms.MenuStrip", "System.Windows.Forms.StatusStrip", "DevExpress.XtraBars.Ribbon.RibbonStatusBar", "DevExpress.XtraBars.Ribbon.RibbonControl", "DevExpress.XtraBars.Navigation.OfficeNavigationBar", "DevExpress.XtraBars.Navigation.TileNavPane", "DevExpress.XtraBars.TabFormControl", "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl" });
            // 
            // splashScreenManager
            // 
            splashScreenManager.ClosingDelay = 500;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 18.80878F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 81.19122F));
            tableLayoutPanel1.Controls.Add(gbSchedulerServiceDetail, 0, 0);
            tableLayoutPanel1.Controls.Add(lblStatusScheduler, 0, 1);
            tableLayoutPanel1.Controls.Add(lblStatusSchedulerValue, 1, 1);
            tableLayoutPanel1.Controls.Add(lblInstallationPathScheduler, 0, 2);
            tableLayoutPanel1.Controls.Add(lblPathSchedulerValue, 1, 2);
            tableLayoutPanel1.Controls.Add(gbDaldevelGatewayDetails, 0, 3);
            tableLayoutPanel1.Controls.Add(lblStatusGateway, 0, 4);
            tableLayoutPanel1.Controls.Add(lblStatusGatewayValue, 1, 4);
            tableLayoutPanel1.Controls.Add(lblInstallationPathGateway, 0, 5);
            tableLayoutPanel1.Controls.Add(lblPathGatewayValue, 1, 5);
            tableLayoutPanel1.Location = new System.Drawing.Point(12, 164);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 10;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new System.Drawing.Size(708, 330);
            tableLayoutPanel1.TabIndex = 20;
            // 
            // lblPathGatewayValue
            // 
            lblPathGatewayValue.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblPathGatewayValue.Location = new System.Drawing.Point(136, 213);
            lblPathGatewayValue.Name = "lblPathGatewayValue";
            lblPathGatewayValue.Size = new System.Drawing.Size(26, 13);
            lblPathGatewayValue.TabIndex = 14;
            lblPathGatewayValue.Tag = "[Value]";
            lblPathGatewayValue.Text = "Value";
            // 
            // lblStatusGatewayValue
            // 
            lblStatusGatewayValue.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblStatusGatewayValue.Location = new System.Drawing.Point(136, 193);
            lblStatusGatewayValue.Name = "lblStatusGatewayValue";
            lblStatusGatewayValue.Size = new System.Drawing.Size(26, 13);
            lblStatusGatewayValue.TabIndex = 13;
            lblStatusGatewayValue.Tag = "[Value]";
            lblStatusGatewayValue.Text = "Value";
            // 
            // gbSchedulerServiceDetail
            // 
            gbSchedulerServiceDetail.Appearance.Options.UseForeColor = true;
            gbSchedulerServiceDetail.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(gbSchedulerServiceDetail, 2);
            gbSchedulerServiceDetail.Dock = System.Windows.Forms.DockStyle.Bottom;
            gbSchedulerServiceDetail.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            gbSchedulerServiceDetail.LineVisible = true;
            gbSchedulerServiceDetail.Location = new System.Drawing.Point(3, 13);
            gbSchedulerServiceDetail.Name = "gbSchedulerServiceDetail";
            gbSchedulerServiceDetail.Size = new System.Drawing.Size(702, 14);
            gbSchedulerServiceDetail.TabIndex = 0;
            gbSchedulerServiceDetail.Tag = "[Value]";
            gbSchedulerServiceDetail.Text = "Scheduler Service";
            // 
            // gbDaldevelGatewayDetails
            // 
            gbDaldevelGatewayDetails.Appearance.Options.UseForeColor = true;
            gbDaldevelGatewayDetails.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(gbDaldevelGatewayDetails, 2);
            gbDaldevelGatewayDetails.Dock = System.Windows.Forms.DockStyle.Bottom;
            gbDaldevelGatewayDetails.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            gbDaldevelGatewayDetails.LineVisible = true;
            gbDaldevelGatewayDetails.Location = new System.Drawing.Point(3, 173);
            gbDaldevelGatewayDetails.Name = "gbDaldevelGatewayDetails";
            gbDaldevelGatewayDetails.Size = new System.Drawing.Size(702, 14);
            gbDaldevelGatewayDetails.TabIndex = 2;
            gbDaldevelGatewayDetails.Tag = "[Value]";
            gbDaldevelGatewayDetails.Text = "Daldevel Gateway";
            // 
            // lblStatusScheduler
            // 
            lblStatusScheduler.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblStatusScheduler.Appearance.Options.UseFont = true;
            lblStatusScheduler.Location = new System.Drawing.Point(3, 33);
            lblStatusScheduler.Name = "lblStatusScheduler";
            lblStatusScheduler.Size = new System.Drawing.Size(37, 13);
            lblStatusScheduler.TabIndex = 3;
            lblStatusScheduler.Tag = "[Value]";
            lblStatusScheduler.Text = "Status";
            // 
            // lblStatusGateway
            // 
            lblStatusGateway.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblStatusGateway.Appearance.Options.UseFont = true;
            lblStatusGateway.Location = new System.Drawing.Point(3, 193);
            lblStatusGateway.Name = "lblStatusGateway";
            lblStatusGateway.Size = new System.Drawing.Size(37, 13);
            lblStatusGateway.TabIndex = 5;
            lblStatusGateway.Tag = "[Value]";
            lblStatusGateway.Text = "Status";
            // 
            // lblInstallationPathScheduler
            // 
            lblInstallationPathScheduler.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblInstallationPathScheduler.Appearance.Options.UseFont = true;
            lblInstallationPathScheduler.Location = new System.Drawing.Point(3, 53);
            lblInstallationPathScheduler.Name = "lblInstallationPathScheduler";
            lblInstallationPathScheduler.Size = new System.Drawing.Size(94, 13);
            lblInstallationPathScheduler.TabIndex = 6;
            lblInstallationPathScheduler.Tag = "[Value]";
            lblInstallationPathScheduler.Text = "Installation path";
            // 
            // lblInstallationPathGateway
            // 
            lblInstallationPathGateway.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            lblInstallationPathGateway.Appearance.Options.UseFont = true;
            lblInstallationPathGateway.Location = new System.Drawing.Point(3, 213);
            lblInstallationPathGateway.Name = "lblInstallationPathGateway";
            lblInstallationPathGateway.Size = new System.Drawing.Size(94, 13);
            lblInstallationPathGateway.TabIndex = 8;
            lblInstallationPathGateway.Tag = "[Value]";
            lblInstallationPathGateway.Text = "Installation path";
            // 
            // lblStatusSchedulerValue
            // 
            lblStatusSchedulerValue.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblStatusSchedulerValue.Location = new System.Drawing.Point(136, 33);
            lblStatusSchedulerValue.Name = "lblStatusSchedulerValue";
            lblStatusSchedulerValue.Size = new System.Drawing.Size(26, 13);
            lblStatusSchedulerValue.TabIndex = 9;
            lblStatusSchedulerValue.Tag = "[Value]";
            lblStatusSchedulerValue.Text = "Value";
            // 
            // lblPathSchedulerValue
            // 
            lblPathSchedulerValue.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblPathSchedulerValue.Location = new System.Drawing.Point(136, 53);
            lblPathSchedulerValue.Name = "lblPathSchedulerValue";
            lblPathSchedulerValue.Size = new System.Drawing.Size(26, 13);
            lblPathSchedulerValue.TabIndex = 10;
            lblPathSchedulerValue.Tag = "[Value]";
            lblPathSchedulerValue.Text = "Value";
            // 
            // lblVersion
            // 
            lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            lblVersion.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblVersion.Location = new System.Drawing.Point(26, 500);
            lblVersion.Name = "lblVersion";
            lblVersion.Padding = new System.Windows.Forms.Padding(5);
            lblVersion.Size = new System.Drawing.Size(708, 19);
            lblVersion.TabIndex = 22;
            lblVersion.Tag = "[Value]";
            lblVersion.Text = "0.0.0.0";
            // 
            // FrmMainNoIIS
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(760, 531);
            Controls.Add(lblVersion);
            Controls.Add(tableLayoutPanel1);
            Controls.Add(ribbonControl);
            Name = "FrmMainNoIIS";
            Ribbon = ribbonControl;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            FormClosing += FrmMainNoIIS_FormClosing;
            Load += FrmMainNoIIS_Load;
            Shown += FrmMainNoIIS_Shown;
            ((System.ComponentModel.ISupportInitialize)ribbonControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenuInstallGateway).EndInit();
            ((System.ComponentModel.ISupportInitialize)dockManager1).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.BarButtonItem butInstallSchedulerService;
        private DevExpress.XtraBars.BarButtonItem butUninstallSchedulerService;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbSchedulerService;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        private DevExpress.XtraBars.BarButtonItem butOpenResponseFile;
        private DevExpress.XtraBars.Ribbon.RibbonPage tpCompanions;
        private DevExpress.XtraBars.Ribbon.RibbonPage mnuSupport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSupport;
        private DevExpress.XtraBars.BarButtonItem butCheckForUpdates;
        private DevExpress.XtraBars.BarButtonItem butStartStopSchedulerService;
        private DevExpress.XtraBars.BarButtonItem butOptions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem butInstallDaldevelGatewayStandalone;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem butUninstallDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem butUpdateDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem butEditDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem mnuInstallGateway;
        private DevExpress.XtraBars.BarButtonItem butGenerateSupportPackage;
        private DevExpress.XtraBars.PopupMenu popupMenuInstallGateway;
        private DevExpress.XtraBars.BarButtonItem butApplicationLogs;

        private DevExpress.XtraBars.BarButtonItem butOpenInstallationBackupFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraBars.BarButtonItem butUpdateSchedulerService;
        private Controls.LineLabelControl gbSchedulerServiceDetail;
        private Controls.LineLabelControl gbDaldevelGatewayDetails;
        private DevExpress.XtraEditors.LabelControl lblStatusScheduler;
        private DevExpress.XtraEditors.LabelControl lblStatusGateway;
        private DevExpress.XtraEditors.LabelControl lblInstallationPathScheduler;
        private DevExpress.XtraEditors.LabelControl lblInstallationPathGateway;
        private DevExpress.XtraEditors.LabelControl lblStatusSchedulerValue;
        private DevExpress.XtraEditors.LabelControl lblPathSchedulerValue;
        private DevExpress.XtraEditors.LabelControl lblPathGatewayValue;
        private DevExpress.XtraEditors.LabelControl lblStatusGatewayValue;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbResponseFile;
    }
}
