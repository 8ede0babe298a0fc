namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCSchedulerParameters
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblServiceAccount = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.rbPredefinedAccount = new DevExpress.XtraEditors.CheckEdit();
            this.cbxPredefinedAccount = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbThisAccount = new DevExpress.XtraEditors.CheckEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbPredefinedAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPredefinedAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbThisAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblServiceAccount, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbPredefinedAccount, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbxPredefinedAccount, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.rbThisAccount, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtUserName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmPassword, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPassword, 1, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(417, 153);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblServiceAccount
            // 
            this.lblServiceAccount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblServiceAccount, 2);
            this.lblServiceAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServiceAccount.LineVisible = true;
            this.lblServiceAccount.Location = new System.Drawing.Point(3, 3);
            this.lblServiceAccount.Name = "lblServiceAccount";
            this.lblServiceAccount.Size = new System.Drawing.Size(411, 13);
            this.lblServiceAccount.TabIndex = 0;
            this.lblServiceAccount.Text = "Service Account";
            // 
            // rbPredefinedAccount
            // 
            this.rbPredefinedAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbPredefinedAccount.Location = new System.Drawing.Point(3, 22);
            this.rbPredefinedAccount.Name = "rbPredefinedAccount";
            this.rbPredefinedAccount.Properties.Caption = "Predefined Account";
            this.rbPredefinedAccount.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton02;
            this.rbPredefinedAccount.Properties.RadioGroupIndex = 1;
            this.rbPredefinedAccount.Size = new System.Drawing.Size(144, 20);
            this.rbPredefinedAccount.TabIndex = 1;
            this.rbPredefinedAccount.CheckedChanged += new System.EventHandler(this.RBAccounts_CheckedChanged);
            // 
            // cbxPredefinedAccount
            // 
            this.cbxPredefinedAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxPredefinedAccount.Location = new System.Drawing.Point(153, 22);
            this.cbxPredefinedAccount.Name = "cbxPredefinedAccount";
            this.cbxPredefinedAccount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbxPredefinedAccount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxPredefinedAccount.Size = new System.Drawing.Size(261, 20);
            this.cbxPredefinedAccount.TabIndex = 2;
            this.cbxPredefinedAccount.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // rbThisAccount
            // 
            this.rbThisAccount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbThisAccount.Location = new System.Drawing.Point(3, 48);
            this.rbThisAccount.Name = "rbThisAccount";
            this.rbThisAccount.Properties.Caption = "This Account";
            this.rbThisAccount.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton02;
            this.rbThisAccount.Properties.RadioGroupIndex = 1;
            this.rbThisAccount.Size = new System.Drawing.Size(144, 20);
            this.rbThisAccount.TabIndex = 3;
            this.rbThisAccount.CheckedChanged += new System.EventHandler(this.RBAccounts_CheckedChanged);
            // 
            // txtUserName
            // 
            this.txtUserName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtUserName.Location = new System.Drawing.Point(153, 48);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(261, 20);
            this.txtUserName.TabIndex = 4;
            this.txtUserName.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Location = new System.Drawing.Point(3, 74);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.lblPassword.Size = new System.Drawing.Size(144, 20);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPassword.Location = new System.Drawing.Point(153, 74);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Properties.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(261, 20);
            this.txtPassword.TabIndex = 6;
            this.txtPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfirmPassword.Location = new System.Drawing.Point(3, 100);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Padding = new System.Windows.Forms.Padding(18, 0, 0, 0);
            this.lblConfirmPassword.Size = new System.Drawing.Size(144, 20);
            this.lblConfirmPassword.TabIndex = 7;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtConfirmPassword.Location = new System.Drawing.Point(153, 100);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Properties.PasswordChar = '*';
            this.txtConfirmPassword.Properties.UseSystemPasswordChar = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size(261, 20);
            this.txtConfirmPassword.TabIndex = 8;
            this.txtConfirmPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // UCSchedulerParameters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCSchedulerParameters";
            this.Size = new System.Drawing.Size(417, 153);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbPredefinedAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxPredefinedAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbThisAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblServiceAccount;
        private DevExpress.XtraEditors.CheckEdit rbPredefinedAccount;
        private DevExpress.XtraEditors.ComboBoxEdit cbxPredefinedAccount;
        private DevExpress.XtraEditors.CheckEdit rbThisAccount;
        private DevExpress.XtraEditors.TextEdit txtUserName;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
    }
}
