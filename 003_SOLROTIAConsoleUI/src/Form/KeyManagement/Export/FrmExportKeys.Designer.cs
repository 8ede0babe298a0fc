namespace SOLROTIA.Console.UI.Form.KeyManagement.Export
{
    partial class FrmExportKeys
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.LabelControl lblFileName;
        private DevExpress.XtraEditors.LabelControl lblFilePassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private System.Windows.Forms.SaveFileDialog saveFileDialogExportPath;
        private DevExpress.XtraEditors.ButtonEdit textEditExportFilePath;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportKeys));
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.lblFilePassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.saveFileDialogExportPath = new System.Windows.Forms.SaveFileDialog();
            this.textEditExportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExportFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 361);
            this.panelControlFooter.Size = new System.Drawing.Size(563, 38);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 28);
            // 
            // lblFileName
            // 
            this.lblFileName.Location = new System.Drawing.Point(14, 77);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.Size = new System.Drawing.Size(42, 13);
            this.lblFileName.TabIndex = 12;
            this.lblFileName.Text = "Filename";
            // 
            // lblFilePassword
            // 
            this.lblFilePassword.Location = new System.Drawing.Point(14, 110);
            this.lblFilePassword.Name = "lblFilePassword";
            this.lblFilePassword.Size = new System.Drawing.Size(65, 13);
            this.lblFilePassword.TabIndex = 15;
            this.lblFilePassword.Text = "File Password";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(134, 106);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '●';
            this.textEditPassword.Size = new System.Drawing.Size(232, 20);
            this.textEditPassword.TabIndex = 2;
            this.textEditPassword.EditValueChanged += new System.EventHandler(this.EditValue_EditValueChanged);
            // 
            // saveFileDialogExportPath
            // 
            this.saveFileDialogExportPath.DefaultExt = "bin";
            this.saveFileDialogExportPath.FileName = "EncryptionKeys";
            // 
            // textEditExportFilePath
            // 
            this.textEditExportFilePath.Location = new System.Drawing.Point(134, 74);
            this.textEditExportFilePath.Name = "textEditExportFilePath";
            this.textEditExportFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditExportFilePath.Size = new System.Drawing.Size(379, 20);
            this.textEditExportFilePath.TabIndex = 0;
            this.textEditExportFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditExportFilePath_ButtonClick);
            this.textEditExportFilePath.EditValueChanged += new System.EventHandler(this.EditValue_EditValueChanged);
            // 
            // FrmExportKeys
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 399);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.textEditExportFilePath);
            this.Controls.Add(this.lblFilePassword);
            this.Controls.Add(this.lblFileName);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmExportKeys.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmExportKeys.IconOptions.Image")));
            this.MinimumSize = new System.Drawing.Size(565, 431);
            this.Name = "FrmExportKeys";
            this.Text = "Export Encryption Keys";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.lblFileName, 0);
            this.Controls.SetChildIndex(this.lblFilePassword, 0);
            this.Controls.SetChildIndex(this.textEditExportFilePath, 0);
            this.Controls.SetChildIndex(this.textEditPassword, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExportFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
