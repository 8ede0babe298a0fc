/*
 * Dialog that gathers an export path, a file password with its confirmation and an "unencrypted
 * file" flag, then turns them into a ServerKeysExport console command. Incoming arguments are
 * copied into the controls by SetParameters, and FixFileName keeps the path's extension in step
 * with the mode: .config when unencrypted, .bin otherwise. Every edit or toggle reruns
 * UpdateControlState, which enables OK only when CanDoAction allows it. On OK,
 * ValidateBeforeCommand checks that the passwords match, and GetConsoleCommand builds fresh
 * arguments from the current control values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form.KeysManagement.Export
{
    public class FrmExportKeys : FrmBaseCommandDialog
    {
        /// <summary>
        /// Incoming values; apart from ConsolePassword, the command arguments are read back from
        /// the controls, not from this field.
        /// </summary>
        private readonly ExportKeysArguments arguments;
        private IContainer components;

        private LabelControl lblFileName;
        private LabelControl lblFilePassword;
        private TextEdit textEditPassword;
        private SaveFileDialog saveFileDialogExportPath;
        private ButtonEdit textEditExportFilePath;
        private TextEdit textEditCnfPassword;
        private LabelControl lblConfirmPassword;
        private CheckEdit chkExportKeysToAnUnencryptedFile;

        public FrmExportKeys(ExportKeysArguments currentArguments, IInstanceSummary instanceSummary)
        {
            this.arguments = currentArguments;
            InstanceSummary = instanceSummary;
            // SetParameters writes straight into the controls, so InitializeComponent must already
            // have created them when this runs.
            SetParameters();
        }

        public IInstanceSummary InstanceSummary { get; set; }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.ServerKeysExport, ToExportEncryptionKeyArguments());
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            this.InitializeComponent();
            // Set after InitializeComponent, so this size replaces the designer's ClientSize.
            this.Size = new Size(565, 430);
            this.HeaderLogo = ImageResources.GetSvgLargeImage("Export", ImagePaletteType.MonochromeThemedHeader, ImageEffect.None);
            // Run last so the OK button and password fields reflect the values already loaded.
            this.UpdateControlState();
        }

        protected override bool ValidateBeforeCommand()
        {
            // A false result stops the command; in unencrypted mode the check always passes.
            return PasswordsMatches();
        }

        private bool CanDoAction()
        {
            // With a path set and unencrypted mode on, this is true whatever the password fields
            // hold; in encrypted mode both fields must be non-empty, though whether they match is
            // only checked in PasswordsMatches.
            return this.textEditExportFilePath.HasValue() && (this.chkExportKeysToAnUnencryptedFile.Checked || (this.textEditPassword.HasValue() && this.textEditCnfPassword.HasValue()));
        }

        private void chkAsClearText_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling rewrites the path, so C:\out\EncryptionKeys_A.bin becomes
            // C:\out\encryption.config.
            this.textEditExportFilePath.Text = FixFileName(this.textEditExportFilePath.Text, this.chkExportKeysToAnUnencryptedFile.Checked);
            this.UpdateControlState();
        }

        private void EditValue_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        /// <summary>
        /// An existing path is kept only when its extension already matches the mode; otherwise
        /// only its folder is kept. A path with no extension counts as a folder, so "C:\k\keys" in
        /// encrypted mode for instance "Prod" gives "C:\k\keys\EncryptionKeys_Prod.bin", and
        /// "C:\k\my.txt" gives "C:\k\EncryptionKeys_Prod.bin".
        /// </summary>
        private string FixFileName(string filePath, bool exportAsClearTextFile)
        {
            string extension = exportAsClearTextFile ? ".config" : ".bin";
            string currentExtension = Path.GetExtension(filePath);
            if (currentExtension == extension)
            {
                return filePath;
            }

            if (Path.HasExtension(filePath))
            {
                filePath = Path.GetDirectoryName(filePath);
            }

            if (string.IsNullOrWhiteSpace(filePath))
            {
                filePath = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
            }

            var fileName = GetDefaultFileName(exportAsClearTextFile);
            return Path.Combine(filePath, fileName);
        }

        private string GetDefaultFileName(bool exportAsClearTextFile)
        {
            if (!exportAsClearTextFile)
            {
                // With no instance summary the name comes out as "EncryptionKeys_.bin".
                return "EncryptionKeys_" + InstanceSummary?.Name + ".bin";
            }

            return "encryption.config";
        }

        private bool PasswordsMatches()
        {
            if (!this.chkExportKeysToAnUnencryptedFile.Checked && this.textEditPassword.Text != this.textEditCnfPassword.Text)
            {
                // The error is shown over ParentForm, and the dialog stays open.
                MessageHelper.Error(this.ParentForm, MsgResources.PasswordConfirmationDoesntMatch, false);
                return false;
            }

            return true;
        }

        private void SetParameters()
        {
            // Fixed with the incoming flag, so if setting Checked below raises CheckedChanged,
            // FixFileName sees a matching extension and leaves the path as is.
            this.textEditExportFilePath.Text = FixFileName(arguments.FilePath, arguments.AsClearTextConfig);
            this.textEditPassword.Text = arguments.Password;
            this.textEditCnfPassword.Text = arguments.ConfirmPassword;
            this.chkExportKeysToAnUnencryptedFile.Checked = arguments.AsClearTextConfig;
        }

        private void textEditExportFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this.saveFileDialogExportPath.DefaultExt = Path.GetExtension(this.textEditExportFilePath.Text);
            this.saveFileDialogExportPath.FileName = Path.GetFileName(this.textEditExportFilePath.Text);
            // The first filter matches the current mode, while "All files" still lets the user
            // pick another extension.
            this.saveFileDialogExportPath.Filter = (this.chkExportKeysToAnUnencryptedFile.Checked ? "Config files|*.config" : "Bin files|*.bin") + "| All files|*.*";
            var result = this.saveFileDialogExportPath.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }

            string fileName = this.saveFileDialogExportPath.FileName;
            // A name picked with another extension is rewritten by FixFileName.
            this.textEditExportFilePath.Text = FixFileName(fileName, this.chkExportKeysToAnUnencryptedFile.Checked);
        }

        private ExportKeysArguments ToExportEncryptionKeyArguments()
        {
            // Verbose is always true; the instance Id and InstanceType come from InstanceSummary.
            return new ExportKeysArguments()
            {
                ConsolePassword = this.arguments.ConsolePassword,
                SOLROTIAPath = InstanceSummary.Id,
                Verbose = true,
                FilePath = this.textEditExportFilePath.Text,
                Password = this.textEditPassword.Text,
                ConfirmPassword = this.textEditCnfPassword.Text,
                InstanceType = InstanceSummary.InstanceType,
                AsClearTextConfig = this.chkExportKeysToAnUnencryptedFile.Checked
            };
        }

        private void UpdateControlState()
        {
            // Disabling the password fields does not clear them, so their text still goes into the
            // arguments.
            this.textEditPassword.Enabled = !this.chkExportKeysToAnUnencryptedFile.Checked;
            this.textEditCnfPassword.Enabled = !this.chkExportKeysToAnUnencryptedFile.Checked;
            this.butOk.Enabled = CanDoAction();
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, hence the null check.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the path and both password editors share EditValue_EditValueChanged,
        /// and the checkbox is wired to chkAsClearText_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFileName = new DevExpress.XtraEditors.LabelControl();
            this.lblFilePassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.saveFileDialogExportPath = new System.Windows.Forms.SaveFileDialog();
            this.textEditExportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.textEditCnfPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.chkExportKeysToAnUnencryptedFile = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExportFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCnfPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExportKeysToAnUnencryptedFile.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(371, 3);
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 361);
            this.panelControlFooter.Size = new System.Drawing.Size(563, 38);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 32);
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
            this.textEditPassword.Location = new System.Drawing.Point(153, 106);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '●';
            this.textEditPassword.Size = new System.Drawing.Size(360, 20);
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
            this.textEditExportFilePath.Location = new System.Drawing.Point(153, 74);
            this.textEditExportFilePath.Name = "textEditExportFilePath";
            this.textEditExportFilePath.Properties.Buttons.AddRange(new[] { new EditorButton() });
            this.textEditExportFilePath.Size = new System.Drawing.Size(360, 20);
            this.textEditExportFilePath.TabIndex = 0;
            this.textEditExportFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditExportFilePath_ButtonClick);
            this.textEditExportFilePath.EditValueChanged += new System.EventHandler(this.EditValue_EditValueChanged);
            // 
            // textEditCnfPassword
            // 
            this.textEditCnfPassword.Location = new System.Drawing.Point(153, 138);
            this.textEditCnfPassword.Name = "textEditCnfPassword";
            this.textEditCnfPassword.Properties.PasswordChar = '●';
            this.textEditCnfPassword.Size = new System.Drawing.Size(360, 20);
            this.textEditCnfPassword.TabIndex = 16;
            this.textEditCnfPassword.EditValueChanged += new System.EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Location = new System.Drawing.Point(14, 143);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(86, 13);
            this.lblConfirmPassword.TabIndex = 17;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // chkExportKeysToAnUnencryptedFile
            // 
            this.chkExportKeysToAnUnencryptedFile.AutoSizeInLayoutControl = true;
            this.chkExportKeysToAnUnencryptedFile.Location = new System.Drawing.Point(14, 171);
            this.chkExportKeysToAnUnencryptedFile.Name = "chkExportKeysToAnUnencryptedFile";
            this.chkExportKeysToAnUnencryptedFile.Properties.AutoWidth = true;
            this.chkExportKeysToAnUnencryptedFile.Properties.Caption = "Export keys to an unencrypted file";
            this.chkExportKeysToAnUnencryptedFile.Size = new System.Drawing.Size(189, 20);
            this.chkExportKeysToAnUnencryptedFile.TabIndex = 18;
            this.chkExportKeysToAnUnencryptedFile.CheckedChanged += new System.EventHandler(this.chkAsClearText_CheckedChanged);
            // 
            // FrmExportKeys
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(0xf0, 0xf0, 0xf0);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 399);
            this.Controls.Add(this.chkExportKeysToAnUnencryptedFile);
            this.Controls.Add(this.lblConfirmPassword);
            this.Controls.Add(this.textEditCnfPassword);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.textEditExportFilePath);
            this.Controls.Add(this.lblFilePassword);
            this.Controls.Add(this.lblFileName);
            this.Font = new Font("Segoe UI", 9.0F);
            this.MinimumSize = new Size(565, 431);
            this.Name = "FrmExportKeys";
            this.Text = "Export Encryption Keys";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.lblFileName, 0);
            this.Controls.SetChildIndex(this.lblFilePassword, 0);
            this.Controls.SetChildIndex(this.textEditExportFilePath, 0);
            this.Controls.SetChildIndex(this.textEditPassword, 0);
            this.Controls.SetChildIndex(this.textEditCnfPassword, 0);
            this.Controls.SetChildIndex(this.lblConfirmPassword, 0);
            this.Controls.SetChildIndex(this.chkExportKeysToAnUnencryptedFile, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditExportFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCnfPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkExportKeysToAnUnencryptedFile.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
