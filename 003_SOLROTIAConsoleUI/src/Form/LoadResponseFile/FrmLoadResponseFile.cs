/*
 * Lets the user pick a JSON response file, turns it into a CLI command type and its arguments, and
 * shows the command and instance found in it. Browsing calls ValidateCommandType, which reads the
 * file and asks ResponseFileHelper for the command and the processed text. It rejects a file whose
 * command yields no parameters, and otherwise stores the command, processed text and parameters on
 * the form. OK stays disabled while the path box is empty, and clicking it rebuilds Parameters
 * from the stored command and processed text.
 */
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using System;
using System.IO;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form.LoadResponseFile
{
    public partial class FrmLoadResponseFile : FrmBaseOkDialog
    {
        /// <summary>
        /// Processed text of the last accepted file, reused by ButOk_Click; it stays null until a
        /// file is accepted.
        /// </summary>
        private string processedFile;
        public FrmLoadResponseFile(bool isIISInstalled = true)
        {
            OkClick += ButOk_Click;
            // Runs once at construction so OK starts disabled while the path box has no text.
            SetControlState();
        }

        public CLICommand CommandType { get; set; }
        public SOLROTIACommandArguments Parameters { get; set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();
        }

        private void ButOk_Click(object sender, EventArgs e)
        {
            // Rebuilds Parameters from the stored command and processed text instead of rereading
            // the path shown in the box.
            Parameters = ResponseFileHelper.GetParameters(CommandType, processedFile);
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            SetControlState();
        }

        private void GetInstance()
        {
            // The instance row is shown only when the file names a path; otherwise
            // lblInstanceValue keeps whatever text it had before.
            if (!string.IsNullOrEmpty(Parameters.SOLROTIAPath))
            {
                lblInstance.Visible = true;
                lblInstanceValue.Text = Parameters.SOLROTIAPath;
            }
        }

        private void SetControlState()
        {
            butOk.Enabled = !string.IsNullOrEmpty(textEditImportFilePath.Text);
            lblInstance.Visible = !string.IsNullOrEmpty(lblInstanceValue.Text);
        }

        private void textEditImportFilePath_ButtonClick(object sender, EventArgs e)
        {
            if (openFileDialogImportFilePath.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    // The path text is set only after both steps succeed, so a rejected file keeps
                    // the previous path; CommandType and Parameters also keep the accepted file's.
                    ValidateCommandType();
                    GetInstance();
                    
                    textEditImportFilePath.Text = openFileDialogImportFilePath.FileName;
                }
                catch (Exception ex)
                {
                    MessageHelper.Error(this, ex.Message, false);
                }

                SetControlState();
            }
        }

        private void ValidateCommandType()
        {
            string text = File.ReadAllText(openFileDialogImportFilePath.FileName);
            
            // The out variable shadows the field, so the field is overwritten only after the null
            // check below passes.
            CLICommand commandType = ResponseFileHelper.GetCommandType(text, out string processedFile);
            
            SOLROTIACommandArguments parameters = ResponseFileHelper.GetParameters(commandType, processedFile);
            if (parameters == null)
            {
                throw new Exception(MsgResources.CommandInResponseFileNotSupported);
            }

            CommandType = commandType;
            this.processedFile = processedFile;
            Parameters = parameters;

            // The command label shows the translated enum text, not the raw enum name.
            lblCommandTypeValue.Text = TranslationHelper.GetEnumText(CommandType); 
        }
    }
}
