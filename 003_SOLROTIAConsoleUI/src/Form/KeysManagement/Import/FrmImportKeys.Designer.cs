namespace SOLROTIA.Console.UI.Form.KeysManagement.Import
{
    partial class FrmImportKeys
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
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.textEditImportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFilePassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.openFileDialogImportPath = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 361);
            this.panelControlFooter.Size = new System.Drawing.Size(563, 38);
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(14, 77);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(42, 13);
            this.lblFileName.TabIndex = 10;
            this.lblFileName.Text = "Filename";
            // 
            // textEditImportFilePath
            // 
            this.textEditImportFilePath.Location = new System.Drawing.Point(153, 74);
            this.textEditImportFilePath.Name = "textEditImportFilePath";
            this.textEditImportFilePath.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.textEditImportFilePath.Size = new System.Drawing.Size(360, 20);
            this.textEditImportFilePath.TabIndex = 0;
            this.textEditImportFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditImportFilePath_ButtonClick);
            this.textEditImportFilePath.EditValueChanged += new System.EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblFilePassword
            // 
            this.lblFilePassword.Location = new System.Drawing.Point(14, 110);
            this.lblFilePassword.Name = "lblFilePassword";
            this.lblFilePassword.Size = new System.Drawing.Size(65, 13);
            this.lblFilePassword.TabIndex = 11;
            this.lblFilePassword.Text = "File Password";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(153, 106);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '●';
            this.textEditPassword.Size = new System.Drawing.Size(360, 20);
            this.textEditPassword.TabIndex = 1;
            this.textEditPassword.EditValueChanged += new System.EventHandler(this.EditValue_EditValueChanged);
            // 
            // openFileDialogImportPath
            // 
            this.openFileDialogImportPath.DefaultExt = "bin";
            // 
            // FrmImportKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 399);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.lblFilePassword);
            this.Controls.Add(this.textEditImportFilePath);
            this.Controls.Add(this.lblFileName);
            this.MinimumSize = new System.Drawing.Size(565, 431);
            this.Name = "FrmImportKeys";
            this.Text = "Import Encryption Keys";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.lblFileName, 0);
            this.Controls.SetChildIndex(this.textEditImportFilePath, 0);
            this.Controls.SetChildIndex(this.lblFilePassword, 0);
            this.Controls.SetChildIndex(this.textEditPassword, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditImportFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.ButtonEdit textEditImportFilePath;
        private DevExpress.XtraEditors.LabelControl lblFilePassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private System.Windows.Forms.OpenFileDialog openFileDialogImportPath;
    }
}
