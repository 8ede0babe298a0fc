namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCCreateRecoveryKit
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gbRecoveryKit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblRecoveryKit;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private DevExpress.XtraEditors.LabelControl lblSaveLocation;
        private DevExpress.XtraEditors.ComboBoxEdit cbxSaveLocation;
        private DevExpress.XtraEditors.LabelControl lblPath;
        private DevExpress.XtraEditors.ButtonEdit txtPath;
        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.LabelControl lblFileNameValue;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.CheckEdit chkIncludePassword;
        private DevExpress.XtraEditors.LabelControl lblAzureTenantId;
        private DevExpress.XtraEditors.TextEdit txtAzureTenantId;
        private DevExpress.XtraEditors.LabelControl lblAzureClientId;
        private DevExpress.XtraEditors.TextEdit txtAzureClientId;
        private DevExpress.XtraEditors.LabelControl lblAzureClientSecret;
        private DevExpress.XtraEditors.TextEdit txtAzureClientSecret;
        private DevExpress.XtraEditors.LabelControl lblAzureKeyVaultUri;
        private DevExpress.XtraEditors.TextEdit txtAzureKeyVaultUri;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbRecoveryKit = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRecoveryKit = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.lblSaveLocation = new DevExpress.XtraEditors.LabelControl();
            this.cbxSaveLocation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblPath = new DevExpress.XtraEditors.LabelControl();
            this.txtPath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.lblFileNameValue = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.chkIncludePassword = new DevExpress.XtraEditors.CheckEdit();
            this.lblAzureTenantId = new DevExpress.XtraEditors.LabelControl();
            this.txtAzureTenantId = new DevExpress.XtraEditors.TextEdit();
            this.lblAzureClientId = new DevExpress.XtraEditors.LabelControl();
            this.txtAzureClientId = new DevExpress.XtraEditors.TextEdit();
            this.lblAzureClientSecret = new DevExpress.XtraEditors.LabelControl();
            this.txtAzureClientSecret = new DevExpress.XtraEditors.TextEdit();
            this.lblAzureKeyVaultUri = new DevExpress.XtraEditors.LabelControl();
            this.txtAzureKeyVaultUri = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gbRecoveryKit)).BeginInit();
            this.gbRecoveryKit.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSaveLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureTenantId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureClientId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureClientSecret.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureKeyVaultUri.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbRecoveryKit
            // 
            this.gbRecoveryKit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbRecoveryKit.Controls.Add(this.tableLayoutPanel1);
            this.gbRecoveryKit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbRecoveryKit.Location = new System.Drawing.Point(0, 0);
            this.gbRecoveryKit.Name = "gbRecoveryKit";
            this.gbRecoveryKit.ShowCaption = false;
            this.gbRecoveryKit.Size = new System.Drawing.Size(559, 340);
            this.gbRecoveryKit.TabIndex = 0;
            this.gbRecoveryKit.Text = "Recovery kit";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblRecoveryKit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSaveLocation, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbxSaveLocation, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPath, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPath, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFileName, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblFileNameValue, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmPassword, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPassword, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.chkIncludePassword, 0, 6);
            this.tableLayoutPanel1.SetColumnSpan(this.chkIncludePassword, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblAzureTenantId, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtAzureTenantId, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblAzureClientId, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtAzureClientId, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblAzureClientSecret, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtAzureClientSecret, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblAzureKeyVaultUri, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtAzureKeyVaultUri, 1, 10);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(559, 340);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblRecoveryKit
            // 
            this.lblRecoveryKit.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanel1.SetColumnSpan(this.lblRecoveryKit, 2);
            this.lblRecoveryKit.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRecoveryKit.Name = "lblRecoveryKit";
            this.lblRecoveryKit.Text = "Recovery kit";
            // 
            // lblSaveLocation
            // 
            this.lblSaveLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSaveLocation.Name = "lblSaveLocation";
            this.lblSaveLocation.TabIndex = 0;
            this.lblSaveLocation.Text = "Save location";
            // 
            // cbxSaveLocation
            // 
            this.cbxSaveLocation.Size = new System.Drawing.Size(320, 20);
            this.cbxSaveLocation.Name = "cbxSaveLocation";
            this.cbxSaveLocation.TabIndex = 1;
            this.cbxSaveLocation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxSaveLocation.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblPath
            // 
            this.lblPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPath.Name = "lblPath";
            this.lblPath.TabIndex = 2;
            this.lblPath.Text = "Folder";
            // 
            // txtPath
            // 
            this.txtPath.Size = new System.Drawing.Size(320, 20);
            this.txtPath.Name = "txtPath";
            this.txtPath.TabIndex = 3;
            this.txtPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtPath_ButtonClick);
            this.txtPath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblFileName
            // 
            this.lblFileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.TabIndex = 4;
            this.lblFileName.Text = "File name";
            // 
            // lblFileNameValue
            // 
            this.lblFileNameValue.Size = new System.Drawing.Size(320, 20);
            this.lblFileNameValue.Name = "lblFileNameValue";
            this.lblFileNameValue.TabIndex = 5;
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.TabIndex = 6;
            this.lblPassword.Text = "Encryption keys password";
            // 
            // txtPassword
            // 
            this.txtPassword.Size = new System.Drawing.Size(320, 20);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.TabIndex = 7;
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.TabIndex = 8;
            this.lblConfirmPassword.Text = "Confirm password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Size = new System.Drawing.Size(320, 20);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.TabIndex = 9;
            this.txtConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.txtConfirmPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // chkIncludePassword
            // 
            this.chkIncludePassword.Properties.Caption = "Include the password in the response file of the kit";
            this.chkIncludePassword.Size = new System.Drawing.Size(400, 20);
            this.chkIncludePassword.Name = "chkIncludePassword";
            this.chkIncludePassword.TabIndex = 10;
            this.chkIncludePassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblAzureTenantId
            // 
            this.lblAzureTenantId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAzureTenantId.Name = "lblAzureTenantId";
            this.lblAzureTenantId.TabIndex = 11;
            this.lblAzureTenantId.Text = "Tenant ID";
            // 
            // txtAzureTenantId
            // 
            this.txtAzureTenantId.Size = new System.Drawing.Size(320, 20);
            this.txtAzureTenantId.Name = "txtAzureTenantId";
            this.txtAzureTenantId.TabIndex = 12;
            this.txtAzureTenantId.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblAzureClientId
            // 
            this.lblAzureClientId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAzureClientId.Name = "lblAzureClientId";
            this.lblAzureClientId.TabIndex = 13;
            this.lblAzureClientId.Text = "Client ID";
            // 
            // txtAzureClientId
            // 
            this.txtAzureClientId.Size = new System.Drawing.Size(320, 20);
            this.txtAzureClientId.Name = "txtAzureClientId";
            this.txtAzureClientId.TabIndex = 14;
            this.txtAzureClientId.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblAzureClientSecret
            // 
            this.lblAzureClientSecret.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAzureClientSecret.Name = "lblAzureClientSecret";
            this.lblAzureClientSecret.TabIndex = 15;
            this.lblAzureClientSecret.Text = "Client secret";
            // 
            // txtAzureClientSecret
            // 
            this.txtAzureClientSecret.Size = new System.Drawing.Size(320, 20);
            this.txtAzureClientSecret.Name = "txtAzureClientSecret";
            this.txtAzureClientSecret.TabIndex = 16;
            this.txtAzureClientSecret.Properties.UseSystemPasswordChar = true;
            this.txtAzureClientSecret.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblAzureKeyVaultUri
            // 
            this.lblAzureKeyVaultUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAzureKeyVaultUri.Name = "lblAzureKeyVaultUri";
            this.lblAzureKeyVaultUri.TabIndex = 17;
            this.lblAzureKeyVaultUri.Text = "Key vault URI";
            // 
            // txtAzureKeyVaultUri
            // 
            this.txtAzureKeyVaultUri.Size = new System.Drawing.Size(320, 20);
            this.txtAzureKeyVaultUri.Name = "txtAzureKeyVaultUri";
            this.txtAzureKeyVaultUri.TabIndex = 18;
            this.txtAzureKeyVaultUri.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // UCCreateRecoveryKit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbRecoveryKit);
            this.Name = "UCCreateRecoveryKit";
            this.Size = new System.Drawing.Size(559, 340);
            ((System.ComponentModel.ISupportInitialize)(this.gbRecoveryKit)).EndInit();
            this.gbRecoveryKit.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxSaveLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureTenantId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureClientId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureClientSecret.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAzureKeyVaultUri.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
