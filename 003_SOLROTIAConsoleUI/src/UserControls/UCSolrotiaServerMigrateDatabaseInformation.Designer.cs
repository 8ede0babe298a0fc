namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCSolrotiaServerMigrateDatabaseInformation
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
		    this.components = new System.ComponentModel.Container();
		    this.DatabaseGroup = new DevExpress.XtraEditors.GroupControl();
		    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		    this.lblEncryption = new SOLROTIA.Console.UI.Controls.LineLabelControl();
		    this.txtPasswordDatabase = new DevExpress.XtraEditors.TextEdit();
		    this.lblPassword = new DevExpress.XtraEditors.LabelControl();
		    this.txtUsernameDatabase = new DevExpress.XtraEditors.TextEdit();
		    this.lblUserName = new DevExpress.XtraEditors.LabelControl();
		    this.lblDatabase1 = new SOLROTIA.Console.UI.Controls.LineLabelControl();
		    this.lblAuthenticationType = new DevExpress.XtraEditors.LabelControl();
		    this.lblCredentials = new SOLROTIA.Console.UI.Controls.LineLabelControl();
		    this.cbxDatabaseCredentialOptions = new DevExpress.XtraEditors.ComboBoxEdit();
		    this.butTestConnection = new DevExpress.XtraEditors.SimpleButton();
		    this.lblHost = new DevExpress.XtraEditors.LabelControl();
		    this.txtDatabase = new DevExpress.XtraEditors.ButtonEdit();
		    this.txtHost = new DevExpress.XtraEditors.ButtonEdit();
		    this.butAdvancedSettings = new DevExpress.XtraEditors.SimpleButton();
		    this.lblDatabase = new DevExpress.XtraEditors.LabelControl();
		    this.butCreateDatabase = new DevExpress.XtraEditors.SimpleButton();
		    this.butUpdateDatabase = new DevExpress.XtraEditors.SimpleButton();
		    this.butSaveDatabaseSchema = new DevExpress.XtraEditors.SimpleButton();
		    this.butViewDatabaseVersion = new DevExpress.XtraEditors.SimpleButton();
		    this.chkEncryptDataAtRest = new DevExpress.XtraEditors.CheckEdit();
		    this.sfdSaveSchema = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
		    ((System.ComponentModel.ISupportInitialize)(this.DatabaseGroup)).BeginInit();
		    this.DatabaseGroup.SuspendLayout();
		    this.tableLayoutPanel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.txtPasswordDatabase.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.txtUsernameDatabase.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.cbxDatabaseCredentialOptions.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.txtDatabase.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.chkEncryptDataAtRest.Properties)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // DatabaseGroup
		    // 
		    this.DatabaseGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    this.DatabaseGroup.Controls.Add(this.tableLayoutPanel1);
		    this.DatabaseGroup.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.DatabaseGroup.Location = new System.Drawing.Point(0, 0);
		    this.DatabaseGroup.Name = "DatabaseGroup";
		    this.DatabaseGroup.ShowCaption = false;
		    this.DatabaseGroup.Size = new System.Drawing.Size(586, 394);
		    this.DatabaseGroup.TabIndex = 76;
		    this.DatabaseGroup.Text = "Database";
		    // 
		    // tableLayoutPanel1
		    // 
		    this.tableLayoutPanel1.ColumnCount = 3;
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 136F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 248F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 335F));
		    this.tableLayoutPanel1.Controls.Add(this.lblEncryption, 0, 12);
		    this.tableLayoutPanel1.Controls.Add(this.txtPasswordDatabase, 1, 10);
		    this.tableLayoutPanel1.Controls.Add(this.lblPassword, 0, 10);
		    this.tableLayoutPanel1.Controls.Add(this.txtUsernameDatabase, 1, 9);
		    this.tableLayoutPanel1.Controls.Add(this.lblUserName, 0, 9);
		    this.tableLayoutPanel1.Controls.Add(this.lblDatabase1, 0, 0);
		    this.tableLayoutPanel1.Controls.Add(this.lblAuthenticationType, 0, 8);
		    this.tableLayoutPanel1.Controls.Add(this.lblCredentials, 0, 7);
		    this.tableLayoutPanel1.Controls.Add(this.cbxDatabaseCredentialOptions, 1, 8);
		    this.tableLayoutPanel1.Controls.Add(this.butTestConnection, 2, 1);
		    this.tableLayoutPanel1.Controls.Add(this.lblHost, 0, 1);
		    this.tableLayoutPanel1.Controls.Add(this.txtDatabase, 1, 2);
		    this.tableLayoutPanel1.Controls.Add(this.txtHost, 1, 1);
		    this.tableLayoutPanel1.Controls.Add(this.butAdvancedSettings, 1, 3);
		    this.tableLayoutPanel1.Controls.Add(this.lblDatabase, 0, 2);
		    this.tableLayoutPanel1.Controls.Add(this.butCreateDatabase, 2, 3);
		    this.tableLayoutPanel1.Controls.Add(this.butUpdateDatabase, 2, 4);
		    this.tableLayoutPanel1.Controls.Add(this.butSaveDatabaseSchema, 2, 5);
		    this.tableLayoutPanel1.Controls.Add(this.butViewDatabaseVersion, 2, 6);
		    this.tableLayoutPanel1.Controls.Add(this.chkEncryptDataAtRest, 0, 13);
		    this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
		    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		    this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
		    this.tableLayoutPanel1.RowCount = 14;
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tableLayoutPanel1.Size = new System.Drawing.Size(586, 394);
		    this.tableLayoutPanel1.TabIndex = 126;
		    // 
		    // lblEncryption
		    // 
		    this.lblEncryption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		    this.tableLayoutPanel1.SetColumnSpan(this.lblEncryption, 3);
		    this.lblEncryption.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.lblEncryption.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
		    this.lblEncryption.LineVisible = true;
		    this.lblEncryption.Location = new System.Drawing.Point(13, 333);
		    this.lblEncryption.Name = "lblEncryption";
		    this.lblEncryption.Size = new System.Drawing.Size(713, 13);
		    this.lblEncryption.TabIndex = 135;
		    this.lblEncryption.Text = "Encryption";
		    // 
		    // txtPasswordDatabase
		    // 
		    this.txtPasswordDatabase.Location = new System.Drawing.Point(149, 277);
		    this.txtPasswordDatabase.Name = "txtPasswordDatabase";
		    this.txtPasswordDatabase.Properties.PasswordChar = '●';
		    this.txtPasswordDatabase.Size = new System.Drawing.Size(225, 20);
		    this.txtPasswordDatabase.TabIndex = 2;
		    this.txtPasswordDatabase.EditValueChanged += new System.EventHandler(this.MandatoryData_EditValueChanged);
		    // 
		    // lblPassword
		    // 
		    this.lblPassword.Dock = System.Windows.Forms.DockStyle.Top;
		    this.lblPassword.Location = new System.Drawing.Point(13, 277);
		    this.lblPassword.Name = "lblPassword";
		    this.lblPassword.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
		    this.lblPassword.Size = new System.Drawing.Size(46, 16);
		    this.lblPassword.TabIndex = 129;
		    this.lblPassword.Text = "Password";
		    // 
		    // txtUsernameDatabase
		    // 
		    this.txtUsernameDatabase.Location = new System.Drawing.Point(149, 251);
		    this.txtUsernameDatabase.Name = "txtUsernameDatabase";
		    this.txtUsernameDatabase.Size = new System.Drawing.Size(225, 20);
		    this.txtUsernameDatabase.TabIndex = 1;
		    this.txtUsernameDatabase.EditValueChanged += new System.EventHandler(this.MandatoryData_EditValueChanged);
		    // 
		    // lblUserName
		    // 
		    this.lblUserName.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.lblUserName.Location = new System.Drawing.Point(13, 251);
		    this.lblUserName.Name = "lblUserName";
		    this.lblUserName.Size = new System.Drawing.Size(130, 20);
		    this.lblUserName.TabIndex = 130;
		    this.lblUserName.Text = "Username";
		    // 
		    // lblDatabase1
		    // 
		    this.lblDatabase1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		    this.tableLayoutPanel1.SetColumnSpan(this.lblDatabase1, 3);
		    this.lblDatabase1.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.lblDatabase1.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
		    this.lblDatabase1.LineVisible = true;
		    this.lblDatabase1.Location = new System.Drawing.Point(13, 13);
		    this.lblDatabase1.Name = "lblDatabase1";
		    this.lblDatabase1.Size = new System.Drawing.Size(713, 19);
		    this.lblDatabase1.TabIndex = 125;
		    this.lblDatabase1.Text = "Database";
		    // 
		    // lblAuthenticationType
		    // 
		    this.lblAuthenticationType.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.lblAuthenticationType.Location = new System.Drawing.Point(13, 225);
		    this.lblAuthenticationType.Name = "lblAuthenticationType";
		    this.lblAuthenticationType.Size = new System.Drawing.Size(130, 20);
		    this.lblAuthenticationType.TabIndex = 0;
		    this.lblAuthenticationType.Text = "Authentication Type";
		    // 
		    // lblCredentials
		    // 
		    this.lblCredentials.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
		    this.tableLayoutPanel1.SetColumnSpan(this.lblCredentials, 3);
		    this.lblCredentials.Dock = System.Windows.Forms.DockStyle.Bottom;
		    this.lblCredentials.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(160)))), ((int)(((byte)(160)))));
		    this.lblCredentials.LineVisible = true;
		    this.lblCredentials.Location = new System.Drawing.Point(13, 199);
		    this.lblCredentials.Name = "lblCredentials";
		    this.lblCredentials.Size = new System.Drawing.Size(713, 20);
		    this.lblCredentials.TabIndex = 111;
		    this.lblCredentials.Text = "Credentials";
		    // 
		    // cbxDatabaseCredentialOptions
		    // 
		    this.cbxDatabaseCredentialOptions.Location = new System.Drawing.Point(149, 225);
		    this.cbxDatabaseCredentialOptions.Name = "cbxDatabaseCredentialOptions";
		    this.cbxDatabaseCredentialOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		    this.cbxDatabaseCredentialOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		    this.cbxDatabaseCredentialOptions.Size = new System.Drawing.Size(225, 20);
		    this.cbxDatabaseCredentialOptions.TabIndex = 0;
		    this.cbxDatabaseCredentialOptions.EditValueChanged += new System.EventHandler(this.CbxDatabaseCredentialOptions_EditValueChanged);
		    // 
		    // butTestConnection
		    // 
		    this.butTestConnection.Appearance.Options.UseTextOptions = true;
		    this.butTestConnection.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.butTestConnection.Location = new System.Drawing.Point(397, 38);
		    this.butTestConnection.Name = "butTestConnection";
		    this.butTestConnection.Size = new System.Drawing.Size(182, 20);
		    this.butTestConnection.TabIndex = 3;
		    this.butTestConnection.Text = "Test Connection";
		    this.butTestConnection.Click += new System.EventHandler(this.SimpleButtonTestServer_Click);
		    // 
		    // lblHost
		    // 
		    this.lblHost.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.lblHost.Location = new System.Drawing.Point(13, 38);
		    this.lblHost.Name = "lblHost";
		    this.lblHost.Size = new System.Drawing.Size(130, 20);
		    this.lblHost.TabIndex = 74;
		    this.lblHost.Text = "Host";
		    // 
		    // txtDatabase
		    // 
		    this.txtDatabase.Location = new System.Drawing.Point(149, 64);
		    this.txtDatabase.Name = "txtDatabase";
		    this.txtDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		    new DevExpress.XtraEditors.Controls.EditorButton()});
		    this.txtDatabase.Size = new System.Drawing.Size(225, 20);
		    this.txtDatabase.TabIndex = 4;
		    this.txtDatabase.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtDatabase_ButtonClick);
		    this.txtDatabase.EditValueChanged += new System.EventHandler(this.MandatoryData_EditValueChanged);
		    // 
		    // txtHost
		    // 
		    this.txtHost.Location = new System.Drawing.Point(149, 38);
		    this.txtHost.Name = "txtHost";
		    this.txtHost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
		    new DevExpress.XtraEditors.Controls.EditorButton()});
		    this.txtHost.Size = new System.Drawing.Size(225, 20);
		    this.txtHost.TabIndex = 0;
		    this.txtHost.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtHost_ButtonClick);
		    this.txtHost.EditValueChanged += new System.EventHandler(this.MandatoryData_EditValueChanged);
		    // 
		    // butAdvancedSettings
		    // 
		    this.butAdvancedSettings.Location = new System.Drawing.Point(149, 89);
		    this.butAdvancedSettings.Name = "butAdvancedSettings";
		    this.butAdvancedSettings.Size = new System.Drawing.Size(225, 19);
		    this.butAdvancedSettings.TabIndex = 6;
		    this.butAdvancedSettings.Text = "Advanced Settings";
		    this.butAdvancedSettings.Click += new System.EventHandler(this.SimpleButtonAdvancedSettings_Click);
		    // 
		    // lblDatabase
		    // 
		    this.lblDatabase.Appearance.Options.UseFont = true;
		    this.lblDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.lblDatabase.Location = new System.Drawing.Point(13, 64);
		    this.lblDatabase.Name = "lblDatabase";
		    this.lblDatabase.Size = new System.Drawing.Size(130, 19);
		    this.lblDatabase.TabIndex = 73;
		    this.lblDatabase.Text = "Database";
		    // 
		    // butCreateDatabase
		    // 
		    this.butCreateDatabase.Appearance.Options.UseTextOptions = true;
		    this.butCreateDatabase.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.butCreateDatabase.Location = new System.Drawing.Point(397, 89);
		    this.butCreateDatabase.Name = "butCreateDatabase";
		    this.butCreateDatabase.Size = new System.Drawing.Size(182, 19);
		    this.butCreateDatabase.TabIndex = 131;
		    this.butCreateDatabase.Text = "Create Database";
		    this.butCreateDatabase.Visible = false;
		    this.butCreateDatabase.Click += new System.EventHandler(this.ButCreateDatabase_Click);
		    // 
		    // butUpdateDatabase
		    // 
		    this.butUpdateDatabase.Appearance.Options.UseTextOptions = true;
		    this.butUpdateDatabase.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.butUpdateDatabase.Location = new System.Drawing.Point(397, 114);
		    this.butUpdateDatabase.Name = "butUpdateDatabase";
		    this.butUpdateDatabase.Size = new System.Drawing.Size(182, 19);
		    this.butUpdateDatabase.TabIndex = 132;
		    this.butUpdateDatabase.Text = "Update Database";
		    this.butUpdateDatabase.Click += new System.EventHandler(this.ButUpdateDatabase_Click);
		    // 
		    // butSaveDatabaseSchema
		    // 
		    this.butSaveDatabaseSchema.Appearance.Options.UseTextOptions = true;
		    this.butSaveDatabaseSchema.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.butSaveDatabaseSchema.Location = new System.Drawing.Point(397, 139);
		    this.butSaveDatabaseSchema.Name = "butSaveDatabaseSchema";
		    this.butSaveDatabaseSchema.Size = new System.Drawing.Size(182, 19);
		    this.butSaveDatabaseSchema.TabIndex = 133;
		    this.butSaveDatabaseSchema.Text = "Save Schema";
		    this.butSaveDatabaseSchema.Visible = false;
		    this.butSaveDatabaseSchema.Click += new System.EventHandler(this.ButSaveDatabaseSchema_Click);
		    // 
		    // butViewDatabaseVersion
		    // 
		    this.butViewDatabaseVersion.Appearance.Options.UseTextOptions = true;
		    this.butViewDatabaseVersion.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.butViewDatabaseVersion.Location = new System.Drawing.Point(397, 164);
		    this.butViewDatabaseVersion.Name = "butViewDatabaseVersion";
		    this.butViewDatabaseVersion.Size = new System.Drawing.Size(182, 19);
		    this.butViewDatabaseVersion.TabIndex = 134;
		    this.butViewDatabaseVersion.Text = "View Database Version";
		    this.butViewDatabaseVersion.Click += new System.EventHandler(this.ButViewDatabaseVersion_Click);
		    // 
		    // chkEncryptDataAtRest
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.chkEncryptDataAtRest, 3);
		    this.chkEncryptDataAtRest.EditValue = true;
		    this.chkEncryptDataAtRest.Location = new System.Drawing.Point(13, 352);
		    this.chkEncryptDataAtRest.Name = "chkEncryptDataAtRest";
		    this.chkEncryptDataAtRest.Properties.Caption = "Encrypt data at rest";
		    this.chkEncryptDataAtRest.Size = new System.Drawing.Size(566, 20);
		    this.chkEncryptDataAtRest.TabIndex = 136;
		    this.chkEncryptDataAtRest.Tag = "[Value]";
		    this.chkEncryptDataAtRest.CheckedChanged += new System.EventHandler(this.chkEncryptDataAtRest_CheckedChanged);
		    // 
		    // sfdSaveSchema
		    // 
		    this.sfdSaveSchema.DefaultExt = "xml";
		    this.sfdSaveSchema.FileName = "database";
		    this.sfdSaveSchema.Filter = "XML | *.xml | All Files | *.*";
		    // 
		    // UCSolrotiaServerMigrateDatabaseInformation
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.DatabaseGroup);
		    this.Margin = new System.Windows.Forms.Padding(4);
		    this.Name = "UCSolrotiaServerMigrateDatabaseInformation";
		    this.Size = new System.Drawing.Size(586, 394);
		    ((System.ComponentModel.ISupportInitialize)(this.DatabaseGroup)).EndInit();
		    this.DatabaseGroup.ResumeLayout(false);
		    this.tableLayoutPanel1.ResumeLayout(false);
		    this.tableLayoutPanel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.txtPasswordDatabase.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.txtUsernameDatabase.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.cbxDatabaseCredentialOptions.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.txtDatabase.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.txtHost.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.chkEncryptDataAtRest.Properties)).EndInit();
		    this.ResumeLayout(false);

	    }

	    #endregion
	    private DevExpress.XtraEditors.GroupControl DatabaseGroup;
	    private DevExpress.XtraEditors.XtraSaveFileDialog sfdSaveSchema;
	    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	    private DevExpress.XtraEditors.TextEdit txtPasswordDatabase;
	    private DevExpress.XtraEditors.LabelControl lblPassword;
	    private DevExpress.XtraEditors.TextEdit txtUsernameDatabase;
	    private DevExpress.XtraEditors.LabelControl lblUserName;
	    private Controls.LineLabelControl lblDatabase1;
	    private DevExpress.XtraEditors.LabelControl lblAuthenticationType;
	    private Controls.LineLabelControl lblCredentials;
	    private DevExpress.XtraEditors.ComboBoxEdit cbxDatabaseCredentialOptions;
	    private DevExpress.XtraEditors.SimpleButton butTestConnection;
	    private DevExpress.XtraEditors.LabelControl lblHost;
	    private DevExpress.XtraEditors.ButtonEdit txtDatabase;
	    private DevExpress.XtraEditors.ButtonEdit txtHost;
	    private DevExpress.XtraEditors.SimpleButton butAdvancedSettings;
	    private DevExpress.XtraEditors.LabelControl lblDatabase;
	    private DevExpress.XtraEditors.SimpleButton butCreateDatabase;
	    private DevExpress.XtraEditors.SimpleButton butUpdateDatabase;
	    private DevExpress.XtraEditors.SimpleButton butSaveDatabaseSchema;
	    private DevExpress.XtraEditors.SimpleButton butViewDatabaseVersion;
	    private Controls.LineLabelControl lblEncryption;
	    private DevExpress.XtraEditors.CheckEdit chkEncryptDataAtRest;
    }
}
