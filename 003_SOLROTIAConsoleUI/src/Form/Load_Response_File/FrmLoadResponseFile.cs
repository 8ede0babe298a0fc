/*
 * Lets the user pick a JSON response file and loads it as typed command arguments. Browsing reads
 * the file, requires a top-level "command" entry, maps it to a CLICommand and deserializes the
 * whole text into the matching argument class. On failure, CommandType, Parameters and the stored
 * text are rolled back and the message is shown as an error. On success, the command type and any
 * instance path are displayed. OK is enabled whenever the path editor has text, and clicking it
 * deserializes the stored text into Parameters again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Properties;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using Newtonsoft.Json;

namespace SOLROTIA.Console.UI.Form.Load_Response_File
{
    public partial class FrmLoadResponseFile : FrmBaseOkDialog
    {
        /// <summary>
        /// Raw JSON of the last file that passed command parsing. GetParameters deserializes from
        /// this string, not from whatever path the editor currently holds.
        /// </summary>
        private string processedFile;

        public FrmLoadResponseFile()
        {
            OkClick += ButOk_Click;
            SetControlState();
        }

        public SOLROTIACommandArguments Parameters { get; set; }
        public CLICommand CommandType { get; set; }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();
        }

        /// <summary>
        /// Re-deserializes processedFile, so callers get a new argument object built from the last
        /// accepted file.
        /// </summary>
        private void ButOk_Click(object sender, EventArgs e)
        {
            Parameters = GetParameters();
        }

        private void txtPathToRecoveryKitFile_ButtonClick(object sender, EventArgs e)
        {
            var result = openFileDialogImportFilePath.ShowDialog(this);

            if (result != DialogResult.OK)
            {
                return;
            }

            // The path editor is updated only after validation succeeds. If validation throws, the
            // message is shown and the previous path, command and parameters stay in place.
            try
            {
                ValidateCommandType();

                GetInstance();

                textEditImportFilePath.Text = openFileDialogImportFilePath.FileName;
            }
            catch (Exception exception)
            {
                MessageHelper.Error(this, exception.Message);
            }

            // Runs after both success and failure, so the OK button and the instance label match
            // the current texts.
            SetControlState();
        }

        private void Controls_EditValueChanged(object sender, EventArgs e)
        {
            SetControlState();
        }

        private void SetControlState()
        {
            butOk.Enabled = !String.IsNullOrEmpty(textEditImportFilePath.Text);
            lblInstance.Visible = !String.IsNullOrEmpty(lblInstanceValue.Text);
        }

        /// <summary>
        /// The file is read as a flat string-to-string map, so "command" must be a top-level key.
        /// processedFile is set only once that key is found, so a file without it never becomes the
        /// loaded text.
        /// </summary>
        private CLICommand GetCommandType()
        {
            var json = File.ReadAllText(openFileDialogImportFilePath.FileName);
            var jsonValue = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);

            if (!jsonValue.TryGetValue("command", out var command))
            {
                throw new Exception(MsgResources.InvalidFileFormat);
            }

            processedFile = json;

            return command.FromCommandName();
        }

        /// <summary>
        /// Picks the argument class from CommandType and deserializes the full stored JSON into it;
        /// for example, ServerKeysExport yields ExportKeysArguments. DaldevelGatewayInstall and
        /// DaldevelGatewayEdit share InstallDaldevelGatewayArguments. Any other command returns
        /// null.
        /// </summary>
        private SOLROTIACommandArguments GetParameters()
        {
            switch (CommandType)
            {
                case CLICommand.ServerInstall:
                    return JsonConvert.DeserializeObject<InstallArguments>(processedFile);
                case CLICommand.ServerUpdate:
                    return JsonConvert.DeserializeObject<UpgradeArguments>(processedFile);
                case CLICommand.ServerKeysImport:
                    return JsonConvert.DeserializeObject<ImportKeysArguments>(processedFile);
                case CLICommand.ServerKeysExport:
                    return JsonConvert.DeserializeObject<ExportKeysArguments>(processedFile);
                case CLICommand.ServerKeysRegenerate:
                    return JsonConvert.DeserializeObject<RegenerateKeysArguments>(processedFile);
                case CLICommand.SchedulerInstall:
                    return JsonConvert.DeserializeObject<InstallSchedulerArguments>(processedFile);
                case CLICommand.RecordingInstall:
                    return JsonConvert.DeserializeObject<InstallRecordingServerArguments>(processedFile);
                case CLICommand.RecordingUpdate:
                    return JsonConvert.DeserializeObject<UpdateRecordingServerArguments>(processedFile);
                case CLICommand.DaldevelGatewayInstall:
                    return JsonConvert.DeserializeObject<InstallDaldevelGatewayArguments>(processedFile);
                case CLICommand.DaldevelGatewayUpdate:
                    return JsonConvert.DeserializeObject<InstallMsiDaldevelGatewayArguments>(processedFile);
                case CLICommand.DaldevelGatewayEdit:
                    return JsonConvert.DeserializeObject<InstallDaldevelGatewayArguments>(processedFile);
                case CLICommand.DaldevelGatewayInstallSideBySide:
                    return JsonConvert.DeserializeObject<InstallDaldevelGatewaySideBySideArguments>(processedFile);
                default:
                    return null;
            }
        }

        private void ValidateCommandType()
        {
            // Snapshot of the loaded state. GetCommandType may already have overwritten
            // processedFile before GetParameters fails or returns null, and the catch restores all
            // three values.
            var previousFile = processedFile;
            var previousCommandType = CommandType;
            var previousParameters = Parameters;

            try
            {
                CommandType = GetCommandType();
                Parameters = GetParameters();

                if (Parameters is null)
                {
                    throw new Exception(MsgResources.CommandInResponseFileNotSupported);
                }
            }
            catch
            {
                processedFile = previousFile;
                CommandType = previousCommandType;
                Parameters = previousParameters;
                throw;
            }

            // Reached only when parsing and deserialization both succeeded, so the label never
            // shows a rejected command.
            lblCommandTypeValue.Text = TranslationHelper.GetEnumText(CommandType);
        }

        /// <summary>
        /// Parameters is non-null here because ValidateCommandType runs first and throws when it
        /// would be null.
        /// </summary>
        private void GetInstance()
        {
            // Files without a SOLROTIAPath leave the instance label unchanged.
            if (!String.IsNullOrEmpty(Parameters.SOLROTIAPath))
            {
                lblInstance.Visible = true;
                lblInstanceValue.Text = Parameters.SOLROTIAPath;
            }
        }
    }
}
