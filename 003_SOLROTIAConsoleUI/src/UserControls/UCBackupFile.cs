/*
 * A wizard page for backing up the encryption keys file: it collects an export path, a password
 * and a confirmation, and copies them to and from an InstallArguments object. SetParameters fills
 * the editors from the arguments, UpdateParameters writes the path and password back, and every
 * edit calls CallDataChanged. Moving on needs the base checks, the three mandatory fields and a
 * matching confirmation.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.UI.UserControls
{
    public partial class UCBackupFile : UCBaseWizardPage<InstallArguments>
    {
        public UCBackupFile() :
            base("KEYS", Daldevel.RemoteDesktopManager.Properties.UIResources.gbBackupEncryptionKeys, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {
            InitializeComponent();
        }

        public UCBackupFile(InstallArguments parameters) : this()
        {
            this.SetParameters(parameters);
        }
        
        /// <summary>
        /// The &amp;&amp; stops early, so the mismatch error is shown only after the base check has
        /// passed.
        /// </summary>
        public override bool CanMoveNext()
        {
            return base.CanMoveNext() && ValidatePassword();
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            // Only the password and path are restored; the confirmation box is not filled, so the
            // user must type the password again for it to match.
            txtPasswordEncryption.Text = parameters?.BackupEncryptionKeysPassword;
            txtPathToEncryptionFile.Text = parameters?.BackupEncryptionKeysPath;

            this.CallDataChanged(true);
        }
        
        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }
            
            parameters.BackupEncryptionKeysPassword = txtPasswordEncryption.Text;
            parameters.BackupEncryptionKeysPath = txtPathToEncryptionFile.Text;
        }

        protected override bool ValidateData()
        {
            // The confirmation box is mandatory here as well, so two empty passwords never get
            // past this check.
            return CheckMandatoryTextValues(txtPathToEncryptionFile, txtPasswordEncryption, txtConfirmPassword);
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            this.CallDataChanged();
        }
        
        private void txtPathToEncryptionFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A path with an extension is taken as a file: "C:\keys\EncryptionKeys.bin" opens in
            // "C:\keys" with that file name. A path without one, such as "C:\keys", is taken as a
            // folder and the dialog keeps its current file name.
            if (Path.HasExtension(txtPathToEncryptionFile.Text))
            {
                this.sfdExportPath.InitialDirectory = Path.GetDirectoryName(txtPathToEncryptionFile.Text);
                this.sfdExportPath.FileName = Path.GetFileName(txtPathToEncryptionFile.Text);
            }
            else
            {
                this.sfdExportPath.InitialDirectory = txtPathToEncryptionFile.Text;
            }

            // On cancel the path box keeps its old text.
            if (this.sfdExportPath.ShowDialog(this.ParentForm) != DialogResult.OK)
            {
                return;
            }

            txtPathToEncryptionFile.Text = this.sfdExportPath.FileName;
            this.CallDataChanged();
        }

        private bool ValidatePassword()
        {
            // A plain string comparison, so case and spaces must match exactly.
            if (txtPasswordEncryption.Text != txtConfirmPassword.Text)
            {
                MessageHelper.Error(this.ParentForm, Daldevel.RemoteDesktopManager.Properties.MsgResources.PasswordConfirmationDoesntMatch);
                return false;
            }

            return true;
        }
    }
}
