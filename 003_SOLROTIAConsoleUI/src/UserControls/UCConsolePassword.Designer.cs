namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCConsolePassword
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
            this.SOLROTIAConsolePasswordGroup = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gbSOLROTIAConsolePasswordSetup = new DevExpress.XtraEditors.LabelControl();
            this.txtSOLROTIAPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.chkEnablePassword = new DevExpress.XtraEditors.CheckEdit();
            this.lblEnableConsolePassword = new DevExpress.XtraEditors.LabelControl();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.SOLROTIAConsolePasswordGroup)).BeginInit();
            this.SOLROTIAConsolePasswordGroup.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSOLROTIAPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // SOLROTIAConsolePasswordGroup
            // 
            this.SOLROTIAConsolePasswordGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SOLROTIAConsolePasswordGroup.Controls.Add(this.tableLayoutPanel1);
            this.SOLROTIAConsolePasswordGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SOLROTIAConsolePasswordGroup.Location = new System.Drawing.Point(0, 0);
            this.SOLROTIAConsolePasswordGroup.Name = "SOLROTIAConsolePasswordGroup";
            this.SOLROTIAConsolePasswordGroup.ShowCaption = false;
            this.SOLROTIAConsolePasswordGroup.Size = new System.Drawing.Size(577, 311);
            this.SOLROTIAConsolePasswordGroup.TabIndex = 100;
            this.SOLROTIAConsolePasswordGroup.Text = "Daldevel Server Console Password";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.gbSOLROTIAConsolePasswordSetup, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtSOLROTIAPassword, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkEnablePassword, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblEnableConsolePassword, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblConfirmPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtConfirmPassword, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(577, 311);
            this.tableLayoutPanel1.TabIndex = 104;
            // 
            // gbSOLROTIAConsolePasswordSetup
            // 
            this.gbSOLROTIAConsolePasswordSetup.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(104)))), ((int)(((byte)(195)))));
            this.gbSOLROTIAConsolePasswordSetup.Appearance.Options.UseForeColor = true;
            this.gbSOLROTIAConsolePasswordSetup.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.tableLayoutPanel1.SetColumnSpan(this.gbSOLROTIAConsolePasswordSetup, 2);
            this.gbSOLROTIAConsolePasswordSetup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbSOLROTIAConsolePasswordSetup.LineVisible = true;
            this.gbSOLROTIAConsolePasswordSetup.Location = new System.Drawing.Point(13, 13);
            this.gbSOLROTIAConsolePasswordSetup.Name = "gbSOLROTIAConsolePasswordSetup";
            this.gbSOLROTIAConsolePasswordSetup.Size = new System.Drawing.Size(551, 19);
            this.gbSOLROTIAConsolePasswordSetup.TabIndex = 129;
            this.gbSOLROTIAConsolePasswordSetup.Text = "Console Password";
            // 
            // txtSOLROTIAPassword
            // 
            this.txtSOLROTIAPassword.Location = new System.Drawing.Point(213, 64);
            this.txtSOLROTIAPassword.Name = "txtSOLROTIAPassword";
            this.txtSOLROTIAPassword.Properties.PasswordChar = '●';
            this.txtSOLROTIAPassword.Size = new System.Drawing.Size(186, 20);
            this.txtSOLROTIAPassword.TabIndex = 1;
            this.txtSOLROTIAPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPassword.Location = new System.Drawing.Point(13, 64);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(194, 20);
            this.lblPassword.TabIndex = 101;
            this.lblPassword.Text = "Password";
            // 
            // chkEnablePassword
            // 
            this.chkEnablePassword.Location = new System.Drawing.Point(213, 38);
            this.chkEnablePassword.Name = "chkEnablePassword";
            this.chkEnablePassword.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.chkEnablePassword.Properties.Appearance.Options.UseFont = true;
            this.chkEnablePassword.Properties.Appearance.Options.UseTextOptions = true;
            this.chkEnablePassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.chkEnablePassword.Properties.Caption = "";
            this.chkEnablePassword.Size = new System.Drawing.Size(52, 20);
            this.chkEnablePassword.TabIndex = 0;
            this.chkEnablePassword.Tag = "[Value]";
            this.chkEnablePassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblEnableConsolePassword
            // 
            this.lblEnableConsolePassword.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Default;
            this.lblEnableConsolePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblEnableConsolePassword.Location = new System.Drawing.Point(13, 38);
            this.lblEnableConsolePassword.Name = "lblEnableConsolePassword";
            this.lblEnableConsolePassword.Size = new System.Drawing.Size(194, 20);
            this.lblEnableConsolePassword.TabIndex = 103;
            this.lblEnableConsolePassword.Text = "Enable Console Password";
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfirmPassword.Location = new System.Drawing.Point(13, 90);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(194, 20);
            this.lblConfirmPassword.TabIndex = 130;
            this.lblConfirmPassword.Text = "Confirm Password";
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.Location = new System.Drawing.Point(213, 90);
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.Properties.PasswordChar = '●';
            this.txtConfirmPassword.Size = new System.Drawing.Size(186, 20);
            this.txtConfirmPassword.TabIndex = 131;
            this.txtConfirmPassword.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // UCConsolePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SOLROTIAConsolePasswordGroup);
            this.Name = "UCConsolePassword";
            this.Size = new System.Drawing.Size(577, 311);
            ((System.ComponentModel.ISupportInitialize)(this.SOLROTIAConsolePasswordGroup)).EndInit();
            this.SOLROTIAConsolePasswordGroup.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSOLROTIAPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnablePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPassword.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl SOLROTIAConsolePasswordGroup;
        private DevExpress.XtraEditors.CheckEdit chkEnablePassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtSOLROTIAPassword;
        private DevExpress.XtraEditors.LabelControl lblEnableConsolePassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl gbSOLROTIAConsolePasswordSetup;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtConfirmPassword;
    }
}
