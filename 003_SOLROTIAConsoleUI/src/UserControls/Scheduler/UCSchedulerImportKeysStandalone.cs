/*
 * Wizard page that asks for an encryption-key backup file and its password during a standalone
 * scheduler install. SetParameters fills the two text boxes from BackupEncryptionKeysPath and
 * BackupEncryptionKeysPassword, UpdateParameters writes them back, and ValidateData requires both
 * to be filled. The path can be typed or picked through a file dialog opened from the edit's
 * button, and both password edits and dialog picks reach CallDataChanged.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls.Scheduler;

/// <summary>
/// Registered with page id "IMPORT_KEYS" and the password-prompt title.
/// </summary>
public class UCSchedulerImportKeysStandalone : UCBaseWizardPage<InstallSchedulerStandaloneArguments>
{
    private IContainer components = null;
    private TableLayoutPanel tableLayoutPanel1;
    private SOLROTIA.Console.UI.Controls.LineLabelControl lblImport;
    private DevExpress.XtraEditors.TextEdit txtPasswordEncryption;
    private DevExpress.XtraEditors.LabelControl lblPassword;
    private DevExpress.XtraEditors.LabelControl lblImportFile;
    private DevExpress.XtraEditors.ButtonEdit txtImportFilePath;
    /// <summary>
    /// Filtered to .bin files, with an all-files fallback; shown modally over the parent form.
    /// </summary>
    private OpenFileDialog openFileDialog;

    public UCSchedulerImportKeysStandalone()
        : base("IMPORT_KEYS", UIResources.lblSOLROTIAPasswordPrompt, ImageResources.GetSvgLargeImage("BRAROVANScheduler"))
    {
        InitializeComponent();
    }

    protected override sealed void SetParameters(InstallSchedulerStandaloneArguments installParameters)
    {
        base.SetParameters(installParameters);

        // The null-conditional reads let a null argument object leave both boxes empty instead of
        // throwing.
        txtImportFilePath.Text = parameters?.BackupEncryptionKeysPath;
        txtPasswordEncryption.Text = parameters?.BackupEncryptionKeysPassword;
        CallDataChanged(true);
    }

    protected override void UpdateParameters()
    {
        // The base update runs first; a null parameters object then leaves nothing to write.
        base.UpdateParameters();

        if (parameters == null)
            return;

        parameters.BackupEncryptionKeysPath = txtImportFilePath.Text;
        parameters.BackupEncryptionKeysPassword = txtPasswordEncryption.Text;
    }

    protected override bool ValidateData()
    {
        // Only checks that both fields are filled; the file is not opened or checked for existence
        // here.
        return CheckMandatoryTextValues(txtImportFilePath, txtPasswordEncryption);
    }

    private void Controls_EditValueChanged(object sender, EventArgs e)
    {
        CallDataChanged();
    }
    
    /// <summary>
    /// Only the password box has EditValueChanged wired, so a picked file needs the explicit
    /// CallDataChanged below to report the new path; a cancelled dialog changes nothing.
    /// </summary>
    private void TxtImportFilePathButtonClick(object sender, ButtonPressedEventArgs e)
    {
        if (openFileDialog.ShowDialog(ParentForm) == DialogResult.OK)
        {
            txtImportFilePath.Text = openFileDialog.FileName;
            CallDataChanged();
        }
    }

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
            tableLayoutPanel1 = new TableLayoutPanel();
            lblImport = new Controls.LineLabelControl();
            txtPasswordEncryption = new DevExpress.XtraEditors.TextEdit();
            lblPassword = new DevExpress.XtraEditors.LabelControl();
            lblImportFile = new DevExpress.XtraEditors.LabelControl();
            txtImportFilePath = new DevExpress.XtraEditors.ButtonEdit();
            openFileDialog = new OpenFileDialog();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtPasswordEncryption.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtImportFilePath.Properties).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 376F));
            tableLayoutPanel1.Controls.Add(lblImport, 0, 0);
            tableLayoutPanel1.Controls.Add(txtPasswordEncryption, 1, 2);
            tableLayoutPanel1.Controls.Add(lblPassword, 0, 2);
            tableLayoutPanel1.Controls.Add(lblImportFile, 0, 1);
            tableLayoutPanel1.Controls.Add(txtImportFilePath, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(10);
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(543, 324);
            tableLayoutPanel1.TabIndex = 115;
            // 
            // lblImport
            // 
            lblImport.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(lblImport, 2);
            lblImport.Dock = DockStyle.Bottom;
            lblImport.LineVisible = true;
            lblImport.Location = new Point(13, 13);
            lblImport.Name = "lblImport";
            lblImport.Size = new Size(520, 19);
            lblImport.TabIndex = 127;
            lblImport.Text = "Import";
            // 
            // txtPasswordEncryption
            // 
            txtPasswordEncryption.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtPasswordEncryption.Location = new Point(163, 64);
            txtPasswordEncryption.Name = "txtPasswordEncryption";
            txtPasswordEncryption.Properties.PasswordChar = '●';
            txtPasswordEncryption.Size = new Size(370, 20);
            txtPasswordEncryption.TabIndex = 1;
            txtPasswordEncryption.EditValueChanged += Controls_EditValueChanged;
            // 
            // lblPassword
            // 
            lblPassword.Dock = DockStyle.Fill;
            lblPassword.Location = new Point(13, 64);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(144, 20);
            lblPassword.TabIndex = 113;
            lblPassword.Text = "Password";
            // 
            // lblImportFile
            // 
            lblImportFile.Dock = DockStyle.Fill;
            lblImportFile.Location = new Point(13, 38);
            lblImportFile.Name = "lblImportFile";
            lblImportFile.Size = new Size(144, 20);
            lblImportFile.TabIndex = 111;
            lblImportFile.Text = "Import File";
            // 
            // txtImportFilePath
            // 
            txtImportFilePath.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            txtImportFilePath.Location = new Point(163, 38);
            txtImportFilePath.Name = "txtImportFilePath";
            txtImportFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton() });
            txtImportFilePath.Size = new Size(370, 20);
            txtImportFilePath.TabIndex = 0;
            txtImportFilePath.ButtonClick += TxtImportFilePathButtonClick;
            // 
            // openFileDialog
            // 
            openFileDialog.Filter = "Bin Files|*.bin|All files|*.*";
            openFileDialog.Title = "Select File to Import";
            // 
            // UCSchedulerImportKeysStandalone
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "UCSchedulerImportKeysStandalone";
            Size = new Size(543, 324);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtPasswordEncryption.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtImportFilePath.Properties).EndInit();
            ResumeLayout(false);
        }

    #endregion

}
