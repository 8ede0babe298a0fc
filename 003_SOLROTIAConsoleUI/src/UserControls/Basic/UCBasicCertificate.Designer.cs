namespace SOLROTIA.Console.UI.UserControls.Basic
{
    partial class UCBasicCertificate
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblAccessUri = new DevExpress.XtraEditors.LabelControl();
            this.lblType = new DevExpress.XtraEditors.LabelControl();
            this.txtCertificatePassword = new DevExpress.XtraEditors.TextEdit();
            this.txtAccessUri = new DevExpress.XtraEditors.TextEdit();
            this.cbxCertificateOptions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.txtImportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCertificateOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessUri, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblType, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificatePassword, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtAccessUri, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbxCertificateOptions, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFile, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtImportFilePath, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(390, 115);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblPassword
            // 
            this.lblPassword.Appearance.Options.UseTextOptions = true;
            this.lblPassword.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Location = new System.Drawing.Point(3, 81);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(119, 20);
            this.lblPassword.TabIndex = 150;
            this.lblPassword.Text = "Password";
            // 
            // lblAccessUri
            // 
            this.lblAccessUri.Appearance.Options.UseTextOptions = true;
            this.lblAccessUri.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessUri.Location = new System.Drawing.Point(3, 29);
            this.lblAccessUri.Name = "lblAccessUri";
            this.lblAccessUri.Size = new System.Drawing.Size(119, 20);
            this.lblAccessUri.TabIndex = 152;
            this.lblAccessUri.Text = "Access Uri";
            // 
            // lblType
            // 
            this.lblType.Appearance.Options.UseTextOptions = true;
            this.lblType.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblType.Location = new System.Drawing.Point(3, 3);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(119, 20);
            this.lblType.TabIndex = 155;
            this.lblType.Text = "Type";
            // 
            // txtCertificatePassword
            // 
            this.txtCertificatePassword.Location = new System.Drawing.Point(128, 81);
            this.txtCertificatePassword.Name = "txtCertificatePassword";
            this.txtCertificatePassword.Properties.PasswordChar = '●';
            this.txtCertificatePassword.Size = new System.Drawing.Size(250, 20);
            this.txtCertificatePassword.TabIndex = 151;
            this.txtCertificatePassword.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // txtAccessUri
            // 
            this.txtAccessUri.Location = new System.Drawing.Point(128, 29);
            this.txtAccessUri.Name = "txtAccessUri";
            this.txtAccessUri.Size = new System.Drawing.Size(250, 20);
            this.txtAccessUri.TabIndex = 153;
            this.txtAccessUri.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // cbxCertificateOptions
            // 
            this.cbxCertificateOptions.Location = new System.Drawing.Point(128, 3);
            this.cbxCertificateOptions.Name = "cbxCertificateOptions";
            this.cbxCertificateOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxCertificateOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxCertificateOptions.Size = new System.Drawing.Size(250, 20);
            this.cbxCertificateOptions.TabIndex = 154;
            this.cbxCertificateOptions.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // lblFile
            // 
            this.lblFile.Appearance.Options.UseTextOptions = true;
            this.lblFile.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFile.Location = new System.Drawing.Point(3, 55);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(119, 20);
            this.lblFile.TabIndex = 156;
            this.lblFile.Text = "File";
            // 
            // txtImportFilePath
            // 
            this.txtImportFilePath.Location = new System.Drawing.Point(128, 55);
            this.txtImportFilePath.Name = "txtImportFilePath";
            this.txtImportFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtImportFilePath.Size = new System.Drawing.Size(250, 20);
            this.txtImportFilePath.TabIndex = 148;
            this.txtImportFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtImportFilePathButtonClick);
            this.txtImportFilePath.EditValueChanged += new System.EventHandler(this.value_EditValueChanged);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "pfx files (*.pfx)|*.pfx";
            // 
            // UCBasicCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCBasicCertificate";
            this.Size = new System.Drawing.Size(390, 115);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxCertificateOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblAccessUri;
        private DevExpress.XtraEditors.LabelControl lblType;
        private DevExpress.XtraEditors.ButtonEdit txtImportFilePath;
        private DevExpress.XtraEditors.TextEdit txtCertificatePassword;
        private DevExpress.XtraEditors.TextEdit txtAccessUri;
        private DevExpress.XtraEditors.ComboBoxEdit cbxCertificateOptions;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraEditors.LabelControl lblFile;
    }
}
