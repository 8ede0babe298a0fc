namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCBackupFile
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            this.BackupEncryptionGroup = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.gbBackup = new DevExpress.XtraEditors.LabelControl();
            this.txtPasswordEncryption = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblExportPath = new DevExpress.XtraEditors.LabelControl();
            this.txtPathToEncryptionFile = new DevExpress.XtraEditors.ButtonEdit();
            this.sfdExportPath = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.BackupEncryptionGroup)).BeginInit();
            this.BackupEncryptionGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordEncryption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPathToEncryptionFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BackupEncryptionGroup
            // 
            this.BackupEncryptionGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BackupEncryptionGroup.Controls.Add(this.tableLayoutPanel1);
            this.BackupEncryptionGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackupEncryptionGroup.Location = new System.Drawing.Point(0, 0);
            this.BackupEncryptionGroup.Name = "BackupEncryptionGroup";
            this.BackupEncryptionGroup.ShowCaption = false;
            this.BackupEncryptionGroup.Size = new System.Drawing.Size(479, 254);
            this.BackupEncryptionGroup.TabIndex = 111;
            this.BackupEncryptionGroup.Text = "Backup Encryption Keys File";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 376F));
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.gbBackup, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPasswordEncryption, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblExportPath, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtPathToEncryptionFile, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(479, 254);
            this.tableLayoutPanel1.TabIndex = 114;
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfirmPassword.Location = new System.Drawing.Point(13, 90);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(144, 20);
            this.lblConfirmPassword.TabIndex = 129;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(163, 90);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Properties.PasswordChar = '●';
            this.txtConfirmPassword.Size = new System.Drawing.Size(288, 20);
            this.txtConfirmPassword.TabIndex = 128;
            this.txtConfirmPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // gbBackup
            // 
            this.gbBackup.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(195)))));
            this.gbBackup.Appearance.Options.UseForeColor = true;
            this.gbBackup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.tableLayoutPanel1.SetColumnSpan(this.gbBackup, 2);
            this.gbBackup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbBackup.LineVisible = true;
            this.gbBackup.Location = new System.Drawing.Point(13, 13);
            this.gbBackup.Name = "gbBackup";
            this.gbBackup.Size = new System.Drawing.Size(520, 19);
            this.gbBackup.TabIndex = 127;
            this.gbBackup.Text = "Backup";
            // 
            // txtPasswordEncryption
            // 
            this.txtPasswordEncryption.Location = new System.Drawing.Point(163, 64);
            this.txtPasswordEncryption.Name = "txtPasswordEncryption";
            this.txtPasswordEncryption.Properties.PasswordChar = '●';
            this.txtPasswordEncryption.Size = new System.Drawing.Size(288, 20);
            this.txtPasswordEncryption.TabIndex = 1;
            this.txtPasswordEncryption.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Location = new System.Drawing.Point(13, 64);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(144, 20);
            this.lblPassword.TabIndex = 113;
            this.lblPassword.Text = "Password";
            // 
            // lblExportPath
            // 
            this.lblExportPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblExportPath.Location = new System.Drawing.Point(13, 38);
            this.lblExportPath.Name = "lblExportPath";
            this.lblExportPath.Size = new System.Drawing.Size(144, 20);
            this.lblExportPath.TabIndex = 111;
            this.lblExportPath.Text = "Export Path";
            // 
            // txtPathToEncryptionFile
            // 
            this.txtPathToEncryptionFile.Location = new System.Drawing.Point(163, 38);
            this.txtPathToEncryptionFile.Name = "txtPathToEncryptionFile";
            this.txtPathToEncryptionFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtPathToEncryptionFile.Size = new System.Drawing.Size(288, 20);
            this.txtPathToEncryptionFile.TabIndex = 0;
            this.txtPathToEncryptionFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtPathToEncryptionFile_ButtonClick);
            this.txtPathToEncryptionFile.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // sfdExportPath
            // 
            this.sfdExportPath.CheckWritePermission = DevExpress.Utils.DefaultBoolean.True;
            this.sfdExportPath.DefaultExt = "bin";
            this.sfdExportPath.FileName = "EncryptionKeys.bin";
            this.sfdExportPath.Filter = "Bin | *.bin";
            this.sfdExportPath.OverwritePrompt = false;
            // 
            // UCBackupFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackupEncryptionGroup);
            this.Name = "UCBackupFile";
            this.Size = new System.Drawing.Size(479, 254);
            ((System.ComponentModel.ISupportInitialize)(this.BackupEncryptionGroup)).EndInit();
            this.BackupEncryptionGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordEncryption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPathToEncryptionFile.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl BackupEncryptionGroup;
        private DevExpress.XtraEditors.LabelControl lblExportPath;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPasswordEncryption;
        private DevExpress.XtraEditors.ButtonEdit txtPathToEncryptionFile;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl gbBackup;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.XtraSaveFileDialog sfdExportPath;
    }
}
