namespace SOLROTIA.Console.UI.Form.KeysManagement.ActivateEncryptionAtRest
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Windows.Forms;
    using global::SOLROTIA.Console.UI.Controls;
    using global::SOLROTIA.Console.UI.Form.Base;
    using DevExpress.XtraEditors;

    partial class FrmActivateEncryptionAtRestConfirmation
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">if set to <c>true</c> [disposing].</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            pnlInformation = new PanelControl();
            imgInformation = new PictureBox();
            lblConfirmationMessage = new LabelControl();
            lblNewEncryptionKeysBackupFile = new LineLabelControl();
            lblBackupFile = new LabelControl();
            textEditFilepath = new ButtonEdit();
            lblFilePassword = new LabelControl();
            textEditPassword = new TextEdit();
            lblHowToRollbackEncryptionAtRestActivation = new LinkLabel();
            saveFileDialogFilepath = new SaveFileDialog();
            ((ISupportInitialize)panelControlFooter).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)pnlInformation).BeginInit();
            pnlInformation.SuspendLayout();
            ((ISupportInitialize)imgInformation).BeginInit();
            ((ISupportInitialize)textEditFilepath.Properties).BeginInit();
            ((ISupportInitialize)textEditPassword.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControlFooter
            // 
            panelControlFooter.Location = new System.Drawing.Point(0, 304);
            panelControlFooter.Size = new System.Drawing.Size(522, 33);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 322F));
            tableLayoutPanel1.Controls.Add(pnlInformation, 0, 0);
            tableLayoutPanel1.Controls.Add(lblNewEncryptionKeysBackupFile, 0, 1);
            tableLayoutPanel1.Controls.Add(lblBackupFile, 0, 2);
            tableLayoutPanel1.Controls.Add(textEditFilepath, 1, 2);
            tableLayoutPanel1.Controls.Add(lblFilePassword, 0, 3);
            tableLayoutPanel1.Controls.Add(textEditPassword, 1, 3);
            tableLayoutPanel1.Controls.Add(lblHowToRollbackEncryptionAtRestActivation, 0, 5);
            tableLayoutPanel1.Location = new System.Drawing.Point(12, 59);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(498, 241);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // pnlInformation
            // 
            pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tableLayoutPanel1.SetColumnSpan(pnlInformation, 2);
            pnlInformation.Controls.Add(imgInformation);
            pnlInformation.Controls.Add(lblConfirmationMessage);
            pnlInformation.Location = new System.Drawing.Point(3, 3);
            pnlInformation.Name = "pnlInformation";
            pnlInformation.Padding = new Padding(0, 0, 0, 15);
            pnlInformation.Size = new System.Drawing.Size(492, 69);
            pnlInformation.TabIndex = 0;
            // 
            // imgInformation
            // 
            imgInformation.Location = new System.Drawing.Point(0, 0);
            imgInformation.Name = "imgInformation";
            imgInformation.Size = new System.Drawing.Size(57, 69);
            imgInformation.SizeMode = PictureBoxSizeMode.CenterImage;
            imgInformation.TabIndex = 0;
            imgInformation.TabStop = false;
            // 
            // lblConfirmationMessage
            // 
            lblConfirmationMessage.AutoSizeMode = LabelAutoSizeMode.None;
            lblConfirmationMessage.Location = new System.Drawing.Point(63, 0);
            lblConfirmationMessage.Name = "lblConfirmationMessage";
            lblConfirmationMessage.Size = new System.Drawing.Size(426, 69);
            lblConfirmationMessage.TabIndex = 4;
            // 
            // lblNewEncryptionKeysBackupFile
            // 
            lblNewEncryptionKeysBackupFile.AutoSizeMode = LabelAutoSizeMode.Vertical;
            tableLayoutPanel1.SetColumnSpan(lblNewEncryptionKeysBackupFile, 2);
            lblNewEncryptionKeysBackupFile.LineVisible = true;
            lblNewEncryptionKeysBackupFile.Location = new System.Drawing.Point(3, 78);
            lblNewEncryptionKeysBackupFile.Name = "lblNewEncryptionKeysBackupFile";
            lblNewEncryptionKeysBackupFile.Size = new System.Drawing.Size(492, 13);
            lblNewEncryptionKeysBackupFile.TabIndex = 126;
            lblNewEncryptionKeysBackupFile.Text = "New encryption keys backup file";
            // 
            // lblBackupFile
            // 
            lblBackupFile.Location = new System.Drawing.Point(3, 97);
            lblBackupFile.Name = "lblBackupFile";
            lblBackupFile.Size = new System.Drawing.Size(77, 13);
            lblBackupFile.TabIndex = 11;
            lblBackupFile.Text = "Backup filename";
            // 
            // textEditFilepath
            // 
            textEditFilepath.Location = new System.Drawing.Point(179, 97);
            textEditFilepath.Name = "textEditFilepath";
            textEditFilepath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            textEditFilepath.Size = new System.Drawing.Size(313, 20);
            textEditFilepath.TabIndex = 0;
            textEditFilepath.ButtonClick += textEditFilepath_ButtonClick;
            textEditFilepath.EditValueChanged += TextEdit_ValueChanged;
            // 
            // lblFilePassword
            // 
            lblFilePassword.Location = new System.Drawing.Point(3, 123);
            lblFilePassword.Name = "lblFilePassword";
            lblFilePassword.Size = new System.Drawing.Size(65, 13);
            lblFilePassword.TabIndex = 13;
            lblFilePassword.Text = "File password";
            // 
            // textEditPassword
            // 
            textEditPassword.Location = new System.Drawing.Point(179, 123);
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.PasswordChar = '•';
            textEditPassword.Size = new System.Drawing.Size(313, 20);
            textEditPassword.TabIndex = 127;
            textEditPassword.EditValueChanged += TextEdit_ValueChanged;
            // 
            // lblHowToRollbackEncryptionAtRestActivation
            // 
            lblHowToRollbackEncryptionAtRestActivation.Anchor = AnchorStyles.None;
            tableLayoutPanel1.SetColumnSpan(lblHowToRollbackEncryptionAtRestActivation, 2);
            lblHowToRollbackEncryptionAtRestActivation.Location = new System.Drawing.Point(3, 218);
            lblHowToRollbackEncryptionAtRestActivation.Name = "lblHowToRollbackEncryptionAtRestActivation";
            lblHowToRollbackEncryptionAtRestActivation.Size = new System.Drawing.Size(492, 20);
            lblHowToRollbackEncryptionAtRestActivation.TabIndex = 5;
            lblHowToRollbackEncryptionAtRestActivation.TabStop = true;
            lblHowToRollbackEncryptionAtRestActivation.Text = "How to";
            lblHowToRollbackEncryptionAtRestActivation.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            lblHowToRollbackEncryptionAtRestActivation.Click += lblHowToRollbackEncryptionAtRestActivation_Click;
            // 
            // saveFileDialogFilepath
            // 
            saveFileDialogFilepath.DefaultExt = "bin";
            saveFileDialogFilepath.FileName = "EncryptionKeys";
            saveFileDialogFilepath.Filter = "BIN (*.bin)|*.bin";
            // 
            // FrmActivateEncryptionAtRestConfirmation
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(522, 337);
            Controls.Add(tableLayoutPanel1);
            MinimumSize = new System.Drawing.Size(524, 369);
            Name = "FrmActivateEncryptionAtRestConfirmation";
            Text = "FrmActivateEncryptionAtRestConfirmation";
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            Controls.SetChildIndex(panelControlFooter, 0);
            ((ISupportInitialize)panelControlFooter).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)pnlInformation).EndInit();
            pnlInformation.ResumeLayout(false);
            ((ISupportInitialize)imgInformation).EndInit();
            ((ISupportInitialize)textEditFilepath.Properties).EndInit();
            ((ISupportInitialize)textEditPassword.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private LabelControl lblConfirmationMessage;
        private LinkLabel lblHowToRollbackEncryptionAtRestActivation;
        private LabelControl lblBackupFile;
        private ButtonEdit textEditFilepath;
        private LabelControl lblFilePassword;
        private TextEdit textEditPassword;
        private SaveFileDialog saveFileDialogFilepath;
        private LineLabelControl lblNewEncryptionKeysBackupFile;
        private PanelControl pnlInformation;
        private PictureBox imgInformation;
    }
}
