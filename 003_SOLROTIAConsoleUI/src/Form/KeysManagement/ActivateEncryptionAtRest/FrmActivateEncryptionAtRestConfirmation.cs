/*
 * Asks the user to confirm turning on encryption at rest and collects a backup file path and a
 * password for the new encryption keys. OK stays disabled until both fields hold a value, and this
 * is rechecked on each edit of either field. When OK is clicked, the values are copied into
 * KeysArguments for the caller to read.
 */
using System;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.KeysManagement.ActivateEncryptionAtRest
{
    public partial class FrmActivateEncryptionAtRestConfirmation : FrmBaseOkDialog
    {
        public FrmActivateEncryptionAtRestConfirmation()
        {
            HeaderLogo = ImageResources.GetSvgLargeImage("Lock", ImagePaletteType.Consumer);
            HeaderText = UIResources.lblActivateEncryptionAtRest;

            lblConfirmationMessage.Text = MsgResources.AreYouSureYouWantToActivateEncryptionAtRest;
            
            OkClick += ButOk_Click;
        }

        /// <summary>
        /// Null until OK is clicked; after that it holds the path and password exactly as typed.
        /// </summary>
        public RegenerateKeysArguments KeysArguments { get; set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            imgInformation.Image = ImageResources.GetSvgLargeImage("Information", ImagePaletteType.Information);

            // Sets the OK button's state from the still-empty fields before any edit event can
            // fire.
            UpdateControlState();
        }

        private void ButOk_Click(object sender, EventArgs e)
        {
            KeysArguments = ToRegenerateKeysArguments();
        }

        private bool CanDoAction()
        {
            return textEditPassword.HasValue() && textEditFilepath.HasValue();
        }

        private void lblHowToRollbackEncryptionAtRestActivation_Click(object sender, EventArgs e)
        {
            MessageHelper.Information(this, MsgResources.EncryptionAtRestActivationFailedPleaseRestoreDatabase);
        }

        private void textEditFilepath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Only an OK result replaces the path; cancelling leaves the current text as it was.
            // The save dialog offers EncryptionKeys as the default name with a .bin extension.
            DialogResult result = saveFileDialogFilepath.ShowDialog(this);

            if (result == DialogResult.OK)
            {
                var fileName = saveFileDialogFilepath.FileName;
                textEditFilepath.Text = fileName;
            }
        }

        private void TextEdit_ValueChanged(object sender, EventArgs e)
        {
            UpdateControlState();
        }

        private RegenerateKeysArguments ToRegenerateKeysArguments()
        {
            return new RegenerateKeysArguments()
            {
                FilePath = textEditFilepath.Text,
                Password = textEditPassword.Text
            };
        }

        private void UpdateControlState()
        {
            butOk.Enabled = CanDoAction();
        }
    }
}
