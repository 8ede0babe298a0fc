/*
 * Shows a dialog that collects an export file path and a file password, and turns them into a
 * ServerKeysExport console command for one instance. The constructor copies the incoming arguments
 * into the two editors. Each edit, and the initial setup, re-runs UpdateControlState, so OK stays
 * enabled only while both editors have a value. GetConsoleCommand builds a new argument object
 * from the editors' current text instead of reusing the one passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.Base;

namespace SOLROTIA.Console.UI.Form.KeyManagement.Export
{
    public partial class FrmExportKeys : FrmBaseCommandDialog
    {
        private readonly ExportKeysArguments arguments;

        /// <summary>
        /// SetParameters writes into editors that InitializeComponent creates, so those controls
        /// must already exist when it runs.
        /// </summary>
        public FrmExportKeys(ExportKeysArguments currentArguments, InstanceSummary instanceSummary)
        {
            arguments = currentArguments;
            InstanceSummary = instanceSummary;
            SetParameters();
        }

        public InstanceSummary InstanceSummary { get; set; }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.ServerKeysExport, ToExportEncryptionKeyArguments());
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            Size = new Size(565, 430);
            HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.Export);
            UpdateControlState();
        }

        private bool CanDoAction()
        {
            return textEditPassword.HasValue() && textEditExportFilePath.HasValue();
        }

        private void EditValue_EditValueChanged(object sender, EventArgs e)
        {
            UpdateControlState();
        }

        private void SetParameters()
        {
            textEditExportFilePath.Text = arguments.FilePath;
            textEditPassword.Text = arguments.Password;
        }

        /// <summary>
        /// A cancelled dialog leaves the current path untouched. Only an OK result replaces the
        /// editor text with the chosen file name.
        /// </summary>
        private void textEditExportFilePath_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var result = saveFileDialogExportPath.ShowDialog(this);

            if (result != DialogResult.OK)
            {
                return;
            }

            var filePath = saveFileDialogExportPath.FileName;

            textEditExportFilePath.Text = filePath;
        }

        /// <summary>
        /// Only ConsolePassword is carried over from the original arguments. FilePath and Password
        /// come from the editors, so the user's edits take effect. SOLROTIAPath is the instance Id,
        /// and Verbose is always true.
        /// </summary>
        private ExportKeysArguments ToExportEncryptionKeyArguments()
        {
            return new ExportKeysArguments
            {
                ConsolePassword = arguments.ConsolePassword,
                SOLROTIAPath = InstanceSummary.Id,
                Verbose = true,
                FilePath = textEditExportFilePath.Text,
                Password = textEditPassword.Text,
            };
        }

        private void UpdateControlState()
        {
            butOk.Enabled = CanDoAction();
        }
    }
}
