/*
 * Collects database login details in a dialog: the constructor pre-fills the username and password
 * boxes, the integrated security check box sets whether they can be edited, and OK packs all three
 * values into ConnectionStringParameters and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.UI.Form.Base;

namespace SOLROTIA.Console.UI.Form.DatabaseInformation;

public class FrmCredentialsDatabase : FrmBaseOkDialog
{
	private IContainer components;
    private DevExpress.XtraEditors.LabelControl lblUserName;
    private DevExpress.XtraEditors.LabelControl lblPassword;
    private DevExpress.XtraEditors.TextEdit textEditUsername;
    private DevExpress.XtraEditors.TextEdit textEditPassword;
    private DevExpress.XtraEditors.CheckEdit chkIntegratedSecurity;
    private DevExpress.XtraEditors.LabelControl lblIntegratedSecurity;
    /// <summary>
    /// Stays null until OK is pressed, because SetCredentials is the only place that assigns it.
    /// </summary>
    public SOLROTIA.Console.Common.Business.Database.ConnectionStringParameters ConnectionStringParameters;
	/// <summary>
	/// The text boxes are created in InitializeComponent, reached through OnInitializingComponent,
	/// so they must already exist when this body fills them.
	/// </summary>
	public FrmCredentialsDatabase(string username, string password)
	{
		HeaderText = Daldevel.RemoteDesktopManager.Properties.UIResources.lblDatabaseCredentials;
		textEditUsername.Text = username;
		textEditPassword.Text = password;
		OkClick += SetCredentials;
	}

	public void SetCredentials(object o, EventArgs e)
	{
        // The user name and password are copied even when integrated security is checked and both
        // boxes are disabled.
        ConnectionStringParameters = new SOLROTIA.Console.Common.Business.Database.ConnectionStringParameters() { UserId = textEditUsername.Text, Password = textEditPassword.Text, IntegratedSecurity = chkIntegratedSecurity.Checked };
		Close();
		OkClick -= SetCredentials;
	}

	protected override void OnInitializingComponent()
	{
		base.OnInitializingComponent();
		InitializeComponent();
		// Runs after the controls are built, so the boxes start enabled or disabled to match the
		// check box.
		SetControls();
	}
	private void chkIntegratedSecurity_CheckedChanged(object sender, EventArgs e)
	{
		SetControls();
	}

	private void SetControls()
	{
        textEditPassword.Enabled = !chkIntegratedSecurity.Checked;
        textEditUsername.Enabled = !chkIntegratedSecurity.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
        this.lblUserName = new DevExpress.XtraEditors.LabelControl();
        this.lblPassword = new DevExpress.XtraEditors.LabelControl();
        this.textEditUsername = new DevExpress.XtraEditors.TextEdit();
        this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
        this.chkIntegratedSecurity = new DevExpress.XtraEditors.CheckEdit();
        this.lblIntegratedSecurity = new DevExpress.XtraEditors.LabelControl();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkIntegratedSecurity.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 197);
        this.panelControlFooter.Size = new System.Drawing.Size(385, 33);
        // 
        // butOptions
        // 
        this.butOptions.Size = new System.Drawing.Size(24, 23);
        // 
        // lblUserName
        // 
        this.lblUserName.Location = new System.Drawing.Point(20, 112);
        this.lblUserName.Name = "lblUserName";
        this.lblUserName.Size = new System.Drawing.Size(48, 13);
        this.lblUserName.TabIndex = 2;
        this.lblUserName.Text = "Username";
        // 
        // lblPassword
        // 
        this.lblPassword.Location = new System.Drawing.Point(20, 147);
        this.lblPassword.Name = "lblPassword";
        this.lblPassword.Size = new System.Drawing.Size(46, 13);
        this.lblPassword.TabIndex = 3;
        this.lblPassword.Text = "Password";
        // 
        // textEditUsername
        // 
        this.textEditUsername.Location = new System.Drawing.Point(143, 109);
        this.textEditUsername.Name = "textEditUsername";
        this.textEditUsername.Size = new System.Drawing.Size(215, 20);
        this.textEditUsername.TabIndex = 4;
        // 
        // textEditPassword
        // 
        this.textEditPassword.Location = new System.Drawing.Point(143, 145);
        this.textEditPassword.Name = "textEditPassword";
        this.textEditPassword.Properties.PasswordChar = '●';
        this.textEditPassword.Size = new System.Drawing.Size(215, 20);
        this.textEditPassword.TabIndex = 5;
        // 
        // chkIntegratedSecurity
        // 
        this.chkIntegratedSecurity.Location = new System.Drawing.Point(143, 74);
        this.chkIntegratedSecurity.Name = "chkIntegratedSecurity";
        this.chkIntegratedSecurity.Properties.Caption = "";
        this.chkIntegratedSecurity.Size = new System.Drawing.Size(75, 20);
        this.chkIntegratedSecurity.TabIndex = 6;
        this.chkIntegratedSecurity.Tag = "[Value]";
        this.chkIntegratedSecurity.CheckedChanged += new System.EventHandler(this.chkIntegratedSecurity_CheckedChanged);
        // 
        // lblIntegratedSecurity
        // 
        this.lblIntegratedSecurity.Location = new System.Drawing.Point(20, 77);
        this.lblIntegratedSecurity.Name = "lblIntegratedSecurity";
        this.lblIntegratedSecurity.Size = new System.Drawing.Size(94, 13);
        this.lblIntegratedSecurity.TabIndex = 7;
        this.lblIntegratedSecurity.Text = "Integrated Security";
        // 
        // FrmCredentialsDatabase
        // 
        this.AcceptButton = this.butOk;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(385, 230);
        this.Controls.Add(this.lblIntegratedSecurity);
        this.Controls.Add(this.chkIntegratedSecurity);
        this.Controls.Add(this.textEditPassword);
        this.Controls.Add(this.textEditUsername);
        this.Controls.Add(this.lblPassword);
        this.Controls.Add(this.lblUserName);
        this.MinimumSize = new System.Drawing.Size(387, 262);
        this.Name = "FrmCredentialsDatabase";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.lblUserName, 0);
        this.Controls.SetChildIndex(this.lblPassword, 0);
        this.Controls.SetChildIndex(this.textEditUsername, 0);
        this.Controls.SetChildIndex(this.textEditPassword, 0);
        this.Controls.SetChildIndex(this.chkIntegratedSecurity, 0);
        this.Controls.SetChildIndex(this.lblIntegratedSecurity, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditUsername.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.chkIntegratedSecurity.Properties)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

	}
}
