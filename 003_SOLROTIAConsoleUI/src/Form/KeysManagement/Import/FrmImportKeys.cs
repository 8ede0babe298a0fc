using System;
using System.IO;
using System.Windows.Forms;
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;

namespace SOLROTIA.Console.UI.Form.KeysManagement.Import
{
    /// <summary>
    /// Imports the encryption keys of the selected instance from a file made by the export, opened
    /// with the file's password.
    /// </summary>
    public partial class FrmImportKeys : FrmBaseCommandDialog
    {
        private readonly ImportKeysArguments arguments;

        public FrmImportKeys(ImportKeysArguments currentArguments, IInstanceSummary instanceSummary)
        {
            this.arguments = currentArguments;
            InstanceSummary = instanceSummary;
            SetParameters();
        }

        public IInstanceSummary InstanceSummary { get; set; }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.ServerKeysImport, ToImportKeysArguments());
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            this.InitializeComponent();
            this.HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.EncryptionKey, ImagePaletteType.MonochromeThemedHeader, ImageEffect.None);
            this.UpdateControlState();
        }

        /// <summary>
        /// The file is checked again here, since the path may be typed or come from a response file.
        /// </summary>
        protected override bool ValidateBeforeCommand()
        {
            if (!File.Exists(this.textEditImportFilePath.Text))
            {
                MessageHelper.Error(this, string.Format(MsgResources.UnableToFindTheFileX, this.textEditImportFilePath.Text), false);
                return false;
            }

            return true;
        }

        private bool CanDoAction()
        {
            // The file is password protected, so both fields are required.
            return this.textEditImportFilePath.HasValue() && this.textEditPassword.HasValue();
        }

        private void EditValue_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        private void SetParameters()
        {
            this.textEditImportFilePath.Text = arguments.FilePath;
            this.textEditPassword.Text = arguments.Password;
        }

        private void textEditImportFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            this.openFileDialogImportPath.Filter = "Bin files|*.bin|All files|*.*";
            this.openFileDialogImportPath.FileName = Path.GetFileName(this.textEditImportFilePath.Text);
            if (this.openFileDialogImportPath.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            this.textEditImportFilePath.Text = this.openFileDialogImportPath.FileName;
        }

        private ImportKeysArguments ToImportKeysArguments()
        {
            // The instance is found by its id and type, as the export does.
            return new ImportKeysArguments()
            {
                ConsolePassword = this.arguments.ConsolePassword,
                SOLROTIAPath = InstanceSummary.Id,
                InstanceType = InstanceSummary.InstanceType,
                Verbose = true,
                Quiet = this.arguments.Quiet,
                FilePath = this.textEditImportFilePath.Text,
                Password = this.textEditPassword.Text
            };
        }

        private void UpdateControlState()
        {
            this.butOk.Enabled = CanDoAction();
        }
    }
}
