namespace SOLROTIA.Console.UI.Form.DaldevelGateway;

partial class FrmDaldevelGatewayInstallSideBySide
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
        this.lblServerName = new DevExpress.XtraEditors.LabelControl();
        this.txtServerName = new DevExpress.XtraEditors.TextEdit();
        this.lblServerDescription = new DevExpress.XtraEditors.LabelControl();
        this.txtServerDescription = new DevExpress.XtraEditors.TextEdit();
        this.lblHttpListeningPort = new DevExpress.XtraEditors.LabelControl();
        this.seHttpListenerPort = new DevExpress.XtraEditors.SpinEdit();
        this.lblTcpListeningPort = new DevExpress.XtraEditors.LabelControl();
        this.seTcpListenerPort = new DevExpress.XtraEditors.SpinEdit();
        this.lblRecordingStoragePath = new DevExpress.XtraEditors.LabelControl();
        this.txtRecordingPath = new DevExpress.XtraEditors.ButtonEdit();
        this.lblInstallFromMsi = new DevExpress.XtraEditors.LabelControl();
        this.txtMsiFilePath = new DevExpress.XtraEditors.ButtonEdit();
        this.lblReleaseType = new DevExpress.XtraEditors.LabelControl();
        this.cbxReleaseType = new DevExpress.XtraEditors.ComboBoxEdit();
        this.ofdMsiFile = new System.Windows.Forms.OpenFileDialog();
        this.fbRecordingPath = new System.Windows.Forms.FolderBrowserDialog();
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
        this.tableLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtServerDescription.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.seHttpListenerPort.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.seTcpListenerPort.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRecordingPath.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtMsiFilePath.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).BeginInit();
        this.SuspendLayout();
        // 
        // panelControlFooter
        // 
        this.panelControlFooter.Location = new System.Drawing.Point(0, 366);
        this.panelControlFooter.Size = new System.Drawing.Size(563, 33);
        // 
        // tableLayoutPanel1
        // 
        this.tableLayoutPanel1.ColumnCount = 2;
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
        this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Controls.Add(this.lblServerName, 0, 0);
        this.tableLayoutPanel1.Controls.Add(this.txtServerName, 1, 0);
        this.tableLayoutPanel1.Controls.Add(this.lblServerDescription, 0, 1);
        this.tableLayoutPanel1.Controls.Add(this.txtServerDescription, 1, 1);
        this.tableLayoutPanel1.Controls.Add(this.lblHttpListeningPort, 0, 2);
        this.tableLayoutPanel1.Controls.Add(this.seHttpListenerPort, 1, 2);
        this.tableLayoutPanel1.Controls.Add(this.lblTcpListeningPort, 0, 3);
        this.tableLayoutPanel1.Controls.Add(this.seTcpListenerPort, 1, 3);
        this.tableLayoutPanel1.Controls.Add(this.lblRecordingStoragePath, 0, 4);
        this.tableLayoutPanel1.Controls.Add(this.txtRecordingPath, 1, 4);
        this.tableLayoutPanel1.Controls.Add(this.lblInstallFromMsi, 0, 5);
        this.tableLayoutPanel1.Controls.Add(this.txtMsiFilePath, 1, 5);
        this.tableLayoutPanel1.Controls.Add(this.lblReleaseType, 0, 6);
        this.tableLayoutPanel1.Controls.Add(this.cbxReleaseType, 1, 6);
        this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 53);
        this.tableLayoutPanel1.Name = "tableLayoutPanel1";
        this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(8);
        this.tableLayoutPanel1.RowCount = 8;
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
        this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.tableLayoutPanel1.Size = new System.Drawing.Size(563, 313);
        this.tableLayoutPanel1.TabIndex = 0;
        // 
        // lblServerName
        // 
        this.lblServerName.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblServerName.Name = "lblServerName";
        this.lblServerName.TabIndex = 20;
        this.lblServerName.Text = "Server Name";
        // 
        // txtServerName
        // 
        this.txtServerName.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtServerName.Name = "txtServerName";
        this.txtServerName.TabIndex = 0;
        this.txtServerName.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // lblServerDescription
        // 
        this.lblServerDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblServerDescription.Name = "lblServerDescription";
        this.lblServerDescription.TabIndex = 21;
        this.lblServerDescription.Text = "Server Description";
        // 
        // txtServerDescription
        // 
        this.txtServerDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtServerDescription.Name = "txtServerDescription";
        this.txtServerDescription.TabIndex = 1;
        this.txtServerDescription.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // lblHttpListeningPort
        // 
        this.lblHttpListeningPort.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblHttpListeningPort.Name = "lblHttpListeningPort";
        this.lblHttpListeningPort.TabIndex = 22;
        this.lblHttpListeningPort.Text = "HTTP Listening Port";
        // 
        // seHttpListenerPort
        // 
        this.seHttpListenerPort.Dock = System.Windows.Forms.DockStyle.Fill;
        this.seHttpListenerPort.Name = "seHttpListenerPort";
        this.seHttpListenerPort.TabIndex = 2;
        this.seHttpListenerPort.Properties.MinValue = 1;
        this.seHttpListenerPort.Properties.MaxValue = 65535;
        this.seHttpListenerPort.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // lblTcpListeningPort
        // 
        this.lblTcpListeningPort.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblTcpListeningPort.Name = "lblTcpListeningPort";
        this.lblTcpListeningPort.TabIndex = 23;
        this.lblTcpListeningPort.Text = "TCP Listening Port";
        // 
        // seTcpListenerPort
        // 
        this.seTcpListenerPort.Dock = System.Windows.Forms.DockStyle.Fill;
        this.seTcpListenerPort.Name = "seTcpListenerPort";
        this.seTcpListenerPort.TabIndex = 3;
        this.seTcpListenerPort.Properties.MinValue = 1;
        this.seTcpListenerPort.Properties.MaxValue = 65535;
        this.seTcpListenerPort.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // lblRecordingStoragePath
        // 
        this.lblRecordingStoragePath.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblRecordingStoragePath.Name = "lblRecordingStoragePath";
        this.lblRecordingStoragePath.TabIndex = 24;
        this.lblRecordingStoragePath.Text = "Recording Storage Path";
        // 
        // txtRecordingPath
        // 
        this.txtRecordingPath.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtRecordingPath.Name = "txtRecordingPath";
        this.txtRecordingPath.TabIndex = 4;
        this.txtRecordingPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        this.txtRecordingPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtRecordingPath_ButtonClick);
        this.txtRecordingPath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // lblInstallFromMsi
        // 
        this.lblInstallFromMsi.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblInstallFromMsi.Name = "lblInstallFromMsi";
        this.lblInstallFromMsi.TabIndex = 25;
        this.lblInstallFromMsi.Text = "Install From MSI";
        // 
        // txtMsiFilePath
        // 
        this.txtMsiFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtMsiFilePath.Name = "txtMsiFilePath";
        this.txtMsiFilePath.TabIndex = 5;
        this.txtMsiFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
        this.txtMsiFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtMsiFilePath_ButtonClick);
        this.txtMsiFilePath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // lblReleaseType
        // 
        this.lblReleaseType.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lblReleaseType.Name = "lblReleaseType";
        this.lblReleaseType.TabIndex = 26;
        this.lblReleaseType.Text = "Release Type";
        // 
        // cbxReleaseType
        // 
        this.cbxReleaseType.Dock = System.Windows.Forms.DockStyle.Fill;
        this.cbxReleaseType.Name = "cbxReleaseType";
        this.cbxReleaseType.TabIndex = 6;
        this.cbxReleaseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        this.cbxReleaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.cbxReleaseType.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
        // 
        // ofdMsiFile
        // 
        this.ofdMsiFile.DefaultExt = "msi";
        this.ofdMsiFile.Filter = "MSI files|*.msi|All files|*.*";
        // 
        // FrmDaldevelGatewayInstallSideBySide
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(563, 399);
        this.Controls.Add(this.tableLayoutPanel1);
        this.MinimumSize = new System.Drawing.Size(565, 431);
        this.Name = "FrmDaldevelGatewayInstallSideBySide";
        this.Text = "Install Daldevel Gateway Side By Side";
        this.Controls.SetChildIndex(this.panelControlFooter, 0);
        this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
        ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
        this.tableLayoutPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtServerDescription.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.seHttpListenerPort.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.seTcpListenerPort.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtRecordingPath.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtMsiFilePath.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).EndInit();
        this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.LabelControl lblServerName;
    private DevExpress.XtraEditors.TextEdit txtServerName;
    private DevExpress.XtraEditors.LabelControl lblServerDescription;
    private DevExpress.XtraEditors.TextEdit txtServerDescription;
    private DevExpress.XtraEditors.LabelControl lblHttpListeningPort;
    private DevExpress.XtraEditors.SpinEdit seHttpListenerPort;
    private DevExpress.XtraEditors.LabelControl lblTcpListeningPort;
    private DevExpress.XtraEditors.SpinEdit seTcpListenerPort;
    private DevExpress.XtraEditors.LabelControl lblRecordingStoragePath;
    private DevExpress.XtraEditors.ButtonEdit txtRecordingPath;
    private DevExpress.XtraEditors.LabelControl lblInstallFromMsi;
    private DevExpress.XtraEditors.ButtonEdit txtMsiFilePath;
    private DevExpress.XtraEditors.LabelControl lblReleaseType;
    private DevExpress.XtraEditors.ComboBoxEdit cbxReleaseType;
    private System.Windows.Forms.OpenFileDialog ofdMsiFile;
    private System.Windows.Forms.FolderBrowserDialog fbRecordingPath;
}
