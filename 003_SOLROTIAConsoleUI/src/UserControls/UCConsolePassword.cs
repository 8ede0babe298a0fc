/*
 * A wizard page that lets the user turn the console password on or off and set it, reading from
 * and writing to an InstallArguments object. The check box drives the page: it enables the
 * password box, decides whether the password is required and compared, and makes UpdateParameters
 * store null when the password is off. Each edit refreshes the control state before raising
 * CallDataChanged.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;

namespace SOLROTIA.Console.UI.UserControls
{
    public partial class UCConsolePassword : UCBaseWizardPage<InstallArguments>
    {
        public UCConsolePassword() : 
            base("PASSWORD", Daldevel.RemoteDesktopManager.Properties.UIResources.gbSOLROTIAConsolePasswordSetup, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {
            InitializeComponent();
        }
        
        public UCConsolePassword(InstallArguments parameters) : this()
        {
            this.SetParameters(parameters);
        }
        
        public override bool CanMoveNext()
        {
            return base.CanMoveNext() && ValidatePassword();
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            // The stored flag is inverted: checked means the password is in use.
            this.chkEnablePassword.Checked = !parameters.DisablePasswordConsole;
            txtSOLROTIAPassword.Text = parameters?.ConsolePassword;
            // The confirmation box gets the stored password too, so a page reopened with saved
            // values passes the match check without retyping.
            txtConfirmPassword.Text = parameters?.ConsolePassword;

            SetControlState();
            
            this.CallDataChanged(true);
        }
        
        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }
            
            // With the password off, null is stored instead of the typed text.
            parameters.ConsolePassword = chkEnablePassword.Checked ? txtSOLROTIAPassword.Text : null;
            parameters.DisablePasswordConsole = !chkEnablePassword.Checked;
        }
        
        protected override bool ValidateData()
        {
            // With the box unchecked the page is valid with no password. Only the first box is
            // mandatory, and ValidatePassword checks the confirmation.
            return ! chkEnablePassword.Checked || CheckMandatoryTextValues(txtSOLROTIAPassword); 
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            SetControlState();
            this.CallDataChanged();
        }

        private void SetControlState()
        {
            // Only the first password box follows the check box; the confirmation box stays
            // enabled.
            txtSOLROTIAPassword.Enabled = chkEnablePassword.Checked;
        }
        
        private bool ValidatePassword()
        {
            // Unchecked skips the comparison, so a leftover mismatch does not block the wizard.
            if (! chkEnablePassword.Checked || txtSOLROTIAPassword.Text == txtConfirmPassword.Text)
            {
                return true;
            }
            
            MessageHelper.Error(this.ParentForm, Daldevel.RemoteDesktopManager.Properties.MsgResources.PasswordConfirmationDoesntMatch);
            return false;
        }
    }
}
