using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Edits the account a service runs under: a predefined account, or a user with its password.
    /// The pages that embed it hand it their arguments and read them back after UpdateParameters.
    /// </summary>
    public partial class UCSchedulerParameters : UserControl
    {
        private IServiceAccountParameters parameters;
        private bool enabledState = true;
        private bool loading;

        public UCSchedulerParameters()
        {
            InitializeComponent();
            cbxPredefinedAccount.FillEnumCombo(ServiceAccount.LocalService, ServiceAccount.User);
            rbPredefinedAccount.Checked = true;
            UpdateControlsState();
        }

        /// <summary>
        /// Setting the arguments fills the controls from them; edits are written back by
        /// UpdateParameters.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IServiceAccountParameters Parameters
        {
            get => parameters;
            set
            {
                parameters = value;
                LoadParameters();
            }
        }

        /// <summary>
        /// Called after each edit with whether the fields are complete.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Action<bool> ParametersChanged { get; set; }

        public void SetEnabledState(bool enabled)
        {
            enabledState = enabled;
            UpdateControlsState();
        }

        public void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            bool isUser = rbThisAccount.Checked;
            parameters.ServiceAccountString = isUser ? nameof(ServiceAccount.User) : cbxPredefinedAccount.GetValue<ServiceAccount>().ToString();
            // A predefined account needs no credentials, so none are kept for it.
            parameters.ServiceUserName = isUser ? txtUserName.Text : null;
            parameters.ServicePassword = isUser ? txtPassword.Text : null;
        }

        /// <summary>
        /// True when the chosen account has what it needs: a user account needs its name and
        /// password.
        /// </summary>
        public bool ValidateData()
        {
            if (!rbThisAccount.Checked)
            {
                return cbxPredefinedAccount.EditValue != null;
            }

            return !string.IsNullOrWhiteSpace(txtUserName.Text) && !string.IsNullOrWhiteSpace(txtPassword.Text);
        }

        /// <summary>
        /// Refuses, with a message, a user password that its confirmation does not match.
        /// </summary>
        public bool ValidateParameters()
        {
            if (rbThisAccount.Checked && txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageHelper.Error(ParentForm, MsgResources.PasswordConfirmationDoesntMatch, false);
                return false;
            }

            return true;
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            if (loading)
            {
                return;
            }

            ParametersChanged?.Invoke(ValidateData());
        }

        private void LoadParameters()
        {
            loading = true;
            try
            {
                // An empty or unknown account string is shown as the first predefined account.
                if (!Enum.TryParse(parameters?.ServiceAccountString, true, out ServiceAccount account))
                {
                    account = ServiceAccount.LocalService;
                }

                bool isUser = account == ServiceAccount.User;
                rbThisAccount.Checked = isUser;
                rbPredefinedAccount.Checked = !isUser;
                if (!isUser)
                {
                    cbxPredefinedAccount.SetValue(account);
                }

                txtUserName.Text = isUser ? parameters.ServiceUserName : null;
                txtPassword.Text = isUser ? parameters.ServicePassword : null;
                // A loaded password needs no retyping.
                txtConfirmPassword.Text = txtPassword.Text;
            }
            finally
            {
                loading = false;
            }

            UpdateControlsState();
        }

        private void RBAccounts_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControlsState();
            Controls_EditValueChanged(sender, e);
        }

        private void UpdateControlsState()
        {
            rbPredefinedAccount.Enabled = enabledState;
            rbThisAccount.Enabled = enabledState;
            cbxPredefinedAccount.Enabled = enabledState && rbPredefinedAccount.Checked;
            txtUserName.Enabled = enabledState && rbThisAccount.Checked;
            txtPassword.Enabled = enabledState && rbThisAccount.Checked;
            txtConfirmPassword.Enabled = enabledState && rbThisAccount.Checked;
        }
    }
}
