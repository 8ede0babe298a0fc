using System;

namespace SOLROTIA.Console.UI.UserControls {
	partial class UCDPSCredentialsRecordingInstall {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.gbDaldevelServerCredentials1 = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.gbDaldevelServerCredentials = new SOLROTIA.Console.UI.Controls.LineLabelControl();
			this.lblPublicOutputFolder = new DevExpress.XtraEditors.LabelControl();
			this.lblApplicationCredentials = new SOLROTIA.Console.UI.Controls.LineLabelControl();
			this.lblServerUrl = new DevExpress.XtraEditors.LabelControl();
			this.txtApplicationSecret = new DevExpress.XtraEditors.TextEdit();
			this.lblApplicationSecret = new DevExpress.XtraEditors.LabelControl();
			this.txtAdministratorPassword = new DevExpress.XtraEditors.TextEdit();
			this.lblPassword = new DevExpress.XtraEditors.LabelControl();
			this.txtServerURL = new DevExpress.XtraEditors.TextEdit();
			this.lblUsername = new DevExpress.XtraEditors.LabelControl();
			this.txtAdministratorUsername = new DevExpress.XtraEditors.TextEdit();
			this.lblApplicationKey = new DevExpress.XtraEditors.LabelControl();
			this.txtApplicationKey = new DevExpress.XtraEditors.TextEdit();
			this.lblAdministratorCredentials = new SOLROTIA.Console.UI.Controls.LineLabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.chkSOLROTIAUseDifferentPath = new DevExpress.XtraEditors.CheckEdit();
			this.pnlInformation = new DevExpress.XtraEditors.PanelControl();
			this.imgInformation = new System.Windows.Forms.PictureBox();
			this.lblAdminCredentialsMessage = new DevExpress.XtraEditors.LabelControl();
			this.chkUseExistingApplicationCredentials = new DevExpress.XtraEditors.CheckEdit();
			this.txtPublicOutputFolder = new DevExpress.XtraEditors.ButtonEdit();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			((System.ComponentModel.ISupportInitialize)(this.gbDaldevelServerCredentials1)).BeginInit();
			this.gbDaldevelServerCredentials1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationSecret.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAdministratorPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServerURL.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAdministratorUsername.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSOLROTIAUseDifferentPath.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).BeginInit();
			this.pnlInformation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseExistingApplicationCredentials.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublicOutputFolder.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gbDaldevelServerCredentials1
			// 
			this.gbDaldevelServerCredentials1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.gbDaldevelServerCredentials1.Controls.Add(this.tableLayoutPanel1);
			this.gbDaldevelServerCredentials1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbDaldevelServerCredentials1.Location = new System.Drawing.Point(0, 0);
			this.gbDaldevelServerCredentials1.Name = "gbDaldevelServerCredentials1";
			this.gbDaldevelServerCredentials1.ShowCaption = false;
			this.gbDaldevelServerCredentials1.Size = new System.Drawing.Size(547, 469);
			this.gbDaldevelServerCredentials1.TabIndex = 2;
			this.gbDaldevelServerCredentials1.Text = "Devolution Server Credentials";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 177F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 285F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 149F));
			this.tableLayoutPanel1.Controls.Add(this.gbDaldevelServerCredentials, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.lblPublicOutputFolder, 0, 12);
			this.tableLayoutPanel1.Controls.Add(this.lblApplicationCredentials, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.lblServerUrl, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.txtApplicationSecret, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this.lblApplicationSecret, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.txtAdministratorPassword, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtServerURL, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblUsername, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtAdministratorUsername, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.lblApplicationKey, 0, 8);
			this.tableLayoutPanel1.Controls.Add(this.txtApplicationKey, 1, 8);
			this.tableLayoutPanel1.Controls.Add(this.lblAdministratorCredentials, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelControl3, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.chkSOLROTIAUseDifferentPath, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.pnlInformation, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.chkUseExistingApplicationCredentials, 0, 7);
			this.tableLayoutPanel1.Controls.Add(this.txtPublicOutputFolder, 1, 12);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 13;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.Size = new System.Drawing.Size(547, 469);
			this.tableLayoutPanel1.TabIndex = 133;
			// 
			// gbDaldevelServerCredentials
			// 
			this.gbDaldevelServerCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.tableLayoutPanel1.SetColumnSpan(this.gbDaldevelServerCredentials, 3);
			this.gbDaldevelServerCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbDaldevelServerCredentials.LineVisible = true;
			this.gbDaldevelServerCredentials.Location = new System.Drawing.Point(3, 3);
			this.gbDaldevelServerCredentials.Name = "gbDaldevelServerCredentials";
			this.gbDaldevelServerCredentials.Size = new System.Drawing.Size(605, 14);
			this.gbDaldevelServerCredentials.TabIndex = 145;
			this.gbDaldevelServerCredentials.Text = "SOLROTIA Creds";
			// 
			// lblPublicOutputFolder
			// 
			this.lblPublicOutputFolder.Location = new System.Drawing.Point(3, 324);
			this.lblPublicOutputFolder.Name = "lblPublicOutputFolder";
			this.lblPublicOutputFolder.Size = new System.Drawing.Size(97, 13);
			this.lblPublicOutputFolder.TabIndex = 141;
			this.lblPublicOutputFolder.Text = "Public Output Folder";
			// 
			// lblApplicationCredentials
			// 
			this.lblApplicationCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.tableLayoutPanel1.SetColumnSpan(this.lblApplicationCredentials, 3);
			this.lblApplicationCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblApplicationCredentials.LineVisible = true;
			this.lblApplicationCredentials.Location = new System.Drawing.Point(3, 181);
			this.lblApplicationCredentials.Name = "lblApplicationCredentials";
			this.lblApplicationCredentials.Size = new System.Drawing.Size(605, 14);
			this.lblApplicationCredentials.TabIndex = 136;
			this.lblApplicationCredentials.Text = "Application Credentials";
			// 
			// lblServerUrl
			// 
			this.lblServerUrl.Location = new System.Drawing.Point(3, 23);
			this.lblServerUrl.Name = "lblServerUrl";
			this.lblServerUrl.Size = new System.Drawing.Size(54, 13);
			this.lblServerUrl.TabIndex = 125;
			this.lblServerUrl.Text = "Server URL";
			// 
			// txtApplicationSecret
			// 
			this.txtApplicationSecret.EditValue = "";
			this.txtApplicationSecret.Location = new System.Drawing.Point(180, 253);
			this.txtApplicationSecret.Name = "txtApplicationSecret";
			this.txtApplicationSecret.Properties.UseSystemPasswordChar = true;
			this.txtApplicationSecret.Size = new System.Drawing.Size(222, 20);
			this.txtApplicationSecret.TabIndex = 140;
			this.txtApplicationSecret.EditValueChanged += new System.EventHandler(this.TextEdit_EditValueChanged);
			// 
			// lblApplicationSecret
			// 
			this.lblApplicationSecret.Location = new System.Drawing.Point(3, 253);
			this.lblApplicationSecret.Name = "lblApplicationSecret";
			this.lblApplicationSecret.Size = new System.Drawing.Size(86, 13);
			this.lblApplicationSecret.TabIndex = 128;
			this.lblApplicationSecret.Text = "Application Secret";
			// 
			// txtAdministratorPassword
			// 
			this.txtAdministratorPassword.EditValue = "";
			this.txtAdministratorPassword.Location = new System.Drawing.Point(180, 155);
			this.txtAdministratorPassword.Name = "txtAdministratorPassword";
			this.txtAdministratorPassword.Properties.UseSystemPasswordChar = true;
			this.txtAdministratorPassword.Size = new System.Drawing.Size(222, 20);
			this.txtAdministratorPassword.TabIndex = 2;
			this.txtAdministratorPassword.EditValueChanged += new System.EventHandler(this.TextEdit_EditValueChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(3, 155);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(46, 13);
			this.lblPassword.TabIndex = 132;
			this.lblPassword.Text = "Password";
			// 
			// txtServerURL
			// 
			this.txtServerURL.Location = new System.Drawing.Point(180, 23);
			this.txtServerURL.Name = "txtServerURL";
			this.txtServerURL.Size = new System.Drawing.Size(222, 20);
			this.txtServerURL.TabIndex = 0;
			this.txtServerURL.EditValueChanged += new System.EventHandler(this.TextEdit_EditValueChanged);
			// 
			// lblUsername
			// 
			this.lblUsername.Location = new System.Drawing.Point(3, 129);
			this.lblUsername.Name = "lblUsername";
			this.lblUsername.Size = new System.Drawing.Size(48, 13);
			this.lblUsername.TabIndex = 130;
			this.lblUsername.Text = "Username";
			// 
			// txtAdministratorUsername
			// 
			this.txtAdministratorUsername.EditValue = "";
			this.txtAdministratorUsername.Location = new System.Drawing.Point(180, 129);
			this.txtAdministratorUsername.Name = "txtAdministratorUsername";
			this.txtAdministratorUsername.Size = new System.Drawing.Size(222, 20);
			this.txtAdministratorUsername.TabIndex = 1;
			this.txtAdministratorUsername.EditValueChanged += new System.EventHandler(this.TextEdit_EditValueChanged);
			// 
			// lblApplicationKey
			// 
			this.lblApplicationKey.Location = new System.Drawing.Point(3, 227);
			this.lblApplicationKey.Name = "lblApplicationKey";
			this.lblApplicationKey.Size = new System.Drawing.Size(73, 13);
			this.lblApplicationKey.TabIndex = 126;
			this.lblApplicationKey.Text = "Application Key";
			// 
			// txtApplicationKey
			// 
			this.txtApplicationKey.EditValue = "";
			this.txtApplicationKey.Location = new System.Drawing.Point(180, 227);
			this.txtApplicationKey.Name = "txtApplicationKey";
			this.txtApplicationKey.Size = new System.Drawing.Size(222, 20);
			this.txtApplicationKey.TabIndex = 139;
			this.txtApplicationKey.EditValueChanged += new System.EventHandler(this.TextEdit_EditValueChanged);
			// 
			// lblAdministratorCredentials
			// 
			this.lblAdministratorCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.tableLayoutPanel1.SetColumnSpan(this.lblAdministratorCredentials, 3);
			this.lblAdministratorCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAdministratorCredentials.LineVisible = true;
			this.lblAdministratorCredentials.Location = new System.Drawing.Point(3, 49);
			this.lblAdministratorCredentials.Name = "lblAdministratorCredentials";
			this.lblAdministratorCredentials.Size = new System.Drawing.Size(605, 14);
			this.lblAdministratorCredentials.TabIndex = 134;
			this.lblAdministratorCredentials.Text = "Administrator Credentials";
			// 
			// labelControl3
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.labelControl3, 3);
			this.labelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelControl3.LineVisible = true;
			this.labelControl3.Location = new System.Drawing.Point(3, 279);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(605, 13);
			this.labelControl3.TabIndex = 137;
			// 
			// chkSOLROTIAUseDifferentPath
			// 
			this.chkSOLROTIAUseDifferentPath.AutoSizeInLayoutControl = true;
			this.tableLayoutPanel1.SetColumnSpan(this.chkSOLROTIAUseDifferentPath, 3);
			this.chkSOLROTIAUseDifferentPath.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkSOLROTIAUseDifferentPath.Location = new System.Drawing.Point(3, 298);
			this.chkSOLROTIAUseDifferentPath.Name = "chkSOLROTIAUseDifferentPath";
			this.chkSOLROTIAUseDifferentPath.Properties.Caption = "Daldevel Server uses a different path to access recordings";
			this.chkSOLROTIAUseDifferentPath.Size = new System.Drawing.Size(605, 20);
			this.chkSOLROTIAUseDifferentPath.TabIndex = 143;
			this.chkSOLROTIAUseDifferentPath.CheckedChanged += new System.EventHandler(this.chkSOLROTIAUseDifferentPath_CheckedChanged);
			// 
			// pnlInformation
			// 
			this.pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tableLayoutPanel1.SetColumnSpan(this.pnlInformation, 3);
			this.pnlInformation.Controls.Add(this.imgInformation);
			this.pnlInformation.Controls.Add(this.lblAdminCredentialsMessage);
			this.pnlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlInformation.Location = new System.Drawing.Point(3, 69);
			this.pnlInformation.Name = "pnlInformation";
			this.pnlInformation.Size = new System.Drawing.Size(605, 54);
			this.pnlInformation.TabIndex = 142;
			// 
			// imgInformation
			// 
			this.imgInformation.Dock = System.Windows.Forms.DockStyle.Left;
			this.imgInformation.Location = new System.Drawing.Point(0, 0);
			this.imgInformation.Name = "imgInformation";
			this.imgInformation.Size = new System.Drawing.Size(36, 54);
			this.imgInformation.TabIndex = 144;
			this.imgInformation.TabStop = false;
			// 
			// lblAdminCredentialsMessage
			// 
			this.lblAdminCredentialsMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblAdminCredentialsMessage.Appearance.Options.UseTextOptions = true;
			this.lblAdminCredentialsMessage.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblAdminCredentialsMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblAdminCredentialsMessage.Location = new System.Drawing.Point(44, 5);
			this.lblAdminCredentialsMessage.Name = "lblAdminCredentialsMessage";
			this.lblAdminCredentialsMessage.Size = new System.Drawing.Size(497, 26);
			this.lblAdminCredentialsMessage.TabIndex = 145;
			this.lblAdminCredentialsMessage.Text = "The admin credentials will only be used for the installation to update the Devolut" +
    "ions Server settings and create the application key and secret if they are not " +
    "provided.";
			// 
			// chkUseExistingApplicationCredentials
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.chkUseExistingApplicationCredentials, 3);
			this.chkUseExistingApplicationCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chkUseExistingApplicationCredentials.Location = new System.Drawing.Point(3, 201);
			this.chkUseExistingApplicationCredentials.Name = "chkUseExistingApplicationCredentials";
			this.chkUseExistingApplicationCredentials.Properties.Caption = "Use existing Application Credentials";
			this.chkUseExistingApplicationCredentials.Size = new System.Drawing.Size(605, 20);
			this.chkUseExistingApplicationCredentials.TabIndex = 138;
			this.chkUseExistingApplicationCredentials.CheckedChanged += new System.EventHandler(this.chkUseExistingApplicationCredentials_CheckedChanged);
			// 
			// txtPublicOutputFolder
			// 
			this.txtPublicOutputFolder.Location = new System.Drawing.Point(180, 324);
			this.txtPublicOutputFolder.Name = "txtPublicOutputFolder";
			this.txtPublicOutputFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.txtPublicOutputFolder.Size = new System.Drawing.Size(222, 20);
			this.txtPublicOutputFolder.TabIndex = 144;
			this.txtPublicOutputFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPublicOutputFolder_ButtonClick);
			// 
			// UCDPSCredentialsRecordingInstall
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gbDaldevelServerCredentials1);
			this.Name = "UCDPSCredentialsRecordingInstall";
			this.Size = new System.Drawing.Size(547, 469);
			((System.ComponentModel.ISupportInitialize)(this.gbDaldevelServerCredentials1)).EndInit();
			this.gbDaldevelServerCredentials1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationSecret.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAdministratorPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServerURL.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtAdministratorUsername.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtApplicationKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkSOLROTIAUseDifferentPath.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).EndInit();
			this.pnlInformation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkUseExistingApplicationCredentials.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPublicOutputFolder.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private DevExpress.XtraEditors.GroupControl gbDaldevelServerCredentials1;
		private DevExpress.XtraEditors.LabelControl lblServerUrl;
		private DevExpress.XtraEditors.LabelControl lblApplicationKey;
		private DevExpress.XtraEditors.TextEdit txtServerURL;
		private DevExpress.XtraEditors.TextEdit txtApplicationKey;
		private DevExpress.XtraEditors.LabelControl lblApplicationSecret;
		private DevExpress.XtraEditors.TextEdit txtApplicationSecret;
		private DevExpress.XtraEditors.LabelControl lblPassword;
		private DevExpress.XtraEditors.TextEdit txtAdministratorPassword;
		private DevExpress.XtraEditors.LabelControl lblUsername;
		private DevExpress.XtraEditors.TextEdit txtAdministratorUsername;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private SOLROTIA.Console.UI.Controls.LineLabelControl lblAdministratorCredentials;
		private SOLROTIA.Console.UI.Controls.LineLabelControl lblApplicationCredentials;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.CheckEdit chkSOLROTIAUseDifferentPath;
		private DevExpress.XtraEditors.LabelControl lblPublicOutputFolder;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private DevExpress.XtraEditors.PanelControl pnlInformation;
		private System.Windows.Forms.PictureBox imgInformation;
		private DevExpress.XtraEditors.LabelControl lblAdminCredentialsMessage;
		private DevExpress.XtraEditors.CheckEdit chkUseExistingApplicationCredentials;
		private DevExpress.XtraEditors.ButtonEdit txtPublicOutputFolder;
		private SOLROTIA.Console.UI.Controls.LineLabelControl gbDaldevelServerCredentials;
	}
}
