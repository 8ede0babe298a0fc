/*
 * A dialog that sets, changes or disables the console password of one instance, with the action
 * fixed when the dialog is built. The constructor shows only the matching tab page, with its
 * header hidden. Every text box raises EditValueChanged, which re-checks the inputs and enables or
 * disables OK. GetConsoleCommand turns the visible page's fields plus the instance's Id and type
 * into PasswordCommandArguments for a ConfigSetPassword command.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static Daldevel.RemoteDesktopManager.Managers.ImageResources;

namespace SOLROTIA.Console.UI.Form
{
    public class FrmConfigurePassword : FrmBaseCommandDialog
    {
        /// <summary>
        /// Decides which page is shown, which fields are validated, which field gets focus and
        /// which arguments are built. It is readonly, so it never changes for the dialog's
        /// lifetime.
        /// </summary>
        private readonly ConsolePasswordAction action;
        private IContainer components;
        private LabelControl lblPassword1;
        private TextEdit txtChangePasswordPassword;
        private XtraTabControl xtraTabControlPassword;
        private XtraTabPage xtraTabPageSetPassword;
        private XtraTabPage xtraTabPageChangePassword;
        private XtraTabPage xtraTabPageDisablePassword;
        private TextEdit txtSetPasswordConfirmPassword;
        private LabelControl lblConfirmPassword;
        private TextEdit txtSetPasswordPassword;
        private LabelControl lblPassword;
        private TextEdit txtChangePasswordConfirm;
        private LabelControl lblConfirmPassword1;
        private TextEdit txtChangePasswordNew;
        private LabelControl lblNewPassword;
        private TextEdit txtDisablePasswordPassword;
        private LabelControl lblPassword2;

        public FrmConfigurePassword(IInstanceSummary instanceSummary, ConsolePasswordAction action)
        {
            InstanceSummary = instanceSummary;
            this.action = action;

            // SetPasswordTab touches designer controls, so it relies on InitializeComponent having
            // already run through OnInitializingComponent.
            SetPasswordTab();
        }


        /// <summary>
        /// Its Id is sent as SOLROTIAPath and its InstanceType is copied into every argument set.
        /// </summary>
        public IInstanceSummary InstanceSummary { get; set; }


        protected override IConsoleCommand GetConsoleCommand()
        {
            var args = ToPasswordCommandArguments();
            // All three actions use the same ConfigSetPassword command. The arguments tell them
            // apart through DisablePassword and whether ConsolePassword or Password is filled.
            return ConsoleCommandFactory.Get(Enums.CLICommand.ConfigSetPassword, args);
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            HeaderLogo = GetSvgLargeImage("SOLROTIA");
            // Evaluated once here so OK reflects the empty fields before the user types anything.
            UpdateControlState();
        }

        /// <summary>
        /// Set needs a password that passes HasValue and matches its confirmation: "abc"/"abc"
        /// enables OK, while "abc"/"ab" does not. Change needs the current and new passwords both
        /// to have values, and the new one to equal its confirmation; the current password is not
        /// compared with anything here. Disable needs only the current password. Any other action
        /// value keeps OK disabled.
        /// </summary>
        private bool CanDoAction()
        {
            switch (action)
            {
                case ConsolePasswordAction.SetPassword:
                    return txtSetPasswordPassword.HasValue() && txtSetPasswordPassword.Text == txtSetPasswordConfirmPassword.Text;
                case ConsolePasswordAction.ChangePassword:
                    return txtChangePasswordPassword.HasValue() && txtChangePasswordNew.HasValue() && txtChangePasswordNew.Text == txtChangePasswordConfirm.Text;
                case ConsolePasswordAction.DisablePassword:
                    return txtDisablePasswordPassword.HasValue();
                default:
                    return false;
            }
        }


        private void EditValue_EditValueChanged(object sender, EventArgs e)
        {
            UpdateControlState();
        }

        /// <summary>
        /// Focus is set on Shown, once the form is visible, and goes to the first field of
        /// whichever page is showing.
        /// </summary>
        private void FrmConfigurePassword_Shown(object sender, EventArgs e)
        {
            switch (action)
            {
                case ConsolePasswordAction.SetPassword:
                    txtSetPasswordPassword.Focus();
                    break;
                case ConsolePasswordAction.ChangePassword:
                    txtChangePasswordPassword.Focus();
                    break;
                case ConsolePasswordAction.DisablePassword:
                    txtDisablePasswordPassword.Focus();
                    break;
            }
        }

        private void SetPasswordTab()
        {
            // With headers hidden and only one page visible, the user cannot switch to another
            // action.
            xtraTabControlPassword.ShowTabHeader = DefaultBoolean.False;
            xtraTabControlPassword.Dock = DockStyle.Fill;
            switch (action)
            {
                case ConsolePasswordAction.SetPassword:
                    HeaderText = global::Daldevel.RemoteDesktopManager.Properties.UIResources.lblSetConsolePassword;
                    xtraTabPageChangePassword.PageVisible = false;
                    xtraTabPageDisablePassword.PageVisible = false;
                    xtraTabPageSetPassword.PageVisible = true;
                    xtraTabControlPassword.SelectedTabPage = xtraTabPageSetPassword;
                    break;
                case ConsolePasswordAction.ChangePassword:
                    HeaderText = global::Daldevel.RemoteDesktopManager.Properties.UIResources.lblChangeConsolePassword;
                    xtraTabPageChangePassword.PageVisible = true;
                    xtraTabPageDisablePassword.PageVisible = false;
                    xtraTabPageSetPassword.PageVisible = false;
                    xtraTabControlPassword.SelectedTabPage = xtraTabPageChangePassword;
                    break;
                case ConsolePasswordAction.DisablePassword:
                    HeaderText = global::Daldevel.RemoteDesktopManager.Properties.UIResources.lblDisableConsolePassword;
                    xtraTabPageChangePassword.PageVisible = false;
                    xtraTabPageDisablePassword.PageVisible = true;
                    xtraTabPageSetPassword.PageVisible = false;
                    xtraTabControlPassword.SelectedTabPage = xtraTabPageDisablePassword;
                    break;
            }
        }

        /// <summary>
        /// Set sends only the new Password. Change sends the current password in ConsolePassword
        /// and the new one in Password. Disable sends the current password in ConsolePassword, sets
        /// DisablePassword to true and leaves Password unset. Verbose is always on.
        /// </summary>
        private PasswordCommandArguments ToPasswordCommandArguments()
        {
            switch (action)
            {
                case ConsolePasswordAction.SetPassword:
                    return new PasswordCommandArguments()
                    {
                        Verbose = true,
                        SOLROTIAPath = InstanceSummary.Id,
                        DisablePassword = false,
                        Password = txtSetPasswordPassword.Text,
                        InstanceType = InstanceSummary.InstanceType
                    };
                case ConsolePasswordAction.ChangePassword:
                    return new PasswordCommandArguments()
                    {
                        Verbose = true,
                        SOLROTIAPath = InstanceSummary.Id,
                        DisablePassword = false,
                        ConsolePassword = txtChangePasswordPassword.Text,
                        Password = txtChangePasswordNew.Text,
                        InstanceType = InstanceSummary.InstanceType
                    };
                case ConsolePasswordAction.DisablePassword:
                    return new PasswordCommandArguments()
                    {
                        Verbose = true,
                        SOLROTIAPath = InstanceSummary.Id,
                        DisablePassword = true,
                        ConsolePassword = txtDisablePasswordPassword.Text,
                        InstanceType = InstanceSummary.InstanceType
                    };
            }

            // Reached only for an action value matched by none of the cases above.
            return null;
        }

        /// <summary>
        /// Called from initialization and after every edit in any password box.
        /// </summary>
        private void UpdateControlState()
        {
            butOk.Enabled = CanDoAction();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The footer panel and butOptions are inherited from the base dialog and only resized
        /// here. All six text boxes mask input with a bullet character and share one
        /// EditValueChanged handler. The tab control is moved to child index 0 so its Fill docking
        /// takes the space the other docked controls leave.
        /// </summary>
        private void InitializeComponent()
        {
            lblPassword1 = new LabelControl();
            txtChangePasswordPassword = new TextEdit();
            xtraTabControlPassword = new XtraTabControl();
            xtraTabPageSetPassword = new XtraTabPage();
            txtSetPasswordConfirmPassword = new TextEdit();
            lblConfirmPassword = new LabelControl();
            txtSetPasswordPassword = new TextEdit();
            lblPassword = new LabelControl();
            xtraTabPageChangePassword = new XtraTabPage();
            txtChangePasswordConfirm = new TextEdit();
            lblConfirmPassword1 = new LabelControl();
            txtChangePasswordNew = new TextEdit();
            lblNewPassword = new LabelControl();
            xtraTabPageDisablePassword = new XtraTabPage();
            txtDisablePasswordPassword = new TextEdit();
            lblPassword2 = new LabelControl();
            ((ISupportInitialize)panelControlFooter).BeginInit();
            ((ISupportInitialize)txtChangePasswordPassword.Properties).BeginInit();
            ((ISupportInitialize)xtraTabControlPassword).BeginInit();
            xtraTabControlPassword.SuspendLayout();
            xtraTabPageSetPassword.SuspendLayout();
            ((ISupportInitialize)txtSetPasswordConfirmPassword.Properties).BeginInit();
            ((ISupportInitialize)txtSetPasswordPassword.Properties).BeginInit();
            xtraTabPageChangePassword.SuspendLayout();
            ((ISupportInitialize)txtChangePasswordConfirm.Properties).BeginInit();
            ((ISupportInitialize)txtChangePasswordNew.Properties).BeginInit();
            xtraTabPageDisablePassword.SuspendLayout();
            ((ISupportInitialize)txtDisablePasswordPassword.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControlFooter
            // 
            panelControlFooter.Location = new Point(0, 225);
            panelControlFooter.Size = new Size(455, 33);
            // 
            // butOptions
            // 
            butOptions.Size = new Size(24, 23);
            // 
            // lblPassword1
            // 
            lblPassword1.Location = new Point(24, 24);
            lblPassword1.Name = "lblPassword1";
            lblPassword1.Size = new Size(46, 13);
            lblPassword1.TabIndex = 15;
            lblPassword1.Text = "Password";
            // 
            // txtChangePasswordPassword
            // 
            txtChangePasswordPassword.Location = new Point(152, 21);
            txtChangePasswordPassword.Name = "txtChangePasswordPassword";
            txtChangePasswordPassword.Properties.PasswordChar = '●';
            txtChangePasswordPassword.Size = new Size(199, 20);
            txtChangePasswordPassword.TabIndex = 0;
            txtChangePasswordPassword.EditValueChanged += EditValue_EditValueChanged;
            // 
            // xtraTabControlPassword
            // 
            xtraTabControlPassword.Dock = DockStyle.Fill;
            xtraTabControlPassword.Location = new Point(0, 53);
            xtraTabControlPassword.Name = "xtraTabControlPassword";
            xtraTabControlPassword.SelectedTabPage = xtraTabPageSetPassword;
            xtraTabControlPassword.Size = new Size(455, 172);
            xtraTabControlPassword.TabIndex = 20;
            xtraTabControlPassword.TabPages.AddRange(new XtraTabPage[] { xtraTabPageSetPassword, xtraTabPageChangePassword, xtraTabPageDisablePassword });
            xtraTabControlPassword.Tag = "[Value]";
            // 
            // xtraTabPageSetPassword
            // 
            xtraTabPageSetPassword.Controls.Add(txtSetPasswordConfirmPassword);
            xtraTabPageSetPassword.Controls.Add(lblConfirmPassword);
            xtraTabPageSetPassword.Controls.Add(txtSetPasswordPassword);
            xtraTabPageSetPassword.Controls.Add(lblPassword);
            xtraTabPageSetPassword.Name = "xtraTabPageSetPassword";
            xtraTabPageSetPassword.Size = new Size(453, 147);
            xtraTabPageSetPassword.Tag = "[Value]";
            xtraTabPageSetPassword.Text = "Set Console Password";
            // 
            // txtSetPasswordConfirmPassword
            // 
            txtSetPasswordConfirmPassword.Location = new Point(152, 51);
            txtSetPasswordConfirmPassword.Name = "txtSetPasswordConfirmPassword";
            txtSetPasswordConfirmPassword.Properties.PasswordChar = '●';
            txtSetPasswordConfirmPassword.Size = new Size(199, 20);
            txtSetPasswordConfirmPassword.TabIndex = 1;
            txtSetPasswordConfirmPassword.EditValueChanged += EditValue_EditValueChanged;
            // 
            // lblConfirmPassword
            // 
            lblConfirmPassword.Location = new Point(24, 54);
            lblConfirmPassword.Name = "lblConfirmPassword";
            lblConfirmPassword.Size = new Size(125, 13);
            lblConfirmPassword.TabIndex = 22;
            lblConfirmPassword.Text = "Confirmer le mot de passe";
            // 
            // txtSetPasswordPassword
            // 
            txtSetPasswordPassword.Location = new Point(152, 21);
            txtSetPasswordPassword.Name = "txtSetPasswordPassword";
            txtSetPasswordPassword.Properties.PasswordChar = '●';
            txtSetPasswordPassword.Size = new Size(199, 20);
            txtSetPasswordPassword.TabIndex = 0;
            txtSetPasswordPassword.EditValueChanged += EditValue_EditValueChanged;
            // 
            // lblPassword
            // 
            lblPassword.Location = new Point(24, 24);
            lblPassword.Name = "lblPassword";
            lblPassword.Size = new Size(46, 13);
            lblPassword.TabIndex = 22;
            lblPassword.Text = "Password";
            // 
            // xtraTabPageChangePassword
            // 
            xtraTabPageChangePassword.Controls.Add(txtChangePasswordConfirm);
            xtraTabPageChangePassword.Controls.Add(lblConfirmPassword1);
            xtraTabPageChangePassword.Controls.Add(txtChangePasswordNew);
            xtraTabPageChangePassword.Controls.Add(lblNewPassword);
            xtraTabPageChangePassword.Controls.Add(txtChangePasswordPassword);
            xtraTabPageChangePassword.Controls.Add(lblPassword1);
            xtraTabPageChangePassword.Name = "xtraTabPageChangePassword";
            xtraTabPageChangePassword.Size = new Size(453, 147);
            xtraTabPageChangePassword.Tag = "[Value]";
            xtraTabPageChangePassword.Text = "Change Console Password";
            // 
            // txtChangePasswordConfirm
            // 
            txtChangePasswordConfirm.Location = new Point(152, 81);
            txtChangePasswordConfirm.Name = "txtChangePasswordConfirm";
            txtChangePasswordConfirm.Properties.PasswordChar = '●';
            txtChangePasswordConfirm.Size = new Size(199, 20);
            txtChangePasswordConfirm.TabIndex = 2;
            txtChangePasswordConfirm.EditValueChanged += EditValue_EditValueChanged;
            // 
            // lblConfirmPassword1
            // 
            lblConfirmPassword1.Location = new Point(24, 84);
            lblConfirmPassword1.Name = "lblConfirmPassword1";
            lblConfirmPassword1.Size = new Size(86, 13);
            lblConfirmPassword1.TabIndex = 25;
            lblConfirmPassword1.Text = "Confirm Password";
            // 
            // txtChangePasswordNew
            // 
            txtChangePasswordNew.Location = new Point(152, 51);
            txtChangePasswordNew.Name = "txtChangePasswordNew";
            txtChangePasswordNew.Properties.PasswordChar = '●';
            txtChangePasswordNew.Size = new Size(199, 20);
            txtChangePasswordNew.TabIndex = 1;
            txtChangePasswordNew.EditValueChanged += EditValue_EditValueChanged;
            // 
            // lblNewPassword
            // 
            lblNewPassword.Location = new Point(24, 54);
            lblNewPassword.Name = "lblNewPassword";
            lblNewPassword.Size = new Size(70, 13);
            lblNewPassword.TabIndex = 26;
            lblNewPassword.Text = "New Password";
            // 
            // xtraTabPageDisablePassword
            // 
            xtraTabPageDisablePassword.Controls.Add(txtDisablePasswordPassword);
            xtraTabPageDisablePassword.Controls.Add(lblPassword2);
            xtraTabPageDisablePassword.Name = "xtraTabPageDisablePassword";
            xtraTabPageDisablePassword.Size = new Size(453, 147);
            xtraTabPageDisablePassword.Tag = "[Value]";
            xtraTabPageDisablePassword.Text = "Disable Console Password";
            // 
            // txtDisablePasswordPassword
            // 
            txtDisablePasswordPassword.Location = new Point(152, 20);
            txtDisablePasswordPassword.Name = "txtDisablePasswordPassword";
            txtDisablePasswordPassword.Properties.PasswordChar = '●';
            txtDisablePasswordPassword.Size = new Size(199, 20);
            txtDisablePasswordPassword.TabIndex = 0;
            txtDisablePasswordPassword.EditValueChanged += EditValue_EditValueChanged;
            // 
            // lblPassword2
            // 
            lblPassword2.Location = new Point(24, 24);
            lblPassword2.Name = "lblPassword2";
            lblPassword2.Size = new Size(46, 13);
            lblPassword2.TabIndex = 17;
            lblPassword2.Text = "Password";
            // 
            // FrmConfigurePassword
            // 
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(455, 258);
            Controls.Add(xtraTabControlPassword);
            MinimumSize = new Size(457, 290);
            Name = "FrmConfigurePassword";
            Text = "Console Password";
            Shown += FrmConfigurePassword_Shown;
            Controls.SetChildIndex(panelControlFooter, 0);
            Controls.SetChildIndex(xtraTabControlPassword, 0);
            ((ISupportInitialize)panelControlFooter).EndInit();
            ((ISupportInitialize)txtChangePasswordPassword.Properties).EndInit();
            ((ISupportInitialize)xtraTabControlPassword).EndInit();
            xtraTabControlPassword.ResumeLayout(false);
            xtraTabPageSetPassword.ResumeLayout(false);
            xtraTabPageSetPassword.PerformLayout();
            ((ISupportInitialize)txtSetPasswordConfirmPassword.Properties).EndInit();
            ((ISupportInitialize)txtSetPasswordPassword.Properties).EndInit();
            xtraTabPageChangePassword.ResumeLayout(false);
            xtraTabPageChangePassword.PerformLayout();
            ((ISupportInitialize)txtChangePasswordConfirm.Properties).EndInit();
            ((ISupportInitialize)txtChangePasswordNew.Properties).EndInit();
            xtraTabPageDisablePassword.ResumeLayout(false);
            xtraTabPageDisablePassword.PerformLayout();
            ((ISupportInitialize)txtDisablePasswordPassword.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
