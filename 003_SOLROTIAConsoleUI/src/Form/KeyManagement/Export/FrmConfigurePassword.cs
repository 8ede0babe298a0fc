/*
 * Runs one console password operation (set, change or disable) for a single instance, chosen by
 * the action passed to the constructor. The constructor hides the tab headers and shows only the
 * matching page, so the user sees just that page's fields. Every password editor reports edits to
 * one handler, which enables OK only while the visible page's inputs are valid. When the base
 * dialog requests its command, the page's text is packed into PasswordCommandArguments and handed
 * to ConsoleCommandFactory as a config set password command.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.Common.Business.Response;

namespace SOLROTIA.Console.UI.Form.KeyManagement.Export
{
    public class FrmConfigurePassword : FrmBaseCommandDialog
    {
        /// <summary>
        /// Fixed at construction; it selects the visible page, the validation rule, the focused
        /// field and the argument shape, so all four always agree.
        /// </summary>
        private readonly ConsolePasswordAction action;

        public FrmConfigurePassword(InstanceSummary instanceSummary, ConsolePasswordAction action)
        {
            this.InstanceSummary = instanceSummary;
            this.action = action;

            // Must follow the assignment of action, because SetPasswordTab switches on it; the tab
            // controls it touches must already exist from InitializeComponent.
            this.SetPasswordTab();
        }

        /// <summary>
        /// Only its Id is read, passed as SOLROTIAPath for every action.
        /// </summary>
        public InstanceSummary InstanceSummary { get; set; }

        protected override IConsoleCommand GetConsoleCommand()
        {
            PasswordCommandArguments arguments = this.ToPasswordCommandArguments();
            return ConsoleCommandFactory.Get(CLICommand.ConfigSetPassword, arguments);
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            this.InitializeComponent();
            this.HeaderLogo = ImageResources.GetSvgLargeImage(SvgNames.SOLROTIA, ImagePaletteType.Active);
            // Sets the initial OK state once the editors exist; with all fields empty, each known
            // action yields false, so OK starts disabled.
            UpdateControlState();
        }

        /// <summary>
        /// Uses ordinal string equality for confirmations, so case matters: set with "Abc" and
        /// "Abc" passes, while "Abc" and "abc" fails, as does an empty password even when the
        /// confirmation is also empty. Change needs both the current and the new password filled
        /// and the confirmation to match the new one. Disable only needs the current password. Any
        /// other action returns false, so OK stays disabled.
        /// </summary>
        private bool CanDoAction()
        {
            switch(this.action)
            {
                case ConsolePasswordAction.SetPassword:
                    return this.txtSetPasswordPassword.HasValue() && this.txtSetPasswordPassword.Text == this.txtSetPasswordConfirmPassword.Text;

                case ConsolePasswordAction.ChangePassword:
                    return (this.txtChangePasswordPassword.HasValue() && 
                        this.txtChangePasswordNew.HasValue() && 
                        this.txtChangePasswordNew.Text == this.txtChangePasswordConfirm.Text);

                case ConsolePasswordAction.DisablePassword:
                    return this.txtDisablePasswordPassword.HasValue();

                default:
                    return false;
            }
        }

        /// <summary>
        /// Shared by all six password editors, so every keystroke rechecks the whole page.
        /// </summary>
        private void EditValue_EditValueChanged(object sender, EventArgs e)
        {
            this.UpdateControlState();
        }

        /// <summary>
        /// Puts the caret in the first field of whichever page SetPasswordTab made visible.
        /// </summary>
        private void FrmConfigurePassword_Shown(object sender, EventArgs e)
        {
            switch(this.action)
            {
                case ConsolePasswordAction.SetPassword:
                    this.txtSetPasswordPassword.Focus();
                    break;

                case ConsolePasswordAction.ChangePassword:
                    this.txtChangePasswordPassword.Focus();
                    break;

                case ConsolePasswordAction.DisablePassword:
                    this.txtDisablePasswordPassword.Focus();
                    break;
            }
        }

        private void SetPasswordTab()
        {
            // With headers hidden, the user cannot switch to another page; the page selected below
            // is the only reachable one.
            this.xtraTabControlPassword.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.xtraTabControlPassword.Dock = DockStyle.Fill;

            switch(this.action)
            {
                case ConsolePasswordAction.SetPassword:
                    this.HeaderText = UIResources.butSetConsolePassword;
                    this.xtraTabPageChangePassword.PageVisible = false;
                    this.xtraTabPageDisablePassword.PageVisible = false;
                    this.xtraTabPageSetPassword.PageVisible = true;
                    this.xtraTabControlPassword.SelectedTabPage = this.xtraTabPageSetPassword;
                    break;

                case ConsolePasswordAction.ChangePassword:
                    this.HeaderText = UIResources.butChangeConsolePassword;
                    this.xtraTabPageChangePassword.PageVisible = true;
                    this.xtraTabPageDisablePassword.PageVisible = false;
                    this.xtraTabPageSetPassword.PageVisible = false;
                    this.xtraTabControlPassword.SelectedTabPage = this.xtraTabPageChangePassword;
                    break;

                case ConsolePasswordAction.DisablePassword:
                    this.HeaderText = UIResources.butDisableConsolePassword;
                    this.xtraTabPageChangePassword.PageVisible = false;
                    this.xtraTabPageDisablePassword.PageVisible = true;
                    this.xtraTabPageSetPassword.PageVisible = false;
                    this.xtraTabControlPassword.SelectedTabPage = this.xtraTabPageDisablePassword;
                    break;
            }
        }

        /// <summary>
        /// Every variant sets Verbose. Set sends only the new Password. Change sends the current
        /// password as ConsolePassword and the new one as Password. Disable sends the current
        /// password with DisablePassword set. Any other action yields null.
        /// </summary>
        private PasswordCommandArguments ToPasswordCommandArguments()
        {
            switch(this.action)
            {
                case ConsolePasswordAction.SetPassword:
                    return new PasswordCommandArguments
                    {
                        Verbose = true,
                        SOLROTIAPath = this.InstanceSummary.Id,
                        DisablePassword = false,
                        Password = this.txtSetPasswordPassword.Text
                    };

                case ConsolePasswordAction.ChangePassword:
                    return new PasswordCommandArguments
                    {
                        Verbose = true,
                        SOLROTIAPath = this.InstanceSummary.Id,
                        DisablePassword = false,
                        ConsolePassword = this.txtChangePasswordPassword.Text,
                        Password = this.txtChangePasswordNew.Text
                    };

                case ConsolePasswordAction.DisablePassword:
                    return new PasswordCommandArguments
                    {
                        Verbose = true,
                        SOLROTIAPath = this.InstanceSummary.Id,
                        DisablePassword = true,
                        ConsolePassword = this.txtDisablePasswordPassword.Text
                    };

                default:
                    return null;
            }
        }

        private void UpdateControlState()
        {
            this.butOk.Enabled = this.CanDoAction();
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed when set; the DevExpress controls are released through
            // the base Dispose.
            if(disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelControlFooter and butOptions are not created here; this method only resizes them,
        /// so they must already exist from the base dialog. The final SetChildIndex calls move the
        /// tab control to the front so its Fill docking takes the space left above the footer.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmConfigurePassword));
            this.lblPassword1 = new DevExpress.XtraEditors.LabelControl();
            this.txtChangePasswordPassword = new DevExpress.XtraEditors.TextEdit();
            this.xtraTabControlPassword = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageSetPassword = new DevExpress.XtraTab.XtraTabPage();
            this.txtSetPasswordConfirmPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtSetPasswordPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageChangePassword = new DevExpress.XtraTab.XtraTabPage();
            this.txtChangePasswordConfirm = new DevExpress.XtraEditors.TextEdit();
            this.lblConfirmPassword1 = new DevExpress.XtraEditors.LabelControl();
            this.txtChangePasswordNew = new DevExpress.XtraEditors.TextEdit();
            this.lblNewPassword = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPageDisablePassword = new DevExpress.XtraTab.XtraTabPage();
            this.txtDisablePasswordPassword = new DevExpress.XtraEditors.TextEdit();
            this.lblPassword2 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChangePasswordPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlPassword)).BeginInit();
            this.xtraTabControlPassword.SuspendLayout();
            this.xtraTabPageSetPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSetPasswordConfirmPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSetPasswordPassword.Properties)).BeginInit();
            this.xtraTabPageChangePassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChangePasswordConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChangePasswordNew.Properties)).BeginInit();
            this.xtraTabPageDisablePassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisablePasswordPassword.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 225);
            this.panelControlFooter.Size = new System.Drawing.Size(455, 33);
            // 
            // butOptions
            // 
            this.butOptions.Size = new System.Drawing.Size(24, 23);
            // 
            // lblPassword1
            // 
            this.lblPassword1.Location = new System.Drawing.Point(24, 24);
            this.lblPassword1.Name = "lblPassword1";
            this.lblPassword1.Size = new System.Drawing.Size(46, 13);
            this.lblPassword1.TabIndex = 15;
            this.lblPassword1.Text = "Password";
            // 
            // txtChangePasswordPassword
            // 
            this.txtChangePasswordPassword.Location = new System.Drawing.Point(152, 21);
            this.txtChangePasswordPassword.Name = "txtChangePasswordPassword";
            this.txtChangePasswordPassword.Properties.PasswordChar = '●';
            this.txtChangePasswordPassword.Size = new System.Drawing.Size(199, 20);
            this.txtChangePasswordPassword.TabIndex = 0;
            this.txtChangePasswordPassword.EditValueChanged += new EventHandler(this.EditValue_EditValueChanged);
            // 
            // xtraTabControlPassword
            // 
            this.xtraTabControlPassword.Dock = DockStyle.Fill;
            this.xtraTabControlPassword.Location = new System.Drawing.Point(0, 53);
            this.xtraTabControlPassword.Name = "xtraTabControlPassword";
            this.xtraTabControlPassword.SelectedTabPage = this.xtraTabPageSetPassword;
            this.xtraTabControlPassword.Size = new System.Drawing.Size(455, 172);
            this.xtraTabControlPassword.TabIndex = 20;
            this.xtraTabControlPassword.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xtraTabPageSetPassword, this.xtraTabPageChangePassword, this.xtraTabPageDisablePassword });
            this.xtraTabControlPassword.Tag = "[Value]";
            // 
            // xtraTabPageSetPassword
            // 
            this.xtraTabPageSetPassword.Controls.Add(this.txtSetPasswordConfirmPassword);
            this.xtraTabPageSetPassword.Controls.Add(this.lblConfirmPassword);
            this.xtraTabPageSetPassword.Controls.Add(this.txtSetPasswordPassword);
            this.xtraTabPageSetPassword.Controls.Add(this.lblPassword);
            this.xtraTabPageSetPassword.Name = "xtraTabPageSetPassword";
            this.xtraTabPageSetPassword.Size = new System.Drawing.Size(453, 147);
            this.xtraTabPageSetPassword.Tag = "[Value]";
            this.xtraTabPageSetPassword.Text = "Set Console Password";
            // 
            // txtSetPasswordConfirmPassword
            // 
            this.txtSetPasswordConfirmPassword.Location = new System.Drawing.Point(152, 51);
            this.txtSetPasswordConfirmPassword.Name = "txtSetPasswordConfirmPassword";
            this.txtSetPasswordConfirmPassword.Properties.PasswordChar = '●';
            this.txtSetPasswordConfirmPassword.Size = new System.Drawing.Size(199, 20);
            this.txtSetPasswordConfirmPassword.TabIndex = 1;
            this.txtSetPasswordConfirmPassword.EditValueChanged += new EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblConfirmPassword
            // 
            this.lblConfirmPassword.Location = new System.Drawing.Point(24, 54);
            this.lblConfirmPassword.Name = "lblConfirmPassword";
            this.lblConfirmPassword.Size = new System.Drawing.Size(125, 13);
            this.lblConfirmPassword.TabIndex = 22;
            this.lblConfirmPassword.Text = "Confirmer le mot de passe";
            // 
            // txtSetPasswordPassword
            // 
            this.txtSetPasswordPassword.Location = new System.Drawing.Point(152, 21);
            this.txtSetPasswordPassword.Name = "txtSetPasswordPassword";
            this.txtSetPasswordPassword.Properties.PasswordChar = '●';
            this.txtSetPasswordPassword.Size = new System.Drawing.Size(199, 20);
            this.txtSetPasswordPassword.TabIndex = 0;
            this.txtSetPasswordPassword.EditValueChanged += new EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(24, 24);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(46, 13);
            this.lblPassword.TabIndex = 22;
            this.lblPassword.Text = "Password";
            // 
            // xtraTabPageChangePassword
            // 
            this.xtraTabPageChangePassword.Controls.Add(this.txtChangePasswordConfirm);
            this.xtraTabPageChangePassword.Controls.Add(this.lblConfirmPassword1);
            this.xtraTabPageChangePassword.Controls.Add(this.txtChangePasswordNew);
            this.xtraTabPageChangePassword.Controls.Add(this.lblNewPassword);
            this.xtraTabPageChangePassword.Controls.Add(this.txtChangePasswordPassword);
            this.xtraTabPageChangePassword.Controls.Add(this.lblPassword1);
            this.xtraTabPageChangePassword.Name = "xtraTabPageChangePassword";
            this.xtraTabPageChangePassword.Size = new System.Drawing.Size(453, 147);
            this.xtraTabPageChangePassword.Tag = "[Value]";
            this.xtraTabPageChangePassword.Text = "Change Console Password";
            // 
            // txtChangePasswordConfirm
            // 
            this.txtChangePasswordConfirm.Location = new System.Drawing.Point(152, 81);
            this.txtChangePasswordConfirm.Name = "txtChangePasswordConfirm";
            this.txtChangePasswordConfirm.Properties.PasswordChar = '●';
            this.txtChangePasswordConfirm.Size = new System.Drawing.Size(199, 20);
            this.txtChangePasswordConfirm.TabIndex = 2;
            this.txtChangePasswordConfirm.EditValueChanged += new EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblConfirmPassword1
            // 
            this.lblConfirmPassword1.Location = new System.Drawing.Point(24, 84);
            this.lblConfirmPassword1.Name = "lblConfirmPassword1";
            this.lblConfirmPassword1.Size = new System.Drawing.Size(86, 13);
            this.lblConfirmPassword1.TabIndex = 25;
            this.lblConfirmPassword1.Text = "Confirm Password";
            // 
            // txtChangePasswordNew
            // 
            this.txtChangePasswordNew.Location = new System.Drawing.Point(152, 51);
            this.txtChangePasswordNew.Name = "txtChangePasswordNew";
            this.txtChangePasswordNew.Properties.PasswordChar = '●';
            this.txtChangePasswordNew.Size = new System.Drawing.Size(199, 20);
            this.txtChangePasswordNew.TabIndex = 1;
            this.txtChangePasswordNew.EditValueChanged += new EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblNewPassword
            // 
            this.lblNewPassword.Location = new System.Drawing.Point(24, 54);
            this.lblNewPassword.Name = "lblNewPassword";
            this.lblNewPassword.Size = new System.Drawing.Size(70, 13);
            this.lblNewPassword.TabIndex = 26;
            this.lblNewPassword.Text = "New Password";
            // 
            // xtraTabPageDisablePassword
            // 
            this.xtraTabPageDisablePassword.Controls.Add(this.txtDisablePasswordPassword);
            this.xtraTabPageDisablePassword.Controls.Add(this.lblPassword2);
            this.xtraTabPageDisablePassword.Name = "xtraTabPageDisablePassword";
            this.xtraTabPageDisablePassword.Size = new System.Drawing.Size(453, 147);
            this.xtraTabPageDisablePassword.Tag = "[Value]";
            this.xtraTabPageDisablePassword.Text = "Disable Console Password";
            // 
            // txtDisablePasswordPassword
            // 
            this.txtDisablePasswordPassword.Location = new System.Drawing.Point(152, 20);
            this.txtDisablePasswordPassword.Name = "txtDisablePasswordPassword";
            this.txtDisablePasswordPassword.Properties.PasswordChar = '●';
            this.txtDisablePasswordPassword.Size = new System.Drawing.Size(199, 20);
            this.txtDisablePasswordPassword.TabIndex = 0;
            this.txtDisablePasswordPassword.EditValueChanged += new EventHandler(this.EditValue_EditValueChanged);
            // 
            // lblPassword2
            // 
            this.lblPassword2.Location = new System.Drawing.Point(24, 24);
            this.lblPassword2.Name = "lblPassword2";
            this.lblPassword2.Size = new System.Drawing.Size(46, 13);
            this.lblPassword2.TabIndex = 17;
            this.lblPassword2.Text = "Password";
            // 
            // FrmConfigurePassword
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 258);
            this.Controls.Add(this.xtraTabControlPassword);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("FrmConfigurePassword.IconOptions.Icon")));
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("FrmConfigurePassword.IconOptions.Image")));
            this.MinimumSize = new System.Drawing.Size(457, 290);
            this.Name = "FrmConfigurePassword";
            this.Text = "Console Password";
            this.Shown += new System.EventHandler(this.FrmConfigurePassword_Shown);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.xtraTabControlPassword, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChangePasswordPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControlPassword)).EndInit();
            this.xtraTabControlPassword.ResumeLayout(false);
            this.xtraTabPageSetPassword.ResumeLayout(false);
            this.xtraTabPageSetPassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSetPasswordConfirmPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSetPasswordPassword.Properties)).EndInit();
            this.xtraTabPageChangePassword.ResumeLayout(false);
            this.xtraTabPageChangePassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtChangePasswordConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtChangePasswordNew.Properties)).EndInit();
            this.xtraTabPageDisablePassword.ResumeLayout(false);
            this.xtraTabPageDisablePassword.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDisablePasswordPassword.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblPassword1;
        private DevExpress.XtraEditors.TextEdit txtChangePasswordPassword;
        private DevExpress.XtraTab.XtraTabControl xtraTabControlPassword;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageSetPassword;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageChangePassword;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageDisablePassword;
        private DevExpress.XtraEditors.TextEdit txtSetPasswordConfirmPassword;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword;
        private DevExpress.XtraEditors.TextEdit txtSetPasswordPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.TextEdit txtChangePasswordConfirm;
        private DevExpress.XtraEditors.LabelControl lblConfirmPassword1;
        private DevExpress.XtraEditors.TextEdit txtChangePasswordNew;
        private DevExpress.XtraEditors.LabelControl lblNewPassword;
        private DevExpress.XtraEditors.TextEdit txtDisablePasswordPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword2;
    }
}
