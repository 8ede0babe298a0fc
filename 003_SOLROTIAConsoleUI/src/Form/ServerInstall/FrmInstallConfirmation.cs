/*
 * Shows a read-only summary of the credentials chosen for a server install before the user goes
 * on. The constructor keeps the InstallArguments, hides the SQL Express section when that server
 * is not being installed, copies the user names and passwords into read-only text boxes, and
 * relabels and resizes the OK button. The controls are built in InitializeComponent, which is
 * reached only through OnInitializingComponent. That override must therefore run before the
 * constructor body touches any control.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Controls;
using SOLROTIA.Console.UI.Form.Base;
using Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form.ServerInstall
{
    public class FrmInstallConfirmation : FrmBaseOkDialog
    {
        /// <summary>
        /// Source of every value shown; set once in the constructor and read by SetLabelText.
        /// </summary>
        private readonly InstallArguments installArguments;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelDatabase;
        private LineLabelControl gbSqlExpressCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelBrarovan;
        private LineLabelControl gbBRAROVANAdminCredentials;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelKeys;
        private LineLabelControl lblEncryptionKeyPassword;
        private LabelControl lblDatabaseUsername;
        private LabelControl lblDatabasePassword;
        private LabelControl lblBrarovanUsername;
        private LabelControl lblBrarovanPassword;
        private LabelControl lblKeysPassword;
        private LabelControl lblBasicInstallPasswordFileInformation;
        private TextEdit lblDatabaseUsernameValue;
        private TextEdit lblDatabasePasswordValue;
        private TextEdit lblBrarovanUsernameValue;
        private TextEdit lblBrarovanPasswordValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TextEdit lblKeysPasswordValue;

        public FrmInstallConfirmation(InstallArguments arguments)
        {
            installArguments = arguments;
            // When InstallSqlExpress is false the database table is hidden, and the flow panel
            // lays out only visible controls, so the sections below it move up.
            tableLayoutPanelDatabase.Visible = arguments.InstallSqlExpress;

            // SetLabelText reads installArguments, so it must follow the assignment above.
            SetLabelText();
            SetButtonsInfo();
            HeaderText = UIResources.lblBeforeGoingAnyFurther;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            // Runs after the base step because the designer code sets properties on inherited
            // controls such as butOk, butOptions and panelControlFooter.
            InitializeComponent();
        }

        private void SetButtonsInfo()
        {
            butOk.Text = UIResources.lblSaveAs;
            butOk.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);

            // Best size fits the new text plus the 10-pixel side padding; the height is then
            // copied from butCancel so both footer buttons match.
            var butOkSize = butOk.CalcBestSize();
            butOkSize.Height = butCancel.Height;
            butOk.Size = butOkSize;
        }

        private void SetLabelText()
        {
            // Resource strings override the English label texts set in the designer.
            lblDatabaseUsername.Text = UIResources.lblUserName;
            lblDatabasePassword.Text = UIResources.lblPassword;
            lblBrarovanUsername.Text = UIResources.lblUserName;
            lblBrarovanPassword.Text = UIResources.lblPassword;
            lblKeysPassword.Text = UIResources.lblPassword;
            // Replaces the designer placeholder values in the read-only boxes; passwords are shown
            // unmasked, exactly as given.
            lblDatabaseUsernameValue.Text = installArguments.DatabaseUserName;
            lblDatabasePasswordValue.Text = installArguments.DatabasePassword;
            lblBrarovanUsernameValue.Text = installArguments.AdministratorUsername;
            lblBrarovanPasswordValue.Text = installArguments.AdministratorPassword;
            lblKeysPasswordValue.Text = installArguments.BackupEncryptionKeysPassword;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only a non-null designer container is disposed, and always before the base form is
            // disposed.
            if (disposing && (components is not null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            lblBasicInstallPasswordFileInformation = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanelDatabase = new System.Windows.Forms.TableLayoutPanel();
            gbSqlExpressCredentials = new LineLabelControl();
            lblDatabaseUsername = new DevExpress.XtraEditors.LabelControl();
            lblDatabasePassword = new DevExpress.XtraEditors.LabelControl();
            lblDatabaseUsernameValue = new DevExpress.XtraEditors.TextEdit();
            lblDatabasePasswordValue = new DevExpress.XtraEditors.TextEdit();
            tableLayoutPanelBrarovan = new System.Windows.Forms.TableLayoutPanel();
            lblBrarovanUsername = new DevExpress.XtraEditors.LabelControl();
            gbBRAROVANAdminCredentials = new LineLabelControl();
            lblBrarovanPassword = new DevExpress.XtraEditors.LabelControl();
            lblBrarovanUsernameValue = new DevExpress.XtraEditors.TextEdit();
            lblBrarovanPasswordValue = new DevExpress.XtraEditors.TextEdit();
            tableLayoutPanelKeys = new System.Windows.Forms.TableLayoutPanel();
            lblKeysPassword = new DevExpress.XtraEditors.LabelControl();
            lblEncryptionKeyPassword = new LineLabelControl();
            lblKeysPasswordValue = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanelDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblDatabaseUsernameValue.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblDatabasePasswordValue.Properties).BeginInit();
            tableLayoutPanelBrarovan.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblBrarovanUsernameValue.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)lblBrarovanPasswordValue.Properties).BeginInit();
            tableLayoutPanelKeys.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)lblKeysPasswordValue.Properties).BeginInit();
            SuspendLayout();
            // 
            // butOk
            // 
            butOk.Location = new System.Drawing.Point(232, 3);
            // 
            // panelControlFooter
            // 
            panelControlFooter.Location = new System.Drawing.Point(0, 434);
            panelControlFooter.Size = new System.Drawing.Size(424, 33);
            // 
            // butOptions
            // 
            butOptions.Size = new System.Drawing.Size(24, 27);
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Controls.Add(tableLayoutPanel1);
            flowLayoutPanel1.Controls.Add(tableLayoutPanelDatabase);
            flowLayoutPanel1.Controls.Add(tableLayoutPanelBrarovan);
            flowLayoutPanel1.Controls.Add(tableLayoutPanelKeys);
            flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            flowLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(15);
            flowLayoutPanel1.Size = new System.Drawing.Size(424, 414);
            flowLayoutPanel1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(lblBasicInstallPasswordFileInformation, 0, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(18, 18);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(391, 122);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // lblBasicInstallPasswordFileInformation
            // 
            lblBasicInstallPasswordFileInformation.Appearance.Options.UseTextOptions = true;
            lblBasicInstallPasswordFileInformation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            lblBasicInstallPasswordFileInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            lblBasicInstallPasswordFileInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBasicInstallPasswordFileInformation.Location = new System.Drawing.Point(4, 4);
            lblBasicInstallPasswordFileInformation.Name = "lblBasicInstallPasswordFileInformation";
            lblBasicInstallPasswordFileInformation.Padding = new System.Windows.Forms.Padding(10);
            lblBasicInstallPasswordFileInformation.Size = new System.Drawing.Size(383, 114);
            lblBasicInstallPasswordFileInformation.TabIndex = 0;
            // 
            // tableLayoutPanelDatabase
            //
            tableLayoutPanelDatabase.ColumnCount = 2;
            tableLayoutPanelDatabase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanelDatabase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            tableLayoutPanelDatabase.Controls.Add(gbSqlExpressCredentials, 0, 0);
            tableLayoutPanelDatabase.Controls.Add(lblDatabaseUsername, 0, 1);
            tableLayoutPanelDatabase.Controls.Add(lblDatabasePassword, 0, 2);
            tableLayoutPanelDatabase.Controls.Add(lblDatabaseUsernameValue, 1, 1);
            tableLayoutPanelDatabase.Controls.Add(lblDatabasePasswordValue, 1, 2);
            tableLayoutPanelDatabase.Location = new System.Drawing.Point(18, 146);
            tableLayoutPanelDatabase.Name = "tableLayoutPanelDatabase";
            tableLayoutPanelDatabase.RowCount = 3;
            tableLayoutPanelDatabase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelDatabase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelDatabase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelDatabase.Size = new System.Drawing.Size(391, 75);
            tableLayoutPanelDatabase.TabIndex = 0;
            // 
            // gbSqlExpressCredentials
            // 
            gbSqlExpressCredentials.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbSqlExpressCredentials.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 103, 192);
            gbSqlExpressCredentials.Appearance.Options.UseFont = true;
            gbSqlExpressCredentials.Appearance.Options.UseForeColor = true;
            gbSqlExpressCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanelDatabase.SetColumnSpan(gbSqlExpressCredentials, 2);
            gbSqlExpressCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            gbSqlExpressCredentials.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            gbSqlExpressCredentials.LineVisible = true;
            gbSqlExpressCredentials.Location = new System.Drawing.Point(3, 3);
            gbSqlExpressCredentials.Name = "gbSqlExpressCredentials";
            gbSqlExpressCredentials.Size = new System.Drawing.Size(385, 19);
            gbSqlExpressCredentials.TabIndex = 0;
            gbSqlExpressCredentials.Text = "SQL Express Credentials";
            // 
            // lblDatabaseUsername
            // 
            lblDatabaseUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDatabaseUsername.Location = new System.Drawing.Point(3, 28);
            lblDatabaseUsername.Name = "lblDatabaseUsername";
            lblDatabaseUsername.Size = new System.Drawing.Size(111, 19);
            lblDatabaseUsername.TabIndex = 1;
            lblDatabaseUsername.Tag = "[Value]";
            lblDatabaseUsername.Text = "Username";
            // 
            // lblDatabasePassword
            // 
            lblDatabasePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDatabasePassword.Location = new System.Drawing.Point(3, 53);
            lblDatabasePassword.Name = "lblDatabasePassword";
            lblDatabasePassword.Size = new System.Drawing.Size(111, 19);
            lblDatabasePassword.TabIndex = 2;
            lblDatabasePassword.Tag = "[Value]";
            lblDatabasePassword.Text = "Password";
            // 
            // lblDatabaseUsernameValue
            // 
            lblDatabaseUsernameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDatabaseUsernameValue.EditValue = "labelControl4";
            lblDatabaseUsernameValue.Location = new System.Drawing.Point(120, 28);
            lblDatabaseUsernameValue.Name = "lblDatabaseUsernameValue";
            lblDatabaseUsernameValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(56, 126, 196);
            lblDatabaseUsernameValue.Properties.Appearance.Options.UseForeColor = true;
            lblDatabaseUsernameValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblDatabaseUsernameValue.Properties.ReadOnly = true;
            lblDatabaseUsernameValue.Size = new System.Drawing.Size(268, 18);
            lblDatabaseUsernameValue.TabIndex = 3;
            lblDatabaseUsernameValue.Tag = "[Value]";
            // 
            // lblDatabasePasswordValue
            // 
            lblDatabasePasswordValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblDatabasePasswordValue.EditValue = "labelControl6";
            lblDatabasePasswordValue.Location = new System.Drawing.Point(120, 53);
            lblDatabasePasswordValue.Name = "lblDatabasePasswordValue";
            lblDatabasePasswordValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(56, 126, 196);
            lblDatabasePasswordValue.Properties.Appearance.Options.UseForeColor = true;
            lblDatabasePasswordValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblDatabasePasswordValue.Properties.ReadOnly = true;
            lblDatabasePasswordValue.Size = new System.Drawing.Size(268, 18);
            lblDatabasePasswordValue.TabIndex = 4;
            lblDatabasePasswordValue.Tag = "[Value]";
            // 
            // tableLayoutPanelBrarovan
            // 
            tableLayoutPanelBrarovan.ColumnCount = 2;
            tableLayoutPanelBrarovan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanelBrarovan.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            tableLayoutPanelBrarovan.Controls.Add(lblBrarovanUsername, 0, 1);
            tableLayoutPanelBrarovan.Controls.Add(gbBRAROVANAdminCredentials, 0, 0);
            tableLayoutPanelBrarovan.Controls.Add(lblBrarovanPassword, 0, 2);
            tableLayoutPanelBrarovan.Controls.Add(lblBrarovanUsernameValue, 1, 1);
            tableLayoutPanelBrarovan.Controls.Add(lblBrarovanPasswordValue, 1, 2);
            tableLayoutPanelBrarovan.Location = new System.Drawing.Point(18, 227);
            tableLayoutPanelBrarovan.Name = "tableLayoutPanelBrarovan";
            tableLayoutPanelBrarovan.RowCount = 3;
            tableLayoutPanelBrarovan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelBrarovan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelBrarovan.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelBrarovan.Size = new System.Drawing.Size(391, 75);
            tableLayoutPanelBrarovan.TabIndex = 1;
            // 
            // lblBrarovanUsername
            // 
            lblBrarovanUsername.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBrarovanUsername.Location = new System.Drawing.Point(3, 28);
            lblBrarovanUsername.Name = "lblBrarovanUsername";
            lblBrarovanUsername.Size = new System.Drawing.Size(111, 19);
            lblBrarovanUsername.TabIndex = 2;
            lblBrarovanUsername.Tag = "[Value]";
            lblBrarovanUsername.Text = "Username";
            // 
            // gbBRAROVANAdminCredentials
            // 
            gbBRAROVANAdminCredentials.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gbBRAROVANAdminCredentials.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 103, 192);
            gbBRAROVANAdminCredentials.Appearance.Options.UseFont = true;
            gbBRAROVANAdminCredentials.Appearance.Options.UseForeColor = true;
            gbBRAROVANAdminCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanelBrarovan.SetColumnSpan(gbBRAROVANAdminCredentials, 2);
            gbBRAROVANAdminCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            gbBRAROVANAdminCredentials.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            gbBRAROVANAdminCredentials.LineVisible = true;
            gbBRAROVANAdminCredentials.Location = new System.Drawing.Point(3, 3);
            gbBRAROVANAdminCredentials.Name = "gbBRAROVANAdminCredentials";
            gbBRAROVANAdminCredentials.Size = new System.Drawing.Size(385, 19);
            gbBRAROVANAdminCredentials.TabIndex = 0;
            gbBRAROVANAdminCredentials.Text = "BRAROVAN Administrator Credentials";
            // 
            // lblBrarovanPassword
            // 
            lblBrarovanPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBrarovanPassword.Location = new System.Drawing.Point(3, 53);
            lblBrarovanPassword.Name = "lblBrarovanPassword";
            lblBrarovanPassword.Size = new System.Drawing.Size(111, 19);
            lblBrarovanPassword.TabIndex = 3;
            lblBrarovanPassword.Tag = "[Value]";
            lblBrarovanPassword.Text = "Password";
            // 
            // lblBrarovanUsernameValue
            // 
            lblBrarovanUsernameValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBrarovanUsernameValue.EditValue = "labelControl5";
            lblBrarovanUsernameValue.Location = new System.Drawing.Point(120, 28);
            lblBrarovanUsernameValue.Name = "lblBrarovanUsernameValue";
            lblBrarovanUsernameValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(56, 126, 196);
            lblBrarovanUsernameValue.Properties.Appearance.Options.UseForeColor = true;
            lblBrarovanUsernameValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblBrarovanUsernameValue.Properties.ReadOnly = true;
            lblBrarovanUsernameValue.Size = new System.Drawing.Size(268, 18);
            lblBrarovanUsernameValue.TabIndex = 4;
            lblBrarovanUsernameValue.Tag = "[Value]";
            // 
            // lblBrarovanPasswordValue
            // 
            lblBrarovanPasswordValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblBrarovanPasswordValue.EditValue = "labelControl7";
            lblBrarovanPasswordValue.Location = new System.Drawing.Point(120, 53);
            lblBrarovanPasswordValue.Name = "lblBrarovanPasswordValue";
            lblBrarovanPasswordValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(56, 126, 196);
            lblBrarovanPasswordValue.Properties.Appearance.Options.UseForeColor = true;
            lblBrarovanPasswordValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblBrarovanPasswordValue.Properties.ReadOnly = true;
            lblBrarovanPasswordValue.Size = new System.Drawing.Size(268, 18);
            lblBrarovanPasswordValue.TabIndex = 5;
            lblBrarovanPasswordValue.Tag = "[Value]";
            // 
            // tableLayoutPanelKeys
            // 
            tableLayoutPanelKeys.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            tableLayoutPanelKeys.ColumnCount = 2;
            tableLayoutPanelKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            tableLayoutPanelKeys.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            tableLayoutPanelKeys.Controls.Add(lblKeysPassword, 0, 1);
            tableLayoutPanelKeys.Controls.Add(lblEncryptionKeyPassword, 0, 0);
            tableLayoutPanelKeys.Controls.Add(lblKeysPasswordValue, 1, 1);
            tableLayoutPanelKeys.Location = new System.Drawing.Point(18, 308);
            tableLayoutPanelKeys.Name = "tableLayoutPanelKeys";
            tableLayoutPanelKeys.RowCount = 2;
            tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            tableLayoutPanelKeys.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            tableLayoutPanelKeys.Size = new System.Drawing.Size(391, 50);
            tableLayoutPanelKeys.TabIndex = 2;
            // 
            // lblKeysPassword
            // 
            lblKeysPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            lblKeysPassword.Location = new System.Drawing.Point(3, 28);
            lblKeysPassword.Name = "lblKeysPassword";
            lblKeysPassword.Size = new System.Drawing.Size(111, 19);
            lblKeysPassword.TabIndex = 4;
            lblKeysPassword.Tag = "[Value]";
            lblKeysPassword.Text = "Password";
            // 
            // lblEncryptionKeyPassword
            // 
            lblEncryptionKeyPassword.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblEncryptionKeyPassword.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 103, 192);
            lblEncryptionKeyPassword.Appearance.Options.UseFont = true;
            lblEncryptionKeyPassword.Appearance.Options.UseForeColor = true;
            lblEncryptionKeyPassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanelKeys.SetColumnSpan(lblEncryptionKeyPassword, 2);
            lblEncryptionKeyPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            lblEncryptionKeyPassword.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            lblEncryptionKeyPassword.LineVisible = true;
            lblEncryptionKeyPassword.Location = new System.Drawing.Point(3, 3);
            lblEncryptionKeyPassword.Name = "lblEncryptionKeyPassword";
            lblEncryptionKeyPassword.Size = new System.Drawing.Size(385, 19);
            lblEncryptionKeyPassword.TabIndex = 0;
            lblEncryptionKeyPassword.Text = " Encryption Key Password";
            // 
            // lblKeysPasswordValue
            // 
            lblKeysPasswordValue.Dock = System.Windows.Forms.DockStyle.Fill;
            lblKeysPasswordValue.EditValue = "labelControl8";
            lblKeysPasswordValue.Location = new System.Drawing.Point(120, 28);
            lblKeysPasswordValue.Name = "lblKeysPasswordValue";
            lblKeysPasswordValue.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(56, 126, 196);
            lblKeysPasswordValue.Properties.Appearance.Options.UseForeColor = true;
            lblKeysPasswordValue.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            lblKeysPasswordValue.Properties.ReadOnly = true;
            lblKeysPasswordValue.Size = new System.Drawing.Size(268, 18);
            lblKeysPasswordValue.TabIndex = 5;
            lblKeysPasswordValue.Tag = "[Value]";
            // 
            // FrmInstallConfirmation
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            Appearance.Options.UseBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(424, 467);
            Controls.Add(flowLayoutPanel1);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "FrmBasicInstallConfirmation";
            Text = "FrmBasicInstallConfirmation";
            Controls.SetChildIndex(flowLayoutPanel1, 0);
            Controls.SetChildIndex(panelControlFooter, 0);
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanelDatabase.ResumeLayout(false);
            tableLayoutPanelDatabase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblDatabaseUsernameValue.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblDatabasePasswordValue.Properties).EndInit();
            tableLayoutPanelBrarovan.ResumeLayout(false);
            tableLayoutPanelBrarovan.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblBrarovanUsernameValue.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)lblBrarovanPasswordValue.Properties).EndInit();
            tableLayoutPanelKeys.ResumeLayout(false);
            tableLayoutPanelKeys.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)lblKeysPasswordValue.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
