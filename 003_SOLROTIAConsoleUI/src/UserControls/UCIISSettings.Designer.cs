using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCIISSettings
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIISSettings));
            IISSettingsGroup = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            pnlInformation = new DevExpress.XtraEditors.PanelControl();
            imgInformation = new System.Windows.Forms.PictureBox();
            lblInfoAddBRAROVANAccessUri = new DevExpress.XtraEditors.HyperlinkLabelControl();
            butCreateNewWebsite = new DevExpress.XtraEditors.SimpleButton();
            txtInstallationFolder = new DevExpress.XtraEditors.ButtonEdit();
            lblInstallationFolder = new DevExpress.XtraEditors.LabelControl();
            lblInstallationDestination = new Controls.LineLabelControl();
            cbxApplicationPool = new DevExpress.XtraEditors.ComboBoxEdit();
            lblName = new DevExpress.XtraEditors.LabelControl();
            lblApplicationPool = new Controls.LineLabelControl();
            lblGeneral = new Controls.LineLabelControl();
            lblSecurity = new Controls.LineLabelControl();
            lblWebsite = new DevExpress.XtraEditors.LabelControl();
            cbxWebsite = new DevExpress.XtraEditors.ComboBoxEdit();
            lblApplicationVirtualDirectoryName = new DevExpress.XtraEditors.LabelControl();
            txtWebApplicationName = new DevExpress.XtraEditors.TextEdit();
            butConfigure = new DevExpress.XtraEditors.SimpleButton();
            lblAccessUri = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanelAccessUri = new System.Windows.Forms.TableLayoutPanel();
            butAddAccessUris = new DevExpress.XtraEditors.SimpleButton();
            txtAccessUriHost = new DevExpress.XtraEditors.TextEdit();
            cbxAccessUriProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            chkDisableHttps = new DevExpress.XtraEditors.CheckEdit();
            chkDisableConnectionStringEncryption = new DevExpress.XtraEditors.CheckEdit();
            chkEnableClientCertificateNegotiation = new DevExpress.XtraEditors.CheckEdit();
            InstallationFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)IISSettingsGroup).BeginInit();
            IISSettingsGroup.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlInformation).BeginInit();
            pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgInformation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtInstallationFolder.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxApplicationPool.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxWebsite.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtWebApplicationName.Properties).BeginInit();
            tableLayoutPanelAccessUri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtAccessUriHost.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxAccessUriProtocol.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkDisableHttps.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkDisableConnectionStringEncryption.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkEnableClientCertificateNegotiation.Properties).BeginInit();
            SuspendLayout();
            // 
            // IISSettingsGroup
            // 
            IISSettingsGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            IISSettingsGroup.Controls.Add(tableLayoutPanel1);
            IISSettingsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            IISSettingsGroup.Location = new System.Drawing.Point(0, 0);
            IISSettingsGroup.Name = "IISSettingsGroup";
            IISSettingsGroup.ShowCaption = false;
            IISSettingsGroup.Size = new System.Drawing.Size(625, 435);
            IISSettingsGroup.TabIndex = 93;
            IISSettingsGroup.Text = "IIS settings";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 177F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanel1.Controls.Add(pnlInformation, 0, 4);
            tableLayoutPanel1.Controls.Add(butCreateNewWebsite, 2, 1);
            tableLayoutPanel1.Controls.Add(txtInstallationFolder, 1, 6);
            tableLayoutPanel1.Controls.Add(lblInstallationFolder, 0, 6);
            tableLayoutPanel1.Controls.Add(lblInstallationDestination, 0, 5);
            tableLayoutPanel1.Controls.Add(cbxApplicationPool, 1, 9);
            tableLayoutPanel1.Controls.Add(lblName, 0, 9);
            tableLayoutPanel1.Controls.Add(lblApplicationPool, 0, 8);
            tableLayoutPanel1.Controls.Add(lblGeneral, 0, 0);
            tableLayoutPanel1.Controls.Add(lblSecurity, 0, 10);
            tableLayoutPanel1.Controls.Add(lblWebsite, 0, 1);
            tableLayoutPanel1.Controls.Add(cbxWebsite, 1, 1);
            tableLayoutPanel1.Controls.Add(lblApplicationVirtualDirectoryName, 0, 2);
            tableLayoutPanel1.Controls.Add(txtWebApplicationName, 1, 2);
            tableLayoutPanel1.Controls.Add(butConfigure, 2, 9);
            tableLayoutPanel1.Controls.Add(lblAccessUri, 0, 3);
            tableLayoutPanel1.Controls.Add(tableLayoutPanelAccessUri, 1, 3);
            tableLayoutPanel1.Controls.Add(chkDisableHttps, 0, 11);
            tableLayoutPanel1.Controls.Add(chkDisableConnectionStringEncryption, 0, 12);
            tableLayoutPanel1.Controls.Add(chkEnableClientCertificateNegotiation, 0, 13);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            tableLayoutPanel1.RowCount = 14;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            tableLayoutPanel1.Size = new System.Drawing.Size(625, 435);
            tableLayoutPanel1.TabIndex = 101;
            // 
            // pnlInformation
            // 
            pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tableLayoutPanel1.SetColumnSpan(pnlInformation, 3);
            pnlInformation.Controls.Add(imgInformation);
            pnlInformation.Controls.Add(lblInfoAddBRAROVANAccessUri);
            pnlInformation.Location = new System.Drawing.Point(13, 128);
            pnlInformation.Name = "pnlInformation";
            pnlInformation.Size = new System.Drawing.Size(599, 50);
            pnlInformation.TabIndex = 143;
            // 
            // imgInformation
            // 
            imgInformation.Dock = System.Windows.Forms.DockStyle.Left;
            imgInformation.Location = new System.Drawing.Point(0, 0);
            imgInformation.Name = "imgInformation";
            imgInformation.Size = new System.Drawing.Size(36, 36);
            imgInformation.TabIndex = 144;
            imgInformation.TabStop = false;
            // 
            // lblInfoAddBRAROVANAccessUri
            // 
            lblInfoAddBRAROVANAccessUri.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lblInfoAddBRAROVANAccessUri.Appearance.LinkColor = System.Drawing.Color.Blue;
            lblInfoAddBRAROVANAccessUri.Appearance.Options.UseLinkColor = true;
            lblInfoAddBRAROVANAccessUri.Appearance.Options.UseTextOptions = true;
            lblInfoAddBRAROVANAccessUri.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblInfoAddBRAROVANAccessUri.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            lblInfoAddBRAROVANAccessUri.Location = new System.Drawing.Point(42, 3);
            lblInfoAddBRAROVANAccessUri.Name = "lblInfoAddBRAROVANAccessUri";
            lblInfoAddBRAROVANAccessUri.Size = new System.Drawing.Size(554, 26);
            lblInfoAddBRAROVANAccessUri.TabIndex = 0;
            lblInfoAddBRAROVANAccessUri.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblInfoAddBRAROVANAccessUri;
            lblInfoAddBRAROVANAccessUri.HyperlinkClick += lblInfoAddBRAROVANAccessUri_HyperlinkClick;
            // 
            // butCreateNewWebsite
            // 
            butCreateNewWebsite.Location = new System.Drawing.Point(468, 38);
            butCreateNewWebsite.Name = "butCreateNewWebsite";
            butCreateNewWebsite.Size = new System.Drawing.Size(144, 23);
            butCreateNewWebsite.TabIndex = 94;
            butCreateNewWebsite.Text = "Create New Website";
            butCreateNewWebsite.Click += ButCreateWebsite_Click;
            // 
            // txtInstallationFolder
            // 
            tableLayoutPanel1.SetColumnSpan(txtInstallationFolder, 2);
            txtInstallationFolder.Dock = System.Windows.Forms.DockStyle.Top;
            txtInstallationFolder.Location = new System.Drawing.Point(190, 210);
            txtInstallationFolder.Name = "txtInstallationFolder";
            txtInstallationFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton() });
            txtInstallationFolder.Size = new System.Drawing.Size(422, 20);
            txtInstallationFolder.TabIndex = 134;
            txtInstallationFolder.ButtonClick += TxtInstallationFolder_ButtonClick;
            txtInstallationFolder.EditValueChanged += TxtInstallationFolder_EditValueChanged;
            // 
            // lblInstallationFolder
            // 
            lblInstallationFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            lblInstallationFolder.Location = new System.Drawing.Point(13, 210);
            lblInstallationFolder.Name = "lblInstallationFolder";
            lblInstallationFolder.Size = new System.Drawing.Size(171, 20);
            lblInstallationFolder.TabIndex = 135;
            lblInstallationFolder.Text = "Installation folder";
            // 
            // lblInstallationDestination
            // 
            lblInstallationDestination.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanel1.SetColumnSpan(lblInstallationDestination, 3);
            lblInstallationDestination.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblInstallationDestination.LineVisible = true;
            lblInstallationDestination.Location = new System.Drawing.Point(13, 184);
            lblInstallationDestination.Name = "lblInstallationDestination";
            lblInstallationDestination.Size = new System.Drawing.Size(599, 20);
            lblInstallationDestination.TabIndex = 133;
            lblInstallationDestination.Text = "Installation Destination";
            // 
            // cbxApplicationPool
            // 
            cbxApplicationPool.Dock = System.Windows.Forms.DockStyle.Top;
            cbxApplicationPool.Location = new System.Drawing.Point(190, 276);
            cbxApplicationPool.Name = "cbxApplicationPool";
            cbxApplicationPool.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbxApplicationPool.Properties.Items.AddRange(new object[] { "LocalSystem", "LocalService", "NetworkService", "SpecificUser", "ApplicationPoolIdentity" });
            cbxApplicationPool.Size = new System.Drawing.Size(272, 20);
            cbxApplicationPool.TabIndex = 3;
            cbxApplicationPool.EditValueChanged += CbxApplicationPool_EditValueChanged;
            // 
            // lblName
            // 
            lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblName.Location = new System.Drawing.Point(13, 276);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(171, 23);
            lblName.TabIndex = 102;
            lblName.Text = "Nom";
            // 
            // lblApplicationPool
            // 
            lblApplicationPool.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanel1.SetColumnSpan(lblApplicationPool, 3);
            lblApplicationPool.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblApplicationPool.LineVisible = true;
            lblApplicationPool.Location = new System.Drawing.Point(13, 257);
            lblApplicationPool.Name = "lblApplicationPool";
            lblApplicationPool.Size = new System.Drawing.Size(599, 13);
            lblApplicationPool.TabIndex = 128;
            lblApplicationPool.Text = "Application Pool";
            // 
            // lblGeneral
            // 
            lblGeneral.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanel1.SetColumnSpan(lblGeneral, 3);
            lblGeneral.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblGeneral.LineVisible = true;
            lblGeneral.Location = new System.Drawing.Point(13, 13);
            lblGeneral.Name = "lblGeneral";
            lblGeneral.Size = new System.Drawing.Size(599, 19);
            lblGeneral.TabIndex = 126;
            lblGeneral.Text = "General";
            // 
            // lblSecurity
            // 
            lblSecurity.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanel1.SetColumnSpan(lblSecurity, 3);
            lblSecurity.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblSecurity.LineVisible = true;
            lblSecurity.Location = new System.Drawing.Point(13, 326);
            lblSecurity.Name = "lblSecurity";
            lblSecurity.Size = new System.Drawing.Size(599, 13);
            lblSecurity.TabIndex = 127;
            lblSecurity.Text = "Security";
            // 
            // lblWebsite
            // 
            lblWebsite.Dock = System.Windows.Forms.DockStyle.Fill;
            lblWebsite.Location = new System.Drawing.Point(13, 38);
            lblWebsite.Name = "lblWebsite";
            lblWebsite.Size = new System.Drawing.Size(171, 24);
            lblWebsite.TabIndex = 98;
            lblWebsite.Text = "Website";
            // 
            // cbxWebsite
            // 
            cbxWebsite.Dock = System.Windows.Forms.DockStyle.Top;
            cbxWebsite.Location = new System.Drawing.Point(190, 38);
            cbxWebsite.Name = "cbxWebsite";
            cbxWebsite.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbxWebsite.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbxWebsite.Size = new System.Drawing.Size(272, 20);
            cbxWebsite.TabIndex = 0;
            cbxWebsite.EditValueChanged += Controls_EditValueChanged;
            // 
            // lblApplicationVirtualDirectoryName
            // 
            lblApplicationVirtualDirectoryName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblApplicationVirtualDirectoryName.Location = new System.Drawing.Point(13, 68);
            lblApplicationVirtualDirectoryName.Name = "lblApplicationVirtualDirectoryName";
            lblApplicationVirtualDirectoryName.Size = new System.Drawing.Size(171, 24);
            lblApplicationVirtualDirectoryName.TabIndex = 131;
            lblApplicationVirtualDirectoryName.Text = "Web Application Name";
            // 
            // txtWebApplicationName
            // 
            txtWebApplicationName.EditValue = "/solrotia";
            txtWebApplicationName.Dock = System.Windows.Forms.DockStyle.Top;
            txtWebApplicationName.Location = new System.Drawing.Point(190, 68);
            txtWebApplicationName.Name = "txtWebApplicationName";
            txtWebApplicationName.Size = new System.Drawing.Size(272, 20);
            txtWebApplicationName.TabIndex = 132;
            txtWebApplicationName.EditValueChanged += TxtWebApplicationName_EditValueChanged;
            // 
            // butConfigure
            // 
            butConfigure.Location = new System.Drawing.Point(468, 276);
            butConfigure.Name = "butConfigure";
            butConfigure.Size = new System.Drawing.Size(144, 23);
            butConfigure.TabIndex = 136;
            butConfigure.Text = "Configure";
            butConfigure.Click += ButConfigureAppPool_Click;
            // 
            // lblAccessUri
            // 
            lblAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            lblAccessUri.Location = new System.Drawing.Point(13, 98);
            lblAccessUri.Name = "lblAccessUri";
            lblAccessUri.Size = new System.Drawing.Size(171, 24);
            lblAccessUri.TabIndex = 137;
            lblAccessUri.Text = "Access URI";
            // 
            // tableLayoutPanelAccessUri
            // 
            tableLayoutPanelAccessUri.ColumnCount = 3;
            tableLayoutPanel1.SetColumnSpan(tableLayoutPanelAccessUri, 2);
            tableLayoutPanelAccessUri.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            tableLayoutPanelAccessUri.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 218F));
            tableLayoutPanelAccessUri.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tableLayoutPanelAccessUri.Controls.Add(butAddAccessUris, 2, 0);
            tableLayoutPanelAccessUri.Controls.Add(txtAccessUriHost, 1, 0);
            tableLayoutPanelAccessUri.Controls.Add(cbxAccessUriProtocol, 0, 0);
            tableLayoutPanelAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanelAccessUri.Location = new System.Drawing.Point(187, 95);
            tableLayoutPanelAccessUri.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanelAccessUri.Name = "tableLayoutPanelAccessUri";
            tableLayoutPanelAccessUri.RowCount = 1;
            tableLayoutPanelAccessUri.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanelAccessUri.Size = new System.Drawing.Size(428, 30);
            tableLayoutPanelAccessUri.TabIndex = 140;
            // 
            // butAddAccessUris
            // 
            butAddAccessUris.Location = new System.Drawing.Point(281, 3);
            butAddAccessUris.Name = "butAddAccessUris";
            butAddAccessUris.Size = new System.Drawing.Size(24, 21);
            butAddAccessUris.TabIndex = 139;
            butAddAccessUris.Click += ButAddAccessUris_Click;
            // 
            // txtAccessUriHost
            // 
            txtAccessUriHost.Location = new System.Drawing.Point(63, 3);
            txtAccessUriHost.Name = "txtAccessUriHost";
            txtAccessUriHost.Size = new System.Drawing.Size(212, 20);
            txtAccessUriHost.TabIndex = 138;
            txtAccessUriHost.EditValueChanged += Controls_EditValueChanged;
            // 
            // cbxAccessUriProtocol
            // 
            cbxAccessUriProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            cbxAccessUriProtocol.EditValue = "https";
            cbxAccessUriProtocol.Location = new System.Drawing.Point(3, 3);
            cbxAccessUriProtocol.Name = "cbxAccessUriProtocol";
            cbxAccessUriProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            cbxAccessUriProtocol.Properties.Items.AddRange(new object[] { "https", "http" });
            cbxAccessUriProtocol.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            cbxAccessUriProtocol.Size = new System.Drawing.Size(54, 20);
            cbxAccessUriProtocol.TabIndex = 140;
            cbxAccessUriProtocol.EditValueChanged += cbxAccessUriProtocol_EditValueChanged;
            // 
            // chkDisableHttps
            // 
            tableLayoutPanel1.SetColumnSpan(chkDisableHttps, 2);
            chkDisableHttps.Location = new System.Drawing.Point(13, 345);
            chkDisableHttps.Name = "chkDisableHttps";
            chkDisableHttps.Properties.Caption = "Disable HTTPS";
            chkDisableHttps.Size = new System.Drawing.Size(449, 20);
            chkDisableHttps.TabIndex = 1;
            chkDisableHttps.Tag = "";
            chkDisableHttps.EditValueChanged += ChkDisableHttps_EditValueChanged;
            // 
            // chkDisableConnectionStringEncryption
            // 
            tableLayoutPanel1.SetColumnSpan(chkDisableConnectionStringEncryption, 2);
            chkDisableConnectionStringEncryption.Location = new System.Drawing.Point(13, 370);
            chkDisableConnectionStringEncryption.Name = "chkDisableConnectionStringEncryption";
            chkDisableConnectionStringEncryption.Properties.Caption = "Disable web.config encryption";
            chkDisableConnectionStringEncryption.Size = new System.Drawing.Size(449, 20);
            chkDisableConnectionStringEncryption.TabIndex = 2;
            chkDisableConnectionStringEncryption.Tag = "";
            chkDisableConnectionStringEncryption.EditValueChanged += Controls_EditValueChanged;
            // 
            // chkEnableClientCertificateNegotiation
            // 
            chkEnableClientCertificateNegotiation.Location = new System.Drawing.Point(13, 395);
            chkEnableClientCertificateNegotiation.Name = "chkEnableClientCertificateNegotiation";
            chkEnableClientCertificateNegotiation.Properties.Caption = "Enable Client Certificate Negotiation";
            chkEnableClientCertificateNegotiation.Size = new System.Drawing.Size(599, 20);
            chkEnableClientCertificateNegotiation.TabIndex = 3;
            chkEnableClientCertificateNegotiation.EditValueChanged += Controls_EditValueChanged;
            tableLayoutPanel1.SetColumnSpan(chkEnableClientCertificateNegotiation, 3);
            // 
            // UCIISSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(IISSettingsGroup);
            Name = "UCIISSettings";
            Size = new System.Drawing.Size(625, 435);
            ((System.ComponentModel.ISupportInitialize)IISSettingsGroup).EndInit();
            IISSettingsGroup.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pnlInformation).EndInit();
            pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgInformation).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtInstallationFolder.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxApplicationPool.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxWebsite.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtWebApplicationName.Properties).EndInit();
            tableLayoutPanelAccessUri.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)txtAccessUriHost.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxAccessUriProtocol.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkDisableHttps.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkDisableConnectionStringEncryption.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkEnableClientCertificateNegotiation.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private DevExpress.XtraEditors.GroupControl IISSettingsGroup;
        private DevExpress.XtraEditors.ComboBoxEdit cbxWebsite;
        private DevExpress.XtraEditors.CheckEdit chkDisableConnectionStringEncryption;
        private DevExpress.XtraEditors.CheckEdit chkEnableClientCertificateNegotiation;
        private DevExpress.XtraEditors.CheckEdit chkDisableHttps;
        private DevExpress.XtraEditors.LabelControl lblWebsite;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Controls.LineLabelControl lblSecurity;
        private Controls.LineLabelControl lblGeneral;
        private Controls.LineLabelControl lblApplicationPool;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.ComboBoxEdit cbxApplicationPool;
        private DevExpress.XtraEditors.LabelControl lblApplicationVirtualDirectoryName;
        private DevExpress.XtraEditors.TextEdit txtWebApplicationName;
        private Controls.LineLabelControl lblInstallationDestination;
        private DevExpress.XtraEditors.ButtonEdit txtInstallationFolder;
        private DevExpress.XtraEditors.LabelControl lblInstallationFolder;
        private DevExpress.XtraEditors.SimpleButton butConfigure;
        private System.Windows.Forms.FolderBrowserDialog InstallationFolderDialog;
        private DevExpress.XtraEditors.LabelControl lblAccessUri;
        private DevExpress.XtraEditors.SimpleButton butCreateNewWebsite;
        private DevExpress.XtraEditors.SimpleButton butAddAccessUris;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelAccessUri;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAccessUriProtocol;
        private DevExpress.XtraEditors.PanelControl pnlInformation;
        private System.Windows.Forms.PictureBox imgInformation;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblInfoAddBRAROVANAccessUri;
        private DevExpress.XtraEditors.TextEdit txtAccessUriHost;
    }
}
