namespace SOLROTIA.Console.UI.Form.Instances.Edit
{
    partial class FrmEditInstance
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraEditors.LabelControl lblDescription;
        private DevExpress.XtraEditors.TextEdit txtDescription;
        private DevExpress.XtraEditors.LabelControl lblReleaseType;
        private DevExpress.XtraEditors.ComboBoxEdit cbxReleaseType;
        private DevExpress.XtraEditors.CheckEdit chkShowNewVersionIndicator;
        private DevExpress.XtraEditors.CheckEdit chkForceHttps;
        private DevExpress.XtraEditors.CheckEdit chkEncryptConfiguration;
        private DevExpress.XtraEditors.CheckEdit chkCustomAuthentication;
        private DevExpress.XtraEditors.CheckEdit chkClientCertificateNegotiation;
        private DevExpress.XtraEditors.LabelControl lblAccessUri;
        private DevExpress.XtraEditors.ButtonEdit txtAccessUri;
        private DevExpress.XtraEditors.LabelControl lblAdditionalAccessUris;
        private DevExpress.XtraEditors.ButtonEdit txtAdditionalAccessUris;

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
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.lblDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtDescription = new DevExpress.XtraEditors.TextEdit();
            this.lblReleaseType = new DevExpress.XtraEditors.LabelControl();
            this.cbxReleaseType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkShowNewVersionIndicator = new DevExpress.XtraEditors.CheckEdit();
            this.chkForceHttps = new DevExpress.XtraEditors.CheckEdit();
            this.chkEncryptConfiguration = new DevExpress.XtraEditors.CheckEdit();
            this.chkCustomAuthentication = new DevExpress.XtraEditors.CheckEdit();
            this.chkClientCertificateNegotiation = new DevExpress.XtraEditors.CheckEdit();
            this.lblAccessUri = new DevExpress.XtraEditors.LabelControl();
            this.txtAccessUri = new DevExpress.XtraEditors.ButtonEdit();
            this.lblAdditionalAccessUris = new DevExpress.XtraEditors.LabelControl();
            this.txtAdditionalAccessUris = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNewVersionIndicator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceHttps.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncryptConfiguration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomAuthentication.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClientCertificateNegotiation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUri.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditionalAccessUris.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 368);
            this.panelControlFooter.Size = new System.Drawing.Size(520, 33);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtDescription, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblReleaseType, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbxReleaseType, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkShowNewVersionIndicator, 0, 3);
            this.tableLayoutPanel1.SetColumnSpan(this.chkShowNewVersionIndicator, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkForceHttps, 0, 4);
            this.tableLayoutPanel1.SetColumnSpan(this.chkForceHttps, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkEncryptConfiguration, 0, 5);
            this.tableLayoutPanel1.SetColumnSpan(this.chkEncryptConfiguration, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkCustomAuthentication, 0, 6);
            this.tableLayoutPanel1.SetColumnSpan(this.chkCustomAuthentication, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkClientCertificateNegotiation, 0, 7);
            this.tableLayoutPanel1.SetColumnSpan(this.chkClientCertificateNegotiation, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessUri, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtAccessUri, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblAdditionalAccessUris, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtAdditionalAccessUris, 1, 9);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(520, 315);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // lblName
            // 
            this.lblName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 1;
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // lblDescription
            // 
            this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 2;
            this.lblDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.TabIndex = 3;
            this.txtDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // lblReleaseType
            // 
            this.lblReleaseType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReleaseType.Name = "lblReleaseType";
            this.lblReleaseType.TabIndex = 4;
            this.lblReleaseType.Text = "Release type";
            // 
            // cbxReleaseType
            // 
            this.cbxReleaseType.Name = "cbxReleaseType";
            this.cbxReleaseType.TabIndex = 5;
            this.cbxReleaseType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxReleaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkShowNewVersionIndicator
            // 
            this.chkShowNewVersionIndicator.Name = "chkShowNewVersionIndicator";
            this.chkShowNewVersionIndicator.TabIndex = 6;
            this.chkShowNewVersionIndicator.Properties.Caption = "Show the new version indicator";
            this.chkShowNewVersionIndicator.Size = new System.Drawing.Size(380, 20);
            // 
            // chkForceHttps
            // 
            this.chkForceHttps.Name = "chkForceHttps";
            this.chkForceHttps.TabIndex = 7;
            this.chkForceHttps.Properties.Caption = "Force HTTPS";
            this.chkForceHttps.Size = new System.Drawing.Size(380, 20);
            // 
            // chkEncryptConfiguration
            // 
            this.chkEncryptConfiguration.Name = "chkEncryptConfiguration";
            this.chkEncryptConfiguration.TabIndex = 8;
            this.chkEncryptConfiguration.Properties.Caption = "Encrypt the configuration";
            this.chkEncryptConfiguration.Size = new System.Drawing.Size(380, 20);
            // 
            // chkCustomAuthentication
            // 
            this.chkCustomAuthentication.Name = "chkCustomAuthentication";
            this.chkCustomAuthentication.TabIndex = 9;
            this.chkCustomAuthentication.Properties.Caption = "Enable authentication with custom users";
            this.chkCustomAuthentication.Size = new System.Drawing.Size(380, 20);
            // 
            // chkClientCertificateNegotiation
            // 
            this.chkClientCertificateNegotiation.Name = "chkClientCertificateNegotiation";
            this.chkClientCertificateNegotiation.TabIndex = 10;
            this.chkClientCertificateNegotiation.Properties.Caption = "Enable client certificate negotiation";
            this.chkClientCertificateNegotiation.Size = new System.Drawing.Size(380, 20);
            // 
            // lblAccessUri
            // 
            this.lblAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessUri.Name = "lblAccessUri";
            this.lblAccessUri.TabIndex = 11;
            this.lblAccessUri.Text = "Access URI";
            // 
            // txtAccessUri
            // 
            this.txtAccessUri.Name = "txtAccessUri";
            this.txtAccessUri.TabIndex = 12;
            this.txtAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAccessUri.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtAccessUri.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtAccessUri.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtAccessUri_ButtonClick);
            // 
            // lblAdditionalAccessUris
            // 
            this.lblAdditionalAccessUris.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAdditionalAccessUris.Name = "lblAdditionalAccessUris";
            this.lblAdditionalAccessUris.TabIndex = 13;
            this.lblAdditionalAccessUris.Text = "Additional access URIs";
            // 
            // txtAdditionalAccessUris
            // 
            this.txtAdditionalAccessUris.Name = "txtAdditionalAccessUris";
            this.txtAdditionalAccessUris.TabIndex = 14;
            this.txtAdditionalAccessUris.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtAdditionalAccessUris.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtAdditionalAccessUris.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.txtAdditionalAccessUris.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtAdditionalAccessUris_ButtonClick);
            // 
            // FrmEditInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 401);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(480, 430);
            this.Name = "FrmEditInstance";
            this.Text = "Edit instance";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowNewVersionIndicator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkForceHttps.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEncryptConfiguration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCustomAuthentication.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkClientCertificateNegotiation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUri.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAdditionalAccessUris.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
