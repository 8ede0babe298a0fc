/*
 * Collects a backup file path and a file password for regenerating encryption keys, and turns them
 * into a console command once the user confirms. The constructor seeds both editors from the given
 * arguments, and each editor change reruns UpdateControlState, which enables OK only while both
 * hold a value. When GetConsoleCommand is called, a confirmation dialog comes first. Only on OK
 * are the editor values merged with the stored arguments and InstanceSummary into a
 * ServerKeysRegenerate command.
 */
using Daldevel.Images;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Models;
using System;
using System.Windows.Forms;


namespace SOLROTIA.Console.UI.Form.KeysManagement.Regenerate
{
    public class FrmRegenerateKeys : FrmBaseCommandDialog
    {
        #region Properties

        /// <summary>
        /// Supplies the installation path and instance type for the command;
        /// ToRegenerateKeysArguments reads it, so it must not be null by then.
        /// </summary>
        public IInstanceSummary InstanceSummary { get; set; }

        #endregion
        #region Fields

        /// <summary>
        /// Initial values; only FilePath and Password are shown for editing, while ConsolePassword
        /// passes through unchanged.
        /// </summary>
        private readonly RegenerateKeysArguments arguments;

        #endregion
        #region Constructors

        public FrmRegenerateKeys(RegenerateKeysArguments arguments, IInstanceSummary instanceSummary)
        {
            CloseWindowOnSuccess = false;

            this.arguments = arguments;
            InstanceSummary = instanceSummary;

            // SetParameters writes into the editors, so they must already have been created by
            // InitializeComponent at this point.
            SetParameters();
        }
        #endregion

        #region Methods

        protected override IConsoleCommand GetConsoleCommand()
        {
            // The using block disposes the confirmation dialog whatever the user picks.
            using (var frmConfirmation = new FrmRegenerateKeysConfirmation())
            {
                if (frmConfirmation.ShowDialog(this) == DialogResult.OK)
                {
                    var regenerateKeysArguments = ToRegenerateKeysArguments();

                    return ConsoleCommandFactory.Get(CLICommand.ServerKeysRegenerate, regenerateKeysArguments);
                }

                // Cancelling or closing the confirmation returns null and no command is built.
                return null;
            }
        }
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            Size = new System.Drawing.Size(565, 430);
            HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.EncryptionKey, ImagePaletteType.NoTheme);
            // Sets the starting OK state before any editor value change has been raised.
            UpdateControlState();
        }

        private bool CanDoAction()
        {
            return textEditPassword.HasValue() && textEditFilepath.HasValue();
        }
        private void linkLabelHowToRollback_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Helper.MessageHelper.Information(this, MsgResources.RegenerateKeysRollbackInstructions);
        }
        void TextEdit_ValueChanged(object sender, EventArgs e)
        {
            UpdateControlState();
        }
        private void textEditFilepath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // A cancelled save dialog leaves the current path as it was.
            if (saveFileDialogFilepath.ShowDialog(this) != DialogResult.OK)
                return;

           var path =  saveFileDialogFilepath.FileName;

            // Setting Text raises EditValueChanged, which rechecks whether OK may be enabled.
            textEditFilepath.Text = path;
        }
        private void SetParameters()
        {
            textEditFilepath.Text = arguments.FilePath;
            textEditPassword.Text = arguments.Password;
        }
        /// <summary>
        /// ConsolePassword is carried over from the constructor arguments, and SOLROTIAPath comes from
        /// InstanceSummary, which must be set by now. Path and password are read from the editors,
        /// so user edits replace the initial values.
        /// </summary>
        private RegenerateKeysArguments ToRegenerateKeysArguments()
        {
            return new RegenerateKeysArguments
            {
                ConsolePassword = arguments.ConsolePassword,

                SOLROTIAPath = InstanceSummary.InstallationPath,
                InstanceType = InstanceSummary.InstanceType,

                Verbose = true,

                FilePath = textEditFilepath.Text,
                Password = textEditPassword.Text,
            };
        }
        /// <summary>
        /// OK stays disabled until both the file path and password editors hold a value.
        /// </summary>
        private void UpdateControlState()
        {
            butOk.Enabled = CanDoAction();
        }



        #endregion

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.lblBackupFile = new DevExpress.XtraEditors.LabelControl();
            this.textEditFilepath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFilePassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.saveFileDialogFilepath = new System.Windows.Forms.SaveFileDialog();
            this.lblNewEncryptionKeysBackupFile = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblHowToRollbackKeysRegeneration = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFilepath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 366);
            this.panelControlFooter.Size = new System.Drawing.Size(563, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 23);
            // 
            // lblBackupFile
            // 
            this.lblBackupFile.Location = new System.Drawing.Point(14, 88);
            this.lblBackupFile.Name = "lblBackupFile";
            this.lblBackupFile.Size = new System.Drawing.Size(77, 13);
            this.lblBackupFile.TabIndex = 11;
            this.lblBackupFile.Text = "Backup filename";
            // 
            // textEditFilepath
            // 
            this.textEditFilepath.Location = new System.Drawing.Point(228, 86);
            this.textEditFilepath.Name = "textEditFilepath";
            this.textEditFilepath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditFilepath.Size = new System.Drawing.Size(285, 20);
            this.textEditFilepath.TabIndex = 0;
            this.textEditFilepath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.textEditFilepath_ButtonClick);
            this.textEditFilepath.EditValueChanged += new EventHandler(TextEdit_ValueChanged);
            // 
            // lblFilePassword
            // 
            this.lblFilePassword.Location = new System.Drawing.Point(14, 121);
            this.lblFilePassword.Name = "lblFilePassword";
            this.lblFilePassword.Size = new System.Drawing.Size(65, 13);
            this.lblFilePassword.TabIndex = 13;
            this.lblFilePassword.Text = "File password";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(228, 118);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '•';
            this.textEditPassword.Size = new System.Drawing.Size(285, 20);
            this.textEditPassword.TabIndex = 1;
            this.textEditPassword.EditValueChanged += new EventHandler(TextEdit_ValueChanged);
            // 
            // saveFileDialogFilepath
            // 
            this.saveFileDialogFilepath.DefaultExt = "bin";
            this.saveFileDialogFilepath.FileName = "EncryptionKeys";
            // 
            // lblNewEncryptionKeysBackupFile
            // 
            this.lblNewEncryptionKeysBackupFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNewEncryptionKeysBackupFile.LineVisible = true;
            this.lblNewEncryptionKeysBackupFile.Location = new System.Drawing.Point(14, 62);
            this.lblNewEncryptionKeysBackupFile.Name = "lblNewEncryptionKeysBackupFile";
            this.lblNewEncryptionKeysBackupFile.Size = new System.Drawing.Size(537, 13);
            this.lblNewEncryptionKeysBackupFile.TabIndex = 126;
            this.lblNewEncryptionKeysBackupFile.Text = "New encryption keys backup file";
            // 
            // lblHowToRollbackKeysRegeneration
            // 
            this.lblHowToRollbackKeysRegeneration.AutoSize = true;
            this.lblHowToRollbackKeysRegeneration.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblHowToRollbackKeysRegeneration.Location = new System.Drawing.Point(7, 347);
            this.lblHowToRollbackKeysRegeneration.Name = "lblHowToRollbackKeysRegeneration";
            this.lblHowToRollbackKeysRegeneration.Size = new System.Drawing.Size(170, 13);
            this.lblHowToRollbackKeysRegeneration.TabIndex = 127;
            this.lblHowToRollbackKeysRegeneration.TabStop = true;
            this.lblHowToRollbackKeysRegeneration.Text = "How to rollback keys regeneration";
            this.lblHowToRollbackKeysRegeneration.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelHowToRollback_LinkClicked);
            // 
            // FrmRegenerateKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(563, 399);
            this.Controls.Add(this.lblHowToRollbackKeysRegeneration);
            this.Controls.Add(this.lblNewEncryptionKeysBackupFile);
            this.Controls.Add(this.textEditPassword);
            this.Controls.Add(this.lblFilePassword);
            this.Controls.Add(this.textEditFilepath);
            this.Controls.Add(this.lblBackupFile);
            this.MinimumSize = new System.Drawing.Size(565, 431);
            this.Name = "FrmRegenerateKeys";
            this.Text = "Regenerate Keys";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.lblBackupFile, 0);
            this.Controls.SetChildIndex(this.textEditFilepath, 0);
            this.Controls.SetChildIndex(this.lblFilePassword, 0);
            this.Controls.SetChildIndex(this.textEditPassword, 0);
            this.Controls.SetChildIndex(this.lblNewEncryptionKeysBackupFile, 0);
            this.Controls.SetChildIndex(this.lblHowToRollbackKeysRegeneration, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFilepath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblBackupFile;
        /// <summary>
        /// Editor whose button opens the save dialog; changes to its value re-evaluate the OK
        /// button.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit textEditFilepath;
        private DevExpress.XtraEditors.LabelControl lblFilePassword;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        /// <summary>
        /// Save dialog behind the path editor's button; it proposes a default file name and the bin
        /// extension.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog saveFileDialogFilepath;
        private Controls.LineLabelControl lblNewEncryptionKeysBackupFile;
        private LinkLabel lblHowToRollbackKeysRegeneration;

        #endregion
    }
}
