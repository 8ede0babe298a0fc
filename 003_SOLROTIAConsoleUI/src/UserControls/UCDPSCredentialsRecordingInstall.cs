/*
 * Fills the wizard page's editors from the install-recording-server arguments, validates them and
 * writes them back. SetParameters copies values in and infers both checkbox states from whether a
 * key or a public path was supplied. Every edit and checkbox change calls CallDataChanged.
 * UpdateParameters copies the editors back into the same parameters object.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using System;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.UserControls
{
	public partial class UCDPSCredentialsRecordingInstall : UCBaseWizardPage<InstallRecordingServerArguments>
	{
		public UCDPSCredentialsRecordingInstall()
			: base("RECORDINGCRED", UIResources.gbDaldevelServerCredentials, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
		{
			InitializeComponent();

			imgInformation.Image = ImageResources.SectionInformationLarge;
		}

        /// <summary>
        /// The checkboxes are set only after the text boxes are filled, because their checked state
        /// is derived from that text.
        /// </summary>
        protected sealed override void SetParameters(InstallRecordingServerArguments parameters)
		{
            base.SetParameters(parameters);

			// With null parameters, every editor gets null text, so both checkboxes end up
			// unchecked.
			txtServerURL.Text = this.parameters?.SOLROTIAUrl;
			txtAdministratorUsername.Text = this.parameters?.SOLROTIAUserName;
			txtAdministratorPassword.Text = this.parameters?.SOLROTIAPassword;
			txtApplicationKey.Text = this.parameters?.SOLROTIAApplicationKey;
			txtApplicationSecret.Text = this.parameters?.SOLROTIAApplicationSecret;

			chkUseExistingApplicationCredentials.Checked = !string.IsNullOrWhiteSpace(txtApplicationKey.Text);
			SetApplicationCredentialState();

			txtPublicOutputFolder.Text = this.parameters?.OutputPublicPath;
			chkSOLROTIAUseDifferentPath.Checked = !string.IsNullOrWhiteSpace(txtPublicOutputFolder.Text);
			SetPublicOutputPathState();

			// Runs once all editors and enabled states are in place.
			CallDataChanged(true);
		}

        protected override void UpdateParameters()
		{
			// With no parameters bound there is nothing to write to, so edits made before
			// SetParameters are not kept.
			if (parameters == null)
			{
				return;
			}

			parameters.SOLROTIAUrl = txtServerURL.Text;
			parameters.SOLROTIAUserName = txtAdministratorUsername.Text;
			parameters.SOLROTIAPassword = txtAdministratorPassword.Text;

			// When the checkbox is cleared, the key and secret become null even if the disabled
			// boxes still hold text.
			parameters.SOLROTIAApplicationKey = chkUseExistingApplicationCredentials.Checked ? txtApplicationKey.Text : null;
			parameters.SOLROTIAApplicationSecret = chkUseExistingApplicationCredentials.Checked ? txtApplicationSecret.Text : null;

			// The public path likewise becomes null unless its checkbox is checked.
			parameters.OutputPublicPath = chkSOLROTIAUseDifferentPath.Checked ? txtPublicOutputFolder.Text : null;
		}

		protected override bool ValidateData()
		{
			// The checks short-circuit left to right, so a failing server URL check stops the
			// later checks from running.
			return CheckMandatoryTextValues(txtServerURL) && CheckLoginOrKey() && CheckLoginValues() && CheckKeyValues();
		}

		public override bool CanMoveNext()
		{
			// The warning is only shown once base.CanMoveNext passes, and it always returns true,
			// so it never blocks the move.
			return base.CanMoveNext() && ShowRecordingServerInstallWarning();
		}

		private bool CheckKeyValues()
		{
			// The secret check runs only when the key check returns false.
			return CheckEmptyTextValues(txtApplicationKey) || CheckMandatoryTextValues(txtApplicationSecret);
		}

		private bool CheckLoginOrKey()
		{
			// Passes if the username check returns false, or if existing credentials are chosen
			// and the key check returns false.
			return !CheckEmptyTextValues(txtAdministratorUsername) || (chkUseExistingApplicationCredentials.Checked && !CheckEmptyTextValues(txtApplicationKey));
		}

		private bool CheckLoginValues()
		{
			return CheckEmptyTextValues(txtAdministratorUsername) || CheckMandatoryTextValues(txtAdministratorPassword);
		}

		private bool ShowRecordingServerInstallWarning()
		{
			MessageHelper.WarningWithHyperlink(this.Parent, MsgResources.RecordingServerIsDeprecatedAndWillBeRemovedInAFutureRelease, false);
			return true;
		}

		private void chkSOLROTIAUseDifferentPath_CheckedChanged(object sender, EventArgs e)
		{
			CallDataChanged();
			SetPublicOutputPathState();
		}

		private void chkUseExistingApplicationCredentials_CheckedChanged(object sender, EventArgs e)
		{
			CallDataChanged();
			SetApplicationCredentialState();
		}

		/// <summary>
		/// Key and secret editors, with their labels, are enabled only while existing credentials
		/// are chosen.
		/// </summary>
		private void SetApplicationCredentialState()
		{
			bool state = chkUseExistingApplicationCredentials.Checked;

			lblApplicationKey.Enabled = state;
			txtApplicationKey.Enabled = state;
			lblApplicationSecret.Enabled = state;
			txtApplicationSecret.Enabled = state;
		}

		private void SetPublicOutputPathState()
		{
			bool state = chkSOLROTIAUseDifferentPath.Checked;

			lblPublicOutputFolder.Enabled = state;
			txtPublicOutputFolder.Enabled = state;
		}

		private void TextEdit_EditValueChanged(object sender, EventArgs e)
		{
			CallDataChanged();
		}

        private void txtPublicOutputFolder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Opens the dialog at the current path; the text changes only when the user confirms
            // with OK.
            folderBrowserDialog.SelectedPath = txtPublicOutputFolder.Text;

            if (folderBrowserDialog.ShowDialog(this.ParentForm) == DialogResult.OK)
            {
            	txtPublicOutputFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
