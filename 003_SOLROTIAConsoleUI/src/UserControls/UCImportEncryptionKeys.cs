/*
 * Wizard page that collects the path of an encryption keys file and its password, loads both from
 * the install arguments and writes them back. SetParameters fills the two editors and raises a
 * data change. Editing the password, or picking a file through the dialog, raises further changes.
 * UpdateParameters copies the editor texts back into the arguments. CanMoveNext lets the wizard
 * advance only when the base check passes, the file exists and the password opens it.
 */
using System;
using System.Windows.Forms;
using SOLROTIA.Common.Manager;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using Daldevel.Images;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace SOLROTIA.Console.UI.UserControls
{
    public class UCImportEncryptionKeys : UCServerInstallPage
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gbImportEncryptionKeys;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private UI.Controls.LineLabelControl lblImport;
        private DevExpress.XtraEditors.TextEdit txtPasswordEncryption;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblImportFile;
        private DevExpress.XtraEditors.ButtonEdit txtImportFilePath;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        public UCImportEncryptionKeys() : base("IMPORT_KEYS", UIResources.lblSOLROTIAPasswordPrompt, ImageResources.GetSvgLargeImage("SOLROTIA", ImagePaletteType.SmallColor))
        {
            InitializeComponent();
        }

        public override bool CanMoveNext()
        {
            // The && short-circuits, so the file and password checks, and their error messages,
            // run only after the base check passes.
            return base.CanMoveNext() && ValidateFileAndPassword();
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);
            // If parameters is null, the null-conditional leaves both editors with null text.
            txtImportFilePath.Text = this.parameters?.ImportedEncryptionKeysPath;
            txtPasswordEncryption.Text = this.parameters?.ImportedEncryptionKeysPassword;
            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            base.UpdateParameters();

            // The base update still runs, but without arguments there is nowhere to store the two
            // values.
            if (this.parameters == null)
            {
                return;
            }

            this.parameters.ImportedEncryptionKeysPath = txtImportFilePath.Text;
            this.parameters.ImportedEncryptionKeysPassword = txtPasswordEncryption.Text;
        }

        protected override bool ValidateData()
        {
            // Only the path is mandatory, so an empty password passes here and is judged later by
            // CanReadFile.
            return CheckMandatoryTextValues(new TextEdit[] { txtImportFilePath });
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            CallDataChanged();
        }

        private void TxtImportFilePathButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (openFileDialog.ShowDialog(ParentForm) == System.Windows.Forms.DialogResult.OK)
            {
                txtImportFilePath.Text = openFileDialog.FileName;
                // The path editor has no EditValueChanged handler, so a dialog pick must raise the
                // data change explicitly.
                CallDataChanged();
            }
        }

        private bool ValidateFileAndPassword()
        {
            // Existence is tested first, so a bad path reports file-not-found instead of a
            // password error.
            if (!System.IO.File.Exists(txtImportFilePath.Text))
            {
                MessageHelper.Error(ParentForm, MsgResources.FileNotFound, false);
                return false;
            }

            if (!EncryptionConfigManager.CanReadFile(txtImportFilePath.Text, txtPasswordEncryption.Text))
            {
                MessageHelper.Error(ParentForm, MsgResources.InvalidPasswordEntered, false);
                return false;
            }

            return true;
        }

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
            this.gbImportEncryptionKeys = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblImport = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.txtPasswordEncryption = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.lblImportFile = new DevExpress.XtraEditors.LabelControl();
            this.txtImportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.gbImportEncryptionKeys)).BeginInit();
            this.gbImportEncryptionKeys.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordEncryption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbImportEncryptionKeys
            // 
            this.gbImportEncryptionKeys.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbImportEncryptionKeys.Controls.Add(this.tableLayoutPanel1);
            this.gbImportEncryptionKeys.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbImportEncryptionKeys.Location = new System.Drawing.Point(0, 0);
            this.gbImportEncryptionKeys.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbImportEncryptionKeys.Name = "gbImportEncryptionKeys";
            this.gbImportEncryptionKeys.ShowCaption = false;
            this.gbImportEncryptionKeys.Size = new System.Drawing.Size(559, 293);
            this.gbImportEncryptionKeys.TabIndex = 112;
            this.gbImportEncryptionKeys.Text = "Import Encryption Keys File";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 175F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 439F));
            this.tableLayoutPanel1.Controls.Add(this.lblImport, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtPasswordEncryption, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblImportFile, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtImportFilePath, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(12, 12, 12, 12);
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(559, 293);
            this.tableLayoutPanel1.TabIndex = 114;
            // 
            // lblImport
            // 
            this.lblImport.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanel1.SetColumnSpan(this.lblImport, 2);
            this.lblImport.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblImport.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            this.lblImport.LineVisible = true;
            this.lblImport.Location = new System.Drawing.Point(16, 16);
            this.lblImport.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new System.Drawing.Size(606, 22);
            this.lblImport.TabIndex = 127;
            this.lblImport.Text = "Import";
            // 
            // txtPasswordEncryption
            // 
            this.txtPasswordEncryption.Location = new System.Drawing.Point(191, 70);
            this.txtPasswordEncryption.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtPasswordEncryption.Name = "txtPasswordEncryption";
            this.txtPasswordEncryption.Properties.PasswordChar = '●';
            this.txtPasswordEncryption.Size = new System.Drawing.Size(336, 20);
            this.txtPasswordEncryption.TabIndex = 1;
            this.txtPasswordEncryption.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Location = new System.Drawing.Point(16, 70);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(167, 20);
            this.lblPassword.TabIndex = 113;
            this.lblPassword.Text = "Password";
            // 
            // lblImportFile
            // 
            this.lblImportFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblImportFile.Location = new System.Drawing.Point(16, 44);
            this.lblImportFile.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblImportFile.Name = "lblImportFile";
            this.lblImportFile.Size = new System.Drawing.Size(167, 20);
            this.lblImportFile.TabIndex = 111;
            this.lblImportFile.Text = "Import File";
            // 
            // txtImportFilePath
            // 
            this.txtImportFilePath.Location = new System.Drawing.Point(191, 44);
            this.txtImportFilePath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.txtImportFilePath.Name = "txtImportFilePath";
            this.txtImportFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtImportFilePath.Size = new System.Drawing.Size(336, 20);
            this.txtImportFilePath.TabIndex = 0;
            this.txtImportFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtImportFilePathButtonClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Bin files|*.bin|Config files|*.config|All files|*.*";
            this.openFileDialog.Title = "Select File to Import";
            // 
            // UCImportEncryptionKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbImportEncryptionKeys);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "UCImportEncryptionKeys";
            this.Size = new System.Drawing.Size(559, 293);
            ((System.ComponentModel.ISupportInitialize)(this.gbImportEncryptionKeys)).EndInit();
            this.gbImportEncryptionKeys.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPasswordEncryption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtImportFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
