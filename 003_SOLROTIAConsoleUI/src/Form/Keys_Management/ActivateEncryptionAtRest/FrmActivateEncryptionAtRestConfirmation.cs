/*
 * Shows a confirmation dialog for activating encryption at rest that also collects a path and
 * password for a backup file of new encryption keys. OK stays disabled until both the path and
 * password editors have a value, and every change in either editor rechecks this. When OK is
 * clicked, the two texts are copied into a RegenerateKeysArguments held in KeysArguments for the
 * caller. The path can be typed or picked through a save dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Helpers;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.Keys_Management.ActivateEncryptionAtRest
{
    public class FrmActivateEncryptionAtRestConfirmation : FrmBaseOkDialog
    {
        #region Fields / Controls

        private IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private LabelControl lblConfirmationMessage;
        private System.Windows.Forms.LinkLabel lblHowToRollbackEncryptionAtRestActivation;
        private LabelControl lblBackupFile;
        private ButtonEdit textEditFilepath;
        private LabelControl lblFilePassword;
        private TextEdit textEditPassword;
        private SaveFileDialog saveFileDialogFilepath;
        private Controls.LineLabelControl lblNewEncryptionKeysBackupFile;
        private PanelControl pnlInformation;
        private PictureBox imgInformation;

        #endregion


        #region Constructors

        public FrmActivateEncryptionAtRestConfirmation()
        {
            this.HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.Lock, ImagePaletteType.Colorful);
            this.HeaderText = UIResources.butActivateEncryptionAtRest;
            // Relies on the controls already existing here, which only happens if
            // OnInitializingComponent has run during base construction; otherwise this label would
            // be null.
            this.lblConfirmationMessage.Text = MsgResources.AreYouSureYouWantToActivateEncryptionAtRest;

            OkClick += ButOk_Click;
        }

        #endregion


        #region Properties

        /// <summary>
        /// Stays null until OK is clicked.
        /// </summary>
        public RegenerateKeysArguments KeysArguments { get; set; }

        #endregion


        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            // Runs after the base setup so that this form's controls are added on top of the base
            // form's footer.
            this.InitializeComponent();

            this.imgInformation.Image = ImageResources.SectionInformationLarge;

            // Called once here so OK starts disabled while both fields are still empty.
            this.UpdateControlState();
        }


        #region Methods

        /// <summary>
        /// Both fields are required; filling only one keeps OK disabled.
        /// </summary>
        private Boolean CanDoAction()
        {
            return this.textEditPassword.HasValue() &&
                   this.textEditFilepath.HasValue();
        }

        #endregion


        #region Events

        private void ButOk_Click(Object sender, EventArgs e)
        {
            this.KeysArguments = this.ToRegenerateKeysArguments();
        }

        private void lblHowToRollbackEncryptionAtRestActivation_Click(Object sender, EventArgs e)
        {
            MessageHelper.Information(this, MsgResources.EncryptionAtRestActivationFailedPleaseRestoreDatabase);
        }

        private void TextEdit_ValueChanged(Object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        private void textEditFilepath_ButtonClick(Object sender, ButtonPressedEventArgs e)
        {
            var result = this.saveFileDialogFilepath.ShowDialog(this);

            // A cancelled save dialog leaves whatever path was already typed.
            if (result != DialogResult.OK)
                return;

            this.textEditFilepath.Text = this.saveFileDialogFilepath.FileName;
        }

        #endregion


        #region Util

        private RegenerateKeysArguments ToRegenerateKeysArguments()
        {
            // The path and password are copied exactly as entered, with no trimming or further
            // checks.
            return new RegenerateKeysArguments
            {
                FilePath = this.textEditFilepath.Text,
                Password = this.textEditPassword.Text,
            };
        }

        private void UpdateControlState()
        {
            // butOk comes from FrmBaseOkDialog.
            this.butOk.Enabled = this.CanDoAction();
        }

        #endregion


        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a six-row table: message and image, a section caption, path and password rows,
        /// a 70-pixel spacer, then the help link. The password editor masks its input, and the save
        /// dialog suggests a file named EncryptionKeys with a .bin extension.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmActivateEncryptionAtRestConfirmation));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlInformation = new DevExpress.XtraEditors.PanelControl();
            this.imgInformation = new System.Windows.Forms.PictureBox();
            this.lblConfirmationMessage = new DevExpress.XtraEditors.LabelControl();
            this.lblNewEncryptionKeysBackupFile = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblBackupFile = new DevExpress.XtraEditors.LabelControl();
            this.textEditFilepath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFilePassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblHowToRollbackEncryptionAtRestActivation = new System.Windows.Forms.LinkLabel();
            this.saveFileDialogFilepath = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).BeginInit();
            this.pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFilepath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 304);
            this.panelControlFooter.Size = new System.Drawing.Size(522, 33);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 322F));
            this.tableLayoutPanel1.Controls.Add(this.pnlInformation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblNewEncryptionKeysBackupFile, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblBackupFile, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.textEditFilepath, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFilePassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textEditPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblHowToRollbackEncryptionAtRestActivation, 0, 5);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 59);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(498, 241);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // pnlInformation
            // 
            this.pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tableLayoutPanel1.SetColumnSpan(this.pnlInformation, 2);
            this.pnlInformation.Controls.Add(this.imgInformation);
            this.pnlInformation.Controls.Add(this.lblConfirmationMessage);
            this.pnlInformation.Location = new System.Drawing.Point(3, 3);
            this.pnlInformation.Name = "pnlInformation";
            this.pnlInformation.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.pnlInformation.Size = new System.Drawing.Size(492, 69);
            this.pnlInformation.TabIndex = 0;
            // 
            // imgInformation
            // 
            this.imgInformation.Location = new System.Drawing.Point(0, 0);
            this.imgInformation.Name = "imgInformation";
            this.imgInformation.Size = new System.Drawing.Size(57, 69);
            this.imgInformation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgInformation.TabIndex = 0;
            this.imgInformation.TabStop = false;
            // 
            // lblConfirmationMessage
            // 
            this.lblConfirmationMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblConfirmationMessage.Location = new System.Drawing.Point(63, 0);
            this.lblConfirmationMessage.Name = "lblConfirmationMessage";
            this.lblConfirmationMessage.Size = new System.Drawing.Size(426, 69);
            this.lblConfirmationMessage.TabIndex = 4;
            // 
            // lblNewEncryptionKeysBackupFile
            // 
            this.lblNewEncryptionKeysBackupFile.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblNewEncryptionKeysBackupFile, 2);
            this.lblNewEncryptionKeysBackupFile.LineVisible = true;
            this.lblNewEncryptionKeysBackupFile.Location = new System.Drawing.Point(3, 78);
            this.lblNewEncryptionKeysBackupFile.Name = "lblNewEncryptionKeysBackupFile";
            this.lblNewEncryptionKeysBackupFile.Size = new System.Drawing.Size(492, 13);
            this.lblNewEncryptionKeysBackupFile.TabIndex = 126;
            this.lblNewEncryptionKeysBackupFile.Text = "New encryption keys backup file";
            // 
            // lblBackupFile
            // 
            this.lblBackupFile.Location = new System.Drawing.Point(3, 97);
            this.lblBackupFile.Name = "lblBackupFile";
            this.lblBackupFile.Size = new System.Drawing.Size(77, 13);
            this.lblBackupFile.TabIndex = 11;
            this.lblBackupFile.Text = "Backup filename";
            // 
            // textEditFilepath
            // 
            this.textEditFilepath.Location = new System.Drawing.Point(179, 97);
            this.textEditFilepath.Name = "textEditFilepath";
            this.textEditFilepath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditFilepath.Size = new System.Drawing.Size(313, 20);
            this.textEditFilepath.TabIndex = 0;
            this.textEditFilepath.ButtonClick += textEditFilepath_ButtonClick;
            this.textEditFilepath.EditValueChanged += TextEdit_ValueChanged;
            // 
            // lblFilePassword
            // 
            this.lblFilePassword.Location = new System.Drawing.Point(3, 123);
            this.lblFilePassword.Name = "lblFilePassword";
            this.lblFilePassword.Size = new System.Drawing.Size(65, 13);
            this.lblFilePassword.TabIndex = 13;
            this.lblFilePassword.Text = "File password";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Location = new System.Drawing.Point(179, 123);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.PasswordChar = '•';
            this.textEditPassword.Size = new System.Drawing.Size(313, 20);
            this.textEditPassword.TabIndex = 127;
            this.textEditPassword.EditValueChanged += TextEdit_ValueChanged;
            // 
            // lblHowToRollbackEncryptionAtRestActivation
            // 
            this.lblHowToRollbackEncryptionAtRestActivation.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblHowToRollbackEncryptionAtRestActivation, 2);
            this.lblHowToRollbackEncryptionAtRestActivation.Location = new System.Drawing.Point(3, 218);
            this.lblHowToRollbackEncryptionAtRestActivation.Name = "lblHowToRollbackEncryptionAtRestActivation";
            this.lblHowToRollbackEncryptionAtRestActivation.Size = new System.Drawing.Size(492, 20);
            this.lblHowToRollbackEncryptionAtRestActivation.TabIndex = 5;
            this.lblHowToRollbackEncryptionAtRestActivation.TabStop = true;
            this.lblHowToRollbackEncryptionAtRestActivation.Text = "How to";
            this.lblHowToRollbackEncryptionAtRestActivation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.lblHowToRollbackEncryptionAtRestActivation.Click += this.lblHowToRollbackEncryptionAtRestActivation_Click;
            // 
            // saveFileDialogFilepath
            // 
            this.saveFileDialogFilepath.DefaultExt = "bin";
            this.saveFileDialogFilepath.FileName = "EncryptionKeys";
            this.saveFileDialogFilepath.Filter = "BIN (*.bin)|*.bin";
            // 
            // FrmActivateEncryptionAtRestConfirmation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 337);
            this.Controls.Add(this.tableLayoutPanel1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmActivateEncryptionAtRestConfirmation.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmActivateEncryptionAtRestConfirmation.IconOptions.Image")));
            this.MinimumSize = new System.Drawing.Size(524, 369);
            this.Name = "FrmActivateEncryptionAtRestConfirmation";
            this.Text = "FrmActivateEncryptionAtRestConfirmation";
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlInformation)).EndInit();
            this.pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFilepath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
