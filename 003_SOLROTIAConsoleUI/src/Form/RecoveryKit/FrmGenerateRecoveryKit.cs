/*
 * Dialog that gathers recovery kit settings through a UCCreateRecoveryKit control and turns them
 * into a GenerateRecoveryKit console command. The constructor puts the instance path and type into
 * the argument object and prefills the control's file name, folder and Azure Key Vault settings.
 * Each change event from the control then rechecks whether OK is allowed and copies the control's
 * values into that same argument object. Before the command runs, the password is checked and the
 * Key Vault parameters are saved, and GetConsoleCommand passes the argument object to the factory.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.UserControls;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.Common.Business.Instance.Enums;

namespace SOLROTIA.Console.UI.Form.RecoveryKit
{
    public partial class FrmGenerateRecoveryKit : FrmBaseCommandDialog
    {
        /// <summary>
        /// One instance is shared by the constructor, UpdateParameters and GetConsoleCommand, and
        /// it holds the control's values as of the last change event.
        /// </summary>
        private readonly GenerateRecoveryKitArguments arguments = new GenerateRecoveryKitArguments();

        public FrmGenerateRecoveryKit(string instanceName, string serverName, InstanceType instanceType)
        {
            CloseWindowOnSuccess = false;
            arguments.SOLROTIAPath = instanceName;
            arguments.InstanceType = instanceType;
            // Prefills the control from the server name and the stored Azure settings; the
            // instance path and type above are never overwritten by UpdateParameters.
            SetParameters(serverName);
        }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.GenerateRecoveryKit, arguments);
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            // Text is reset on each translation pass, while HeaderText is set only once here.
            Translating += (sender, args) =>
            {
                Text = UIResources.lblRecoveryKit;
            };

            HeaderText = UIResources.lblGenerateRecoveryKit;
        }

        protected override bool ValidateBeforeCommand()
        {
            // The && short-circuits, so the Key Vault parameters are saved only when the password
            // check passes; if either step returns false, the command does not run.
            return ucCreateRecoveryKit.IsPasswordValid() && ucCreateRecoveryKit.SaveAzureKeyVaultParameters();
        }

        private void OnUserControlChanged(object sender, EventArgs e)
        {
            SetControlState();
        }

        private void SetControlState()
        {
            // OK follows the control's own validity check, and the arguments are refreshed on
            // every change whether or not the form is valid.
            butOk.Enabled = ucCreateRecoveryKit.IsFormValid();

            UpdateParameters();
        }

        private void SetParameters(string serverName)
        {
            ucCreateRecoveryKit.FileName = RecoveryKitHelper.GetFileName(serverName);
            // The default folder is a "BRAROVAN Recovery Kit" subfolder of the current user's
            // Documents folder.
            ucCreateRecoveryKit.CreateRecoveryKitPath = Daldevel.Utils.FileUtils.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BRAROVAN Recovery Kit");

            Business.Models.AzureKeyVaultSettings azureKeyVaultSettings = UI.Helper.AzureKeyVaultHelper.GetAzureKeyVaultSettings();
            ucCreateRecoveryKit.AzureClientId = azureKeyVaultSettings.ClientId;
            ucCreateRecoveryKit.AzureTenantId = azureKeyVaultSettings.TenantId;
            ucCreateRecoveryKit.AzureKeyVaultUri = azureKeyVaultSettings.VaultUri;
        }

        private void UpdateParameters()
        {
            arguments.RecoveryKitResponseTypeIncludePassword = ucCreateRecoveryKit.RecoveryKitResponseTypeIncludePassword;
            arguments.RecoveryKitPath = ucCreateRecoveryKit.CreateRecoveryKitPath;
            arguments.EncryptionKeysPassword = ucCreateRecoveryKit.BackupEncryptionKeysPassword;

            arguments.AzureClientID = ucCreateRecoveryKit.AzureClientId;
            arguments.AzureTenantID = ucCreateRecoveryKit.AzureTenantId;
            arguments.AzureKeyVaultUri = ucCreateRecoveryKit.AzureKeyVaultUri;
            arguments.AzureClientSecret = ucCreateRecoveryKit.AzureClientSecret;
            // SaveLocation is stored as its string form.
            arguments.RecoveryKitSaveLocation = ucCreateRecoveryKit.SaveLocation.ToString();
        }
    }
}
