using System;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Helper;

namespace SOLROTIA.Console.UI.UserControls
{
    /// <summary>
    /// Where and how the recovery kit is saved: a local folder or Azure Key Vault, with the
    /// password that protects the encryption keys inside it. In an install wizard it edits the
    /// install arguments and the kit may be skipped; the stand-alone dialog reads its properties
    /// and always makes a kit.
    /// </summary>
    public partial class UCCreateRecoveryKit : UCServerInstallPage
    {
        public UCCreateRecoveryKit(bool standalone) : base("CREATE_RECOVERY_KIT", UIResources.lblRecoveryKit, ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA))
        {
            InitializeComponent();

            // The kit formats other than a local file and a key vault are not offered; a
            // stand-alone kit cannot be "none".
            var excluded = standalone
                ? new[] { RecoveryKitSaveLocation.None, RecoveryKitSaveLocation.Azure, RecoveryKitSaveLocation.File }
                : new[] { RecoveryKitSaveLocation.Azure, RecoveryKitSaveLocation.File };
            cbxSaveLocation.FillEnumCombo(RecoveryKitSaveLocation.Local, excluded);
            SetControlState();
        }

        /// <summary>
        /// Raised on every change of a field.
        /// </summary>
        public event EventHandler OnUserControlChanges;

        public string AzureClientId
        {
            get => txtAzureClientId.Text;
            set => txtAzureClientId.Text = value;
        }

        public string AzureClientSecret
        {
            get => txtAzureClientSecret.Text;
            set => txtAzureClientSecret.Text = value;
        }

        public string AzureKeyVaultUri
        {
            get => txtAzureKeyVaultUri.Text;
            set => txtAzureKeyVaultUri.Text = value;
        }

        public string AzureTenantId
        {
            get => txtAzureTenantId.Text;
            set => txtAzureTenantId.Text = value;
        }

        public string BackupEncryptionKeysPassword => txtPassword.Text;

        public string CreateRecoveryKitPath
        {
            get => txtPath.Text;
            set => txtPath.Text = value;
        }

        /// <summary>
        /// The name the kit file gets in the chosen folder; shown only.
        /// </summary>
        public string FileName
        {
            get => lblFileNameValue.Text;
            set => lblFileNameValue.Text = value;
        }

        public bool RecoveryKitResponseTypeIncludePassword => chkIncludePassword.Checked;

        public RecoveryKitSaveLocation SaveLocation => cbxSaveLocation.GetValue<RecoveryKitSaveLocation>();

        public override bool CanMoveNext()
        {
            // The password message comes first; the offer to keep the Key Vault settings only once
            // it passes.
            return base.CanMoveNext() && IsPasswordValid() && SaveAzureKeyVaultParameters();
        }

        /// <summary>
        /// Every field the chosen location needs is filled.
        /// </summary>
        public bool IsFormValid()
        {
            switch (SaveLocation)
            {
                case RecoveryKitSaveLocation.None:
                    return true;
                case RecoveryKitSaveLocation.AzureKeyVault:
                    return CheckMandatoryTextValues(txtPassword, txtConfirmPassword, txtAzureTenantId, txtAzureClientId, txtAzureClientSecret, txtAzureKeyVaultUri);
                default:
                    return CheckMandatoryTextValues(txtPassword, txtConfirmPassword, txtPath);
            }
        }

        public bool IsPasswordValid()
        {
            if (SaveLocation != RecoveryKitSaveLocation.None && txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageHelper.Error(ParentForm, MsgResources.PasswordConfirmationDoesntMatch, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For a Key Vault kit, offers to keep the vault settings (not the secret) for next time.
        /// Declining does not stop the kit.
        /// </summary>
        public bool SaveAzureKeyVaultParameters()
        {
            if (SaveLocation == RecoveryKitSaveLocation.AzureKeyVault)
            {
                AzureKeyVaultHelper.SaveAzureKeyVaultParameters(ParentForm, new AzureKeyVaultSettings(AzureTenantId, AzureClientId, AzureKeyVaultUri, AzureClientSecret));
            }

            return true;
        }

        protected sealed override void SetParameters(InstallArguments installParameters)
        {
            base.SetParameters(installParameters);

            if (parameters != null)
            {
                // Unknown text means no kit, as the install reads it.
                cbxSaveLocation.SetValue(Enum.TryParse(parameters.RecoveryKitSaveLocation, true, out RecoveryKitSaveLocation location) ? location : RecoveryKitSaveLocation.None);
                txtPath.Text = parameters.CreateRecoveryKitPath;
                FileName = RecoveryKitHelper.GetFileName(parameters.SOLROTIAServerName);
                chkIncludePassword.Checked = parameters.RecoveryKitResponseTypeIncludePassword;
                txtPassword.Text = parameters.BackupEncryptionKeysPassword;
                txtConfirmPassword.Text = parameters.BackupEncryptionKeysPassword;

                // Vault settings kept from an earlier kit fill the fields the arguments leave empty.
                var saved = AzureKeyVaultHelper.GetAzureKeyVaultSettings();
                AzureTenantId = string.IsNullOrEmpty(parameters.AzureTenantID) ? saved.TenantId : parameters.AzureTenantID;
                AzureClientId = string.IsNullOrEmpty(parameters.AzureClientID) ? saved.ClientId : parameters.AzureClientID;
                AzureKeyVaultUri = string.IsNullOrEmpty(parameters.AzureKeyVaultUri) ? saved.VaultUri : parameters.AzureKeyVaultUri;
                AzureClientSecret = parameters.AzureClientSecret;
            }

            CallDataChanged(true);
            SetControlState();
        }

        protected override void UpdateParameters()
        {
            if (parameters == null)
            {
                return;
            }

            parameters.RecoveryKitSaveLocation = SaveLocation.ToString();
            parameters.CreateRecoveryKitPath = CreateRecoveryKitPath;
            parameters.RecoveryKitResponseTypeIncludePassword = RecoveryKitResponseTypeIncludePassword;
            parameters.BackupEncryptionKeysPassword = BackupEncryptionKeysPassword;
            parameters.AzureTenantID = AzureTenantId;
            parameters.AzureClientID = AzureClientId;
            parameters.AzureKeyVaultUri = AzureKeyVaultUri;
            parameters.AzureClientSecret = AzureClientSecret;
        }

        protected override bool ValidateData()
        {
            return IsFormValid();
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            SetControlState();
            CallDataChanged();
            OnUserControlChanges?.Invoke(this, EventArgs.Empty);
        }

        private void SetControlState()
        {
            var location = SaveLocation;
            var local = location == RecoveryKitSaveLocation.Local;
            var azure = location == RecoveryKitSaveLocation.AzureKeyVault;
            var kit = location != RecoveryKitSaveLocation.None;

            lblPath.Visible = txtPath.Visible = local;
            lblFileName.Visible = lblFileNameValue.Visible = local;
            chkIncludePassword.Visible = kit;
            lblPassword.Visible = txtPassword.Visible = kit;
            lblConfirmPassword.Visible = txtConfirmPassword.Visible = kit;
            lblAzureTenantId.Visible = txtAzureTenantId.Visible = azure;
            lblAzureClientId.Visible = txtAzureClientId.Visible = azure;
            lblAzureClientSecret.Visible = txtAzureClientSecret.Visible = azure;
            lblAzureKeyVaultUri.Visible = txtAzureKeyVaultUri.Visible = azure;
        }

        private void TxtPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtPath.Text;

            if (folderBrowserDialog.ShowDialog(ParentForm) == DialogResult.OK)
            {
                txtPath.Text = folderBrowserDialog.SelectedPath;
            }
        }
    }
}
