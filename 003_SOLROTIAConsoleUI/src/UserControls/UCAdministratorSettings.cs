using System;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Wizard page for the administrator account a new database is created with: user name,
    /// password (typed twice) and email.
    /// </summary>
    public partial class UCAdministratorSettings : UCServerInstallPage
    {
        public UCAdministratorSettings() : base("ADMINISTRATOR", UIResources.lblBrarovanUser, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {
            InitializeComponent();
        }

        public override bool CanMoveNext()
        {
            // The message about mismatching passwords appears only once the base check passes.
            return base.CanMoveNext() && ValidatePassword();
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            txtUserName.Text = parameters?.AdministratorUsername;
            txtPassword.Text = parameters?.AdministratorPassword;
            // A stored password is confirmed already, e.g. one loaded from a response file.
            txtConfirmPassword.Text = parameters?.AdministratorPassword;
            txtEmail.Text = parameters?.AdministratorEmail;

            CallDataChanged(true);
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.AdministratorUsername = txtUserName.Text;
            parameters.AdministratorPassword = txtPassword.Text;
            parameters.AdministratorEmail = txtEmail.Text;
        }

        protected override bool ValidateData()
        {
            // The email may stay empty only for a basic installation, as the install action
            // requires.
            return CheckMandatoryTextValues(txtUserName, txtPassword, txtConfirmPassword)
                   && (parameters?.BasicInstallation == true || CheckMandatoryTextValues(txtEmail));
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            CallDataChanged();
        }

        private bool ValidatePassword()
        {
            if (txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageHelper.Error(ParentForm, MsgResources.PasswordConfirmationDoesntMatch, false);
                return false;
            }

            return true;
        }
    }
}
