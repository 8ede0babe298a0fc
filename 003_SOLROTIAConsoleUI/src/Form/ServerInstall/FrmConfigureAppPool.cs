using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using Microsoft.Web.Administration;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.Form.ServerInstall
{
    /// <summary>
    /// Chooses the identity of a new application pool. The user name and password apply to a
    /// specific user only. Password stays null unless one is typed, so the caller keeps the stored
    /// one.
    /// </summary>
    public partial class FrmConfigureAppPool : Base.FrmBaseOkDialog
    {
        public FrmConfigureAppPool()
        {
            HeaderText = UIResources.lblConfigureApplicationPool;
            cbxIdentityType.FillEnumCombo(ProcessModelIdentityType.ApplicationPoolIdentity);
            OkClick += ButOk_Click;
            SetControlState();
        }

        public ProcessModelIdentityType IdentityType
        {
            get => cbxIdentityType.GetValue<ProcessModelIdentityType>();
            set => cbxIdentityType.SetValue(value);
        }

        public string Password { get; private set; }

        /// <summary>
        /// Set when no password is stored yet, so a specific user must be given one here.
        /// </summary>
        public bool RequirePassword { get; set; }

        /// <summary>
        /// Response-file mode: missing values are let through.
        /// </summary>
        public bool SkipValidation { get; set; }

        public string Username
        {
            get => IsSpecificUser ? txtUserName.Text : null;
            set => txtUserName.Text = value;
        }

        private bool IsSpecificUser => IdentityType == ProcessModelIdentityType.SpecificUser;

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
        }

        private void ButOk_Click(object sender, EventArgs e)
        {
            if (!SkipValidation && !ValidateAccount())
            {
                DialogResult = DialogResult.None;
                return;
            }

            Password = IsSpecificUser && !string.IsNullOrEmpty(txtPassword.Text) ? txtPassword.Text : null;
        }

        private void CbxIdentityType_EditValueChanged(object sender, EventArgs e)
        {
            SetControlState();
        }

        private void SetControlState()
        {
            txtUserName.Enabled = IsSpecificUser;
            txtPassword.Enabled = IsSpecificUser;
            txtConfirmPassword.Enabled = IsSpecificUser;
        }

        private bool ValidateAccount()
        {
            if (!IsSpecificUser)
            {
                return true;
            }

            if (string.IsNullOrWhiteSpace(txtUserName.Text))
            {
                MessageHelper.Error(this, MsgResources.TheUserNameIsRequired, false);
                return false;
            }

            // A typed password is always confirmed; an empty one passes only when one is stored.
            if (string.IsNullOrEmpty(txtPassword.Text) && RequirePassword)
            {
                MessageHelper.Error(this, MsgResources.ThePasswordIsRequired, false);
                return false;
            }

            if (txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageHelper.Error(this, MsgResources.PasswordConfirmationDoesntMatch, false);
                return false;
            }

            return true;
        }
    }
}
