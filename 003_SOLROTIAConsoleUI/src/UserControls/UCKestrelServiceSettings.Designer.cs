namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCKestrelServiceSettings
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCKestrelServiceSettings));
            pnlInformation = new DevExpress.XtraEditors.PanelControl();
            imgInformation = new System.Windows.Forms.PictureBox();
            KestrelServiceConfigurationInformations = new DevExpress.XtraEditors.LabelControl();
            rbThisAccount = new DevExpress.XtraEditors.CheckEdit();
            lblServiceAccount = new Controls.LineLabelControl();
            rbPredefinedAccount = new DevExpress.XtraEditors.CheckEdit();
            txtUserName = new DevExpress.XtraEditors.TextEdit();
            txtPassword = new DevExpress.XtraEditors.TextEdit();
            txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            lblPassword = new DevExpress.XtraEditors.LabelControl();
            lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            cbxPredefinedAccount = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)pnlInformation).BeginInit();
            pnlInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)imgInformation).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbThisAccount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rbPredefinedAccount.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtUserName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtConfirmPassword.Properties).BeginInit();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbxPredefinedAccount.Properties).BeginInit();
            SuspendLayout();
            // 
            // pnlInformation
            // 
            pnlInformation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            pnlInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlInformation.Controls.Add(imgInformation);
            pnlInformation.Controls.Add(KestrelServiceConfigurationInformations);
            pnlInformation.Dock = System.Windows.Forms.DockStyle.Top;
            pnlInformation.Location = new System.Drawing.Point(0, 0);
            pnlInformation.Name = "pnlInformation";
            pnlInformation.Size = new System.Drawing.Size(586, 60);
            pnlInformation.TabIndex = 1;
            // 
            // imgInformation
            // 
            imgInformation.Location = new System.Drawing.Point(0, 0);
            imgInformation.Name = "imgInformation";
            imgInformation.Size = new System.Drawing.Size(36, 40);
            imgInformation.TabIndex = 0;
            imgInformation.TabStop = false;
            // 
            // KestrelServiceConfigurationInformations
            // 
            KestrelServiceConfigurationInformations.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            KestrelServiceConfigurationInformations.Appearance.Options.UseTextOptions = true;
            KestrelServiceConfigurationInformations.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            KestrelServiceConfigurationInformations.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            KestrelServiceConfigurationInformations.Location = new System.Drawing.Point(42, 3);
            KestrelServiceConfigurationInformations.Name = "KestrelServiceConfigurationInformations";
            KestrelServiceConfigurationInformations.Size = new System.Drawing.Size(539, 39);
            KestrelServiceConfigurationInformations.TabIndex = 0;
            KestrelServiceConfigurationInformations.Tag = "[Value]";
            KestrelServiceConfigurationInformations.Text = Daldevel.RemoteDesktopManager.Properties.MsgResources.KestrelServiceConfigurationInformations;
            // 
            // rbThisAccount
            // 
            rbThisAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            rbThisAccount.Location = new System.Drawing.Point(3, 48);
            rbThisAccount.Name = "rbThisAccount";
            rbThisAccount.Properties.Caption = "This Account";
            rbThisAccount.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton02;
            rbThisAccount.Properties.RadioGroupIndex = 1;
            rbThisAccount.Size = new System.Drawing.Size(194, 20);
            rbThisAccount.TabIndex = 1;
            rbThisAccount.TabStop = false;
            rbThisAccount.CheckedChanged += RBAccounts_CheckedChanged;
            // 
            // lblServiceAccount
            // 
            lblServiceAccount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tableLayoutPanel1.SetColumnSpan(lblServiceAccount, 2);
            lblServiceAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            lblServiceAccount.LineColor = System.Drawing.Color.FromArgb(160, 160, 160);
            lblServiceAccount.LineVisible = true;
            lblServiceAccount.Location = new System.Drawing.Point(3, 3);
            lblServiceAccount.Name = "lblServiceAccount";
            lblServiceAccount.Size = new System.Drawing.Size(580, 13);
            lblServiceAccount.TabIndex = 0;
            lblServiceAccount.Text = "Service Account";
            // 
            // rbPredefinedAccount
            // 
            rbPredefinedAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            rbPredefinedAccount.Location = new System.Drawing.Point(3, 22);
            rbPredefinedAccount.Name = "rbPredefinedAccount";
            rbPredefinedAccount.Properties.Caption = "Prefinied Account";
            rbPredefinedAccount.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton02;
            rbPredefinedAccount.Properties.RadioGroupIndex = 1;
            rbPredefinedAccount.Size = new System.Drawing.Size(194, 20);
            rbPredefinedAccount.TabIndex = 2;
            rbPredefinedAccount.TabStop = false;
            rbPredefinedAccount.CheckedChanged += RBAccounts_CheckedChanged;
            // 
            // txtUserName
            // 
            txtUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtUserName.Location = new System.Drawing.Point(203, 48);
            txtUserName.Name = "txtUserName";
            txtUserName.Size = new System.Drawing.Size(380, 20);
            txtUserName.TabIndex = 4;
            txtUserName.EditValueChanged += Controls_EditValueChanged;
            // 
            // txtPassword
            // 
            txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            txtPassword.Location = new System.Drawing.Point(203, 74);
            txtPassword.Name = "txtPassword";
            txtPassword.Properties.PasswordChar = '*';
            txtPassword.Properties.UseSystemPasswordChar = true;
            txtPassword.Size = new System.Drawing.Size(380, 20);
            txtPassword.TabIndex = 5;
            txtPassword.EditValueChanged += Controls_EditValueChanged;
            // 
            // txtConfirmPassword
            // 
            txtConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            txtConfirmPassword.Location = new System.Drawing.Point(203, 100);
            txtConfirmPassword.Name = "txtConfirmPassword";
            txtConfirmPassword.Properties.PasswordChar = '*';
            txtConfirmPassword.Properties.UseSystemPasswordChar = true;
            txtConfirmPassword.Size = new System.Drawing.Size(380, 20);
            txtConfirmPassword.TabIndex = 6;
            txtConfirmPassword.EditValueChanged += Controls_EditValueChanged;
            // 
            // lblPassword
            // 
            lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            lblPassword.Location = new System.Drawing.Point(3, 74);
            lblPassword.Name = "lblPassword";
            lblPassword.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
            lblPassword.Size = new System.Drawing.Size(194, 20);
            lblPassword.TabIndex = 7;
            lblPassword.Text = "Password";
            // 
            // lblConfirmPassword
            // 
            lblConfirmPassword.Dock = System.Windows.Forms.DockStyle.Top;
            lblConfirmPassword.Location = new System.Drawing.Point(3, 100);
            lblConfirmPassword.Name = "lblConfirmPassword";
            lblConfirmPassword.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
            lblConfirmPassword.Size = new System.Drawing.Size(104, 13);
            lblConfirmPassword.TabIndex = 8;
            lblConfirmPassword.Text = "Confirm Password";
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(rbThisAccount, 0, 2);
            tableLayoutPanel1.Controls.Add(lblServiceAccount, 0, 0);
            tableLayoutPanel1.Controls.Add(rbPredefinedAccount, 0, 1);
            tableLayoutPanel1.Controls.Add(cbxPredefinedAccount, 1, 1);
            tableLayoutPanel1.Controls.Add(txtUserName, 1, 2);
            tableLayoutPanel1.Controls.Add(txtPassword, 1, 3);
            tableLayoutPanel1.Controls.Add(txtConfirmPassword, 1, 4);
            tableLayoutPanel1.Controls.Add(lblPassword, 0, 3);
            tableLayoutPanel1.Controls.Add(lblConfirmPassword, 0, 4);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 60);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 5;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(586, 145);
            tableLayoutPanel1.TabIndex = 4;
            // 
            // cbxPredefinedAccount
            // 
            cbxPredefinedAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            cbxPredefinedAccount.Location = new System.Drawing.Point(203, 22);
            cbxPredefinedAccount.Name = "cbxPredefinedAccount";
            cbxPredefinedAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbxPredefinedAccount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxPredefinedAccount.Size = new System.Drawing.Size(380, 20);
            cbxPredefinedAccount.TabIndex = 3;
            cbxPredefinedAccount.EditValueChanged += Controls_EditValueChanged;
            // 
            // UCKestrelServiceSettings
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Controls.Add(pnlInformation);
            Name = "UCKestrelServiceSettings";
            Size = new System.Drawing.Size(586, 205);
            ((System.ComponentModel.ISupportInitialize)pnlInformation).EndInit();
            pnlInformation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)imgInformation).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbThisAccount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)rbPredefinedAccount.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtUserName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtConfirmPassword.Properties).EndInit();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbxPredefinedAccount.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlInformation;
        private System.Windows.Forms.PictureBox imgInformation;
        private DevExpress.XtraEditors.LabelControl KestrelServiceConfigurationInformations;
        private DevExpress.XtraEditors.CheckEdit rbThisAccount;
        private Controls.LineLabelControl lblServiceAccount;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit rbPredefinedAccount;
        private DevExpress.XtraEditors.ComboBoxEdit cbxPredefinedAccount;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
    }
}
