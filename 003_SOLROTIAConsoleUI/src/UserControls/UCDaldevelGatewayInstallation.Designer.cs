namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCDaldevelGatewayInstallation
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gbGateway;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblGateway;
        private System.Windows.Forms.OpenFileDialog openFileDialogMsi;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogRecording;
        private DevExpress.XtraEditors.CheckEdit chkInstallGateway;
        private DevExpress.XtraEditors.LabelControl lblServerName;
        private DevExpress.XtraEditors.TextEdit txtServerName;
        private DevExpress.XtraEditors.LabelControl lblServerDescription;
        private DevExpress.XtraEditors.TextEdit txtServerDescription;
        private System.Windows.Forms.RadioButton rbDownload;
        private DevExpress.XtraEditors.LabelControl lblReleaseType;
        private DevExpress.XtraEditors.ComboBoxEdit cbxReleaseType;
        private System.Windows.Forms.RadioButton rbInstallFromMsi;
        private DevExpress.XtraEditors.LabelControl lblMsiFile;
        private DevExpress.XtraEditors.ButtonEdit txtMsiFilePath;
        private DevExpress.XtraEditors.LabelControl lblHttpPort;
        private DevExpress.XtraEditors.SpinEdit seHttpPort;
        private DevExpress.XtraEditors.LabelControl lblTcpPort;
        private DevExpress.XtraEditors.SpinEdit seTcpPort;
        private DevExpress.XtraEditors.LabelControl lblRecordingPath;
        private DevExpress.XtraEditors.ButtonEdit txtRecordingPath;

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
            this.gbGateway = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblGateway = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.openFileDialogMsi = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialogRecording = new System.Windows.Forms.FolderBrowserDialog();
            this.chkInstallGateway = new DevExpress.XtraEditors.CheckEdit();
            this.lblServerName = new DevExpress.XtraEditors.LabelControl();
            this.txtServerName = new DevExpress.XtraEditors.TextEdit();
            this.lblServerDescription = new DevExpress.XtraEditors.LabelControl();
            this.txtServerDescription = new DevExpress.XtraEditors.TextEdit();
            this.rbDownload = new System.Windows.Forms.RadioButton();
            this.lblReleaseType = new DevExpress.XtraEditors.LabelControl();
            this.cbxReleaseType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbInstallFromMsi = new System.Windows.Forms.RadioButton();
            this.lblMsiFile = new DevExpress.XtraEditors.LabelControl();
            this.txtMsiFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.lblHttpPort = new DevExpress.XtraEditors.LabelControl();
            this.seHttpPort = new DevExpress.XtraEditors.SpinEdit();
            this.lblTcpPort = new DevExpress.XtraEditors.LabelControl();
            this.seTcpPort = new DevExpress.XtraEditors.SpinEdit();
            this.lblRecordingPath = new DevExpress.XtraEditors.LabelControl();
            this.txtRecordingPath = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gbGateway)).BeginInit();
            this.gbGateway.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstallGateway.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsiFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHttpPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTcpPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecordingPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gbGateway
            // 
            this.gbGateway.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gbGateway.Controls.Add(this.tableLayoutPanel1);
            this.gbGateway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbGateway.Location = new System.Drawing.Point(0, 0);
            this.gbGateway.Name = "gbGateway";
            this.gbGateway.ShowCaption = false;
            this.gbGateway.Size = new System.Drawing.Size(559, 340);
            this.gbGateway.TabIndex = 0;
            this.gbGateway.Text = "Daldevel Gateway";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblGateway, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkInstallGateway, 0, 1);
            this.tableLayoutPanel1.SetColumnSpan(this.chkInstallGateway, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblServerName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtServerName, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblServerDescription, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtServerDescription, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.rbDownload, 0, 4);
            this.tableLayoutPanel1.SetColumnSpan(this.rbDownload, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblReleaseType, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.cbxReleaseType, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.rbInstallFromMsi, 0, 6);
            this.tableLayoutPanel1.SetColumnSpan(this.rbInstallFromMsi, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMsiFile, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtMsiFilePath, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblHttpPort, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.seHttpPort, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblTcpPort, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.seTcpPort, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblRecordingPath, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtRecordingPath, 1, 10);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 12;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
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
            this.tableLayoutPanel1.Size = new System.Drawing.Size(559, 340);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblGateway
            // 
            this.lblGateway.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tableLayoutPanel1.SetColumnSpan(this.lblGateway, 2);
            this.lblGateway.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblGateway.Name = "lblGateway";
            this.lblGateway.Text = "Daldevel Gateway";
            // 
            // chkInstallGateway
            // 
            this.chkInstallGateway.Name = "chkInstallGateway";
            this.chkInstallGateway.TabIndex = 0;
            this.chkInstallGateway.Properties.Caption = "Install Daldevel Gateway";
            this.chkInstallGateway.Size = new System.Drawing.Size(400, 20);
            this.chkInstallGateway.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblServerName
            // 
            this.lblServerName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServerName.Name = "lblServerName";
            this.lblServerName.TabIndex = 1;
            this.lblServerName.Text = "Server name";
            // 
            // txtServerName
            // 
            this.txtServerName.Name = "txtServerName";
            this.txtServerName.TabIndex = 2;
            this.txtServerName.Size = new System.Drawing.Size(320, 20);
            this.txtServerName.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblServerDescription
            // 
            this.lblServerDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblServerDescription.Name = "lblServerDescription";
            this.lblServerDescription.TabIndex = 3;
            this.lblServerDescription.Text = "Server description";
            // 
            // txtServerDescription
            // 
            this.txtServerDescription.Name = "txtServerDescription";
            this.txtServerDescription.TabIndex = 4;
            this.txtServerDescription.Size = new System.Drawing.Size(320, 20);
            this.txtServerDescription.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // rbDownload
            // 
            this.rbDownload.Name = "rbDownload";
            this.rbDownload.TabIndex = 5;
            this.rbDownload.Text = "Download the latest release";
            this.rbDownload.AutoSize = true;
            this.rbDownload.CheckedChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblReleaseType
            // 
            this.lblReleaseType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReleaseType.Name = "lblReleaseType";
            this.lblReleaseType.TabIndex = 6;
            this.lblReleaseType.Text = "Release type";
            // 
            // cbxReleaseType
            // 
            this.cbxReleaseType.Name = "cbxReleaseType";
            this.cbxReleaseType.TabIndex = 7;
            this.cbxReleaseType.Size = new System.Drawing.Size(320, 20);
            this.cbxReleaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxReleaseType.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // rbInstallFromMsi
            // 
            this.rbInstallFromMsi.Name = "rbInstallFromMsi";
            this.rbInstallFromMsi.TabIndex = 8;
            this.rbInstallFromMsi.Text = "Install from an MSI file";
            this.rbInstallFromMsi.AutoSize = true;
            this.rbInstallFromMsi.CheckedChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblMsiFile
            // 
            this.lblMsiFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsiFile.Name = "lblMsiFile";
            this.lblMsiFile.TabIndex = 9;
            this.lblMsiFile.Text = "MSI file";
            // 
            // txtMsiFilePath
            // 
            this.txtMsiFilePath.Name = "txtMsiFilePath";
            this.txtMsiFilePath.TabIndex = 10;
            this.txtMsiFilePath.Size = new System.Drawing.Size(320, 20);
            this.txtMsiFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtMsiFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtMsiFilePath_ButtonClick);
            this.txtMsiFilePath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblHttpPort
            // 
            this.lblHttpPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHttpPort.Name = "lblHttpPort";
            this.lblHttpPort.TabIndex = 11;
            this.lblHttpPort.Text = "HTTP listening port";
            // 
            // seHttpPort
            // 
            this.seHttpPort.Name = "seHttpPort";
            this.seHttpPort.TabIndex = 12;
            this.seHttpPort.Properties.IsFloatValue = false;
            this.seHttpPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seHttpPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.seHttpPort.Size = new System.Drawing.Size(80, 20);
            this.seHttpPort.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblTcpPort
            // 
            this.lblTcpPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTcpPort.Name = "lblTcpPort";
            this.lblTcpPort.TabIndex = 13;
            this.lblTcpPort.Text = "TCP listening port";
            // 
            // seTcpPort
            // 
            this.seTcpPort.Name = "seTcpPort";
            this.seTcpPort.TabIndex = 14;
            this.seTcpPort.Properties.IsFloatValue = false;
            this.seTcpPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.seTcpPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            this.seTcpPort.Size = new System.Drawing.Size(80, 20);
            this.seTcpPort.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // lblRecordingPath
            // 
            this.lblRecordingPath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRecordingPath.Name = "lblRecordingPath";
            this.lblRecordingPath.TabIndex = 15;
            this.lblRecordingPath.Text = "Recording storage path";
            // 
            // txtRecordingPath
            // 
            this.txtRecordingPath.Name = "txtRecordingPath";
            this.txtRecordingPath.TabIndex = 16;
            this.txtRecordingPath.Size = new System.Drawing.Size(320, 20);
            this.txtRecordingPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtRecordingPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtRecordingPath_ButtonClick);
            this.txtRecordingPath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // openFileDialogMsi
            // 
            this.openFileDialogMsi.Filter = "MSI files|*.msi|All files|*.*";
            // 
            // UCDaldevelGatewayInstallation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbGateway);
            this.Name = "UCDaldevelGatewayInstallation";
            this.Size = new System.Drawing.Size(559, 340);
            ((System.ComponentModel.ISupportInitialize)(this.gbGateway)).EndInit();
            this.gbGateway.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkInstallGateway.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsiFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHttpPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTcpPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtRecordingPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
