namespace SOLROTIA.Console.UI.Form.BasicInstall
{
    partial class FrmBasicInstallConfirmation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBasicInstallConfirmation));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblBasicInstallPasswordFileInformation = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelDatabase = new System.Windows.Forms.TableLayoutPanel();
            this.gbSqlExpressCredentials = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblDatabaseUsername = new DevExpress.XtraEditors.LabelControl();
            this.lblDatabasePassword = new DevExpress.XtraEditors.LabelControl();
            this.lblDatabaseUsernameValue = new DevExpress.XtraEditors.TextEdit();
            this.lblDatabasePasswordValue = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanelBrarovan = new System.Windows.Forms.TableLayoutPanel();
            this.lblBrarovanUsername = new DevExpress.XtraEditors.LabelControl();
            this.gbBRAROVANAdminCredentials = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblBrarovanPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblBrarovanUsernameValue = new DevExpress.XtraEditors.TextEdit();
            this.lblBrarovanPasswordValue = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanelKeys = new System.Windows.Forms.TableLayoutPanel();
            this.lblKeysPassword = new DevExpress.XtraEditors.LabelControl();
            this.gbEncryptionKeyPassword = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblKeysPasswordValue = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanelDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDatabaseUsernameValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDatabasePasswordValue.Properties)).BeginInit();
            this.tableLayoutPanelBrarovan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBrarovanUsernameValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBrarovanPasswordValue.Properties)).BeginInit();
            this.tableLayoutPanelKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblKeysPasswordValue.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 434);
            this.panelControlFooter.Size = new System.Drawing.Size(424, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelDatabase);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelBrarovan);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelKeys);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(15);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(424, 414);
            this.flowLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblBasicInstallPasswordFileInformation, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(18, 18);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(391, 122);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // lblBasicInstallPasswordFileInformation
            // 
            this.lblBasicInstallPasswordFileInformation.Appearance.Options.UseTextOptions = true;
            this.lblBasicInstallPasswordFileInformation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblBasicInstallPasswordFileInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBasicInstallPasswordFileInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBasicInstallPasswordFileInformation.Location = new System.Drawing.Point(4, 4);
            this.lblBasicInstallPasswordFileInformation.Name = "lblBasicInstallPasswordFileInformation";
            this.lblBasicInstallPasswordFileInformation.Padding = new System.Windows.Forms.Padding(10);
            this.lblBasicInstallPasswordFileInformation.Size = new System.Drawing.Size(383, 114);
            this.lblBasicInstallPasswordFileInformation.TabIndex = 0;
            this.lblBasicInstallPasswordFileInformation.Text = resources.GetString("lblBasicInstallPasswordFileInformation.Text");
            // 
            // tableLayoutPanelDatabase
            // 
            this.tableLayoutPanelDatabase.ColumnCount = 2;
            this.tableLayoutPanelDatabase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelDatabase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelDatabase.Controls.Add(this.gbSqlExpressCredentials, 0, 0);
            this.tableLayoutPanelDatabase.Controls.Add(this.lblDatabaseUsername, 0, 1);
            this.tableLayoutPanelDatabase.Controls.Add(this.lblDatabasePassword, 0, 2);
            this.tableLayoutPanelDatabase.Controls.Add(this.lblDatabaseUsernameValue, 1, 1);
            this.tableLayoutPanelDatabase.Controls.Add(this.lblDatabasePasswordValue, 1, 2);
            this.tableLayoutPanelDatabase.Location = new System.Drawing.Point(18, 146);
            this.tableLayoutPanelDatabase.Name = "tableLayoutPanelDatabase";
            this.tableLayoutPanelDatabase.RowCount = 3;
            this.tableLayoutPanelDatabase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDatabase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDatabase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelDatabase.Size = new System.Drawing.Size(391, 75);
            this.tableLayoutPanelDatabase.TabIndex = 0;
            // 
            // gbSqlExpressCredentials
            // 
            this.gbSqlExpressCredentials.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.gbSqlExpressCredentials.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(103)))), ((int)(((byte)(192)))));
            this.gbSqlExpressCredentials.Appearance.Options.UseFont = true;
            this.gbSqlExpressCredentials.Appearance.Options.UseForeColor = true;
            this.gbSqlExpressCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanelDatabase.SetColumnSpan(this.gbSqlExpressCredentials, 2);
            this.gbSqlExpressCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSqlExpressCredentials.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.gbSqlExpressCredentials.LineVisible = true;
            this.gbSqlExpressCredentials.Location = new System.Drawing.Point(3, 3);
            this.gbSqlExpressCredentials.Name = "gbSqlExpressCredentials";
            this.gbSqlExpressCredentials.Size = new System.Drawing.Size(385, 19);
            this.gbSqlExpressCredentials.TabIndex = 0;
            this.gbSqlExpressCredentials.Text = "SQL Express Credentials";
            // 
            // lblDatabaseUsername
            // 
            this.lblDatabaseUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseUsername.Location = new System.Drawing.Point(3, 28);
            this.lblDatabaseUsername.Name = "lblDatabaseUsername";
            this.lblDatabaseUsername.Size = new System.Drawing.Size(111, 19);
            this.lblDatabaseUsername.TabIndex = 1;
            this.lblDatabaseUsername.Tag = "[Value]";
            this.lblDatabaseUsername.Text = "Username";
            // 
            // lblDatabasePassword
            // 
            this.lblDatabasePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabasePassword.Location = new System.Drawing.Point(3, 53);
            this.lblDatabasePassword.Name = "lblDatabasePassword";
            this.lblDatabasePassword.Size = new System.Drawing.Size(111, 19);
            this.lblDatabasePassword.TabIndex = 2;
            this.lblDatabasePassword.Tag = "[Value]";
            this.lblDatabasePassword.Text = "Password";
            // 
            // lblDatabaseUsernameValue
            // 
            this.lblDatabaseUsernameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabaseUsernameValue.EditValue = "labelControl4";
            this.lblDatabaseUsernameValue.Location = new System.Drawing.Point(120, 28);
            this.lblDatabaseUsernameValue.Name = "lblDatabaseUsernameValue";
            this.lblDatabaseUsernameValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblDatabaseUsernameValue.Properties.Appearance.Options.UseForeColor = true;
            this.lblDatabaseUsernameValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblDatabaseUsernameValue.Properties.ReadOnly = true;
            this.lblDatabaseUsernameValue.Size = new System.Drawing.Size(268, 18);
            this.lblDatabaseUsernameValue.TabIndex = 3;
            this.lblDatabaseUsernameValue.Tag = "[Value]";
            // 
            // lblDatabasePasswordValue
            // 
            this.lblDatabasePasswordValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDatabasePasswordValue.EditValue = "labelControl6";
            this.lblDatabasePasswordValue.Location = new System.Drawing.Point(120, 53);
            this.lblDatabasePasswordValue.Name = "lblDatabasePasswordValue";
            this.lblDatabasePasswordValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblDatabasePasswordValue.Properties.Appearance.Options.UseForeColor = true;
            this.lblDatabasePasswordValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblDatabasePasswordValue.Properties.ReadOnly = true;
            this.lblDatabasePasswordValue.Size = new System.Drawing.Size(268, 18);
            this.lblDatabasePasswordValue.TabIndex = 4;
            this.lblDatabasePasswordValue.Tag = "[Value]";
            // 
            // tableLayoutPanelBrarovan
            // 
            this.tableLayoutPanelBrarovan.ColumnCount = 2;
            this.tableLayoutPanelBrarovan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelBrarovan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelBrarovan.Controls.Add(this.lblBrarovanUsername, 0, 1);
            this.tableLayoutPanelBrarovan.Controls.Add(this.gbBRAROVANAdminCredentials, 0, 0);
            this.tableLayoutPanelBrarovan.Controls.Add(this.lblBrarovanPassword, 0, 2);
            this.tableLayoutPanelBrarovan.Controls.Add(this.lblBrarovanUsernameValue, 1, 1);
            this.tableLayoutPanelBrarovan.Controls.Add(this.lblBrarovanPasswordValue, 1, 2);
            this.tableLayoutPanelBrarovan.Location = new System.Drawing.Point(18, 227);
            this.tableLayoutPanelBrarovan.Name = "tableLayoutPanelBrarovan";
            this.tableLayoutPanelBrarovan.RowCount = 3;
            this.tableLayoutPanelBrarovan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelBrarovan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelBrarovan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelBrarovan.Size = new System.Drawing.Size(391, 75);
            this.tableLayoutPanelBrarovan.TabIndex = 1;
            // 
            // lblBrarovanUsername
            // 
            this.lblBrarovanUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBrarovanUsername.Location = new System.Drawing.Point(3, 28);
            this.lblBrarovanUsername.Name = "lblBrarovanUsername";
            this.lblBrarovanUsername.Size = new System.Drawing.Size(111, 19);
            this.lblBrarovanUsername.TabIndex = 2;
            this.lblBrarovanUsername.Tag = "[Value]";
            this.lblBrarovanUsername.Text = "Username";
            // 
            // gbBRAROVANAdminCredentials
            // 
            this.gbBRAROVANAdminCredentials.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.gbBRAROVANAdminCredentials.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(103)))), ((int)(((byte)(192)))));
            this.gbBRAROVANAdminCredentials.Appearance.Options.UseFont = true;
            this.gbBRAROVANAdminCredentials.Appearance.Options.UseForeColor = true;
            this.gbBRAROVANAdminCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanelBrarovan.SetColumnSpan(this.gbBRAROVANAdminCredentials, 2);
            this.gbBRAROVANAdminCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbBRAROVANAdminCredentials.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.gbBRAROVANAdminCredentials.LineVisible = true;
            this.gbBRAROVANAdminCredentials.Location = new System.Drawing.Point(3, 3);
            this.gbBRAROVANAdminCredentials.Name = "gbBRAROVANAdminCredentials";
            this.gbBRAROVANAdminCredentials.Size = new System.Drawing.Size(385, 19);
            this.gbBRAROVANAdminCredentials.TabIndex = 0;
            this.gbBRAROVANAdminCredentials.Text = "BRAROVAN Administrator Credentials";
            // 
            // lblBrarovanPassword
            // 
            this.lblBrarovanPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBrarovanPassword.Location = new System.Drawing.Point(3, 53);
            this.lblBrarovanPassword.Name = "lblBrarovanPassword";
            this.lblBrarovanPassword.Size = new System.Drawing.Size(111, 19);
            this.lblBrarovanPassword.TabIndex = 3;
            this.lblBrarovanPassword.Tag = "[Value]";
            this.lblBrarovanPassword.Text = "Password";
            // 
            // lblBrarovanUsernameValue
            // 
            this.lblBrarovanUsernameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBrarovanUsernameValue.EditValue = "labelControl5";
            this.lblBrarovanUsernameValue.Location = new System.Drawing.Point(120, 28);
            this.lblBrarovanUsernameValue.Name = "lblBrarovanUsernameValue";
            this.lblBrarovanUsernameValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblBrarovanUsernameValue.Properties.Appearance.Options.UseForeColor = true;
            this.lblBrarovanUsernameValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblBrarovanUsernameValue.Properties.ReadOnly = true;
            this.lblBrarovanUsernameValue.Size = new System.Drawing.Size(268, 18);
            this.lblBrarovanUsernameValue.TabIndex = 4;
            this.lblBrarovanUsernameValue.Tag = "[Value]";
            // 
            // lblBrarovanPasswordValue
            // 
            this.lblBrarovanPasswordValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBrarovanPasswordValue.EditValue = "labelControl7";
            this.lblBrarovanPasswordValue.Location = new System.Drawing.Point(120, 53);
            this.lblBrarovanPasswordValue.Name = "lblBrarovanPasswordValue";
            this.lblBrarovanPasswordValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblBrarovanPasswordValue.Properties.Appearance.Options.UseForeColor = true;
            this.lblBrarovanPasswordValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblBrarovanPasswordValue.Properties.ReadOnly = true;
            this.lblBrarovanPasswordValue.Size = new System.Drawing.Size(268, 18);
            this.lblBrarovanPasswordValue.TabIndex = 5;
            this.lblBrarovanPasswordValue.Tag = "[Value]";
            // 
            // tableLayoutPanelKeys
            // 
            this.tableLayoutPanelKeys.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelKeys.ColumnCount = 2;
            this.tableLayoutPanelKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanelKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tableLayoutPanelKeys.Controls.Add(this.lblKeysPassword, 0, 1);
            this.tableLayoutPanelKeys.Controls.Add(this.gbEncryptionKeyPassword, 0, 0);
            this.tableLayoutPanelKeys.Controls.Add(this.lblKeysPasswordValue, 1, 1);
            this.tableLayoutPanelKeys.Location = new System.Drawing.Point(18, 308);
            this.tableLayoutPanelKeys.Name = "tableLayoutPanelKeys";
            this.tableLayoutPanelKeys.RowCount = 2;
            this.tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelKeys.Size = new System.Drawing.Size(391, 50);
            this.tableLayoutPanelKeys.TabIndex = 2;
            // 
            // lblKeysPassword
            // 
            this.lblKeysPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKeysPassword.Location = new System.Drawing.Point(3, 28);
            this.lblKeysPassword.Name = "lblKeysPassword";
            this.lblKeysPassword.Size = new System.Drawing.Size(111, 19);
            this.lblKeysPassword.TabIndex = 4;
            this.lblKeysPassword.Tag = "[Value]";
            this.lblKeysPassword.Text = "Password";
            // 
            // gbEncryptionKeyPassword
            // 
            this.gbEncryptionKeyPassword.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)0);
            this.gbEncryptionKeyPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(103)))), ((int)(((byte)(192)))));
            this.gbEncryptionKeyPassword.Appearance.Options.UseFont = true;
            this.gbEncryptionKeyPassword.Appearance.Options.UseForeColor = true;
            this.gbEncryptionKeyPassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanelKeys.SetColumnSpan(this.gbEncryptionKeyPassword, 2);
            this.gbEncryptionKeyPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEncryptionKeyPassword.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
            this.gbEncryptionKeyPassword.LineVisible = true;
            this.gbEncryptionKeyPassword.Location = new System.Drawing.Point(3, 3);
            this.gbEncryptionKeyPassword.Name = "gbEncryptionKeyPassword";
            this.gbEncryptionKeyPassword.Size = new System.Drawing.Size(385, 19);
            this.gbEncryptionKeyPassword.TabIndex = 0;
            this.gbEncryptionKeyPassword.Text = " Encryption Key Password";
            // 
            // lblKeysPasswordValue
            // 
            this.lblKeysPasswordValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKeysPasswordValue.EditValue = "labelControl8";
            this.lblKeysPasswordValue.Location = new System.Drawing.Point(120, 28);
            this.lblKeysPasswordValue.Name = "lblKeysPasswordValue";
            this.lblKeysPasswordValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(126)))), ((int)(((byte)(196)))));
            this.lblKeysPasswordValue.Properties.Appearance.Options.UseForeColor = true;
            this.lblKeysPasswordValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblKeysPasswordValue.Properties.ReadOnly = true;
            this.lblKeysPasswordValue.Size = new System.Drawing.Size(268, 18);
            this.lblKeysPasswordValue.TabIndex = 5;
            this.lblKeysPasswordValue.Tag = "[Value]";
            // 
            // FrmBasicInstallConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 467);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmBasicInstallConfirmation.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmBasicInstallConfirmation.IconOptions.Image")));
            this.Name = "FrmBasicInstallConfirmation";
            this.Text = "FrmBasicInstallConfirmation";
            this.Controls.SetChildIndex(this.flowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanelDatabase.ResumeLayout(false);
            this.tableLayoutPanelDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblDatabaseUsernameValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblDatabasePasswordValue.Properties)).EndInit();
            this.tableLayoutPanelBrarovan.ResumeLayout(false);
            this.tableLayoutPanelBrarovan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblBrarovanUsernameValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblBrarovanPasswordValue.Properties)).EndInit();
            this.tableLayoutPanelKeys.ResumeLayout(false);
            this.tableLayoutPanelKeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblKeysPasswordValue.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDatabase;
        private Controls.LineLabelControl gbSqlExpressCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBrarovan;
        private Controls.LineLabelControl gbBRAROVANAdminCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKeys;
        private Controls.LineLabelControl gbEncryptionKeyPassword;
        private DevExpress.XtraEditors.LabelControl lblDatabaseUsername;
        private DevExpress.XtraEditors.LabelControl lblDatabasePassword;
        private DevExpress.XtraEditors.LabelControl lblBrarovanUsername;
        private DevExpress.XtraEditors.LabelControl lblBrarovanPassword;
        private DevExpress.XtraEditors.LabelControl lblKeysPassword;
        private DevExpress.XtraEditors.LabelControl lblBasicInstallPasswordFileInformation;
        private DevExpress.XtraEditors.TextEdit lblDatabaseUsernameValue;
        private DevExpress.XtraEditors.TextEdit lblDatabasePasswordValue;
        private DevExpress.XtraEditors.TextEdit lblBrarovanUsernameValue;
        private DevExpress.XtraEditors.TextEdit lblBrarovanPasswordValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.TextEdit lblKeysPasswordValue;
    }
}
