namespace SOLROTIA.Console.UI.UserControls
{
    partial class UCListenersConfigurationGatewayInstall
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbxTcpListenerProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxHttpListenerProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAccessUri = new DevExpress.XtraEditors.LabelControl();
            this.lblDaldevelGatewayListeners = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblHttpListener = new DevExpress.XtraEditors.LabelControl();
            this.lblTcpListener = new DevExpress.XtraEditors.LabelControl();
            this.lblCertificateConfiguration = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.lblCertificateFile = new DevExpress.XtraEditors.LabelControl();
            this.lblCertificatePassword2 = new DevExpress.XtraEditors.LabelControl();
            this.lblPrivateKeyFile = new DevExpress.XtraEditors.LabelControl();
            this.txtCertificateFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.txtCertificatePrivateKeyFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.seExternalUrlPort = new DevExpress.XtraEditors.SpinEdit();
            this.seHttpListenerPort = new DevExpress.XtraEditors.SpinEdit();
            this.seTcpListenerPort = new DevExpress.XtraEditors.SpinEdit();
            this.cbxExternalUrlProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtExternalUrlHost = new DevExpress.XtraEditors.TextEdit();
            this.txtHttpListenerHost = new DevExpress.XtraEditors.TextEdit();
            this.txtTcpListenerHost = new DevExpress.XtraEditors.TextEdit();
            this.txtCertificatePassword = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.imgInformation = new System.Windows.Forms.PictureBox();
            this.lblDaldevelGatewayDocumentation = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.ofdCertificateFile = new System.Windows.Forms.OpenFileDialog();
            this.ofdCertificatePrivateKeyFile = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTcpListenerProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxHttpListenerProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificateFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePrivateKeyFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seExternalUrlPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHttpListenerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTcpListenerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxExternalUrlProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExternalUrlHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHttpListenerHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTcpListenerHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePassword.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbxTcpListenerProtocol, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbxHttpListenerProtocol, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblAccessUri, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblDaldevelGatewayListeners, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblHttpListener, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblTcpListener, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateConfiguration, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificateFile, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblCertificatePassword2, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblPrivateKeyFile, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificateFilePath, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificatePrivateKeyFilePath, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.seExternalUrlPort, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.seHttpListenerPort, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.seTcpListenerPort, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.cbxExternalUrlProtocol, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtExternalUrlHost, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtHttpListenerHost, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtTcpListenerHost, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtCertificatePassword, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(604, 322);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbxTcpListenerProtocol
            // 
            this.cbxTcpListenerProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxTcpListenerProtocol.EditValue = "tcp";
            this.cbxTcpListenerProtocol.Enabled = false;
            this.cbxTcpListenerProtocol.Location = new System.Drawing.Point(158, 151);
            this.cbxTcpListenerProtocol.Name = "cbxTcpListenerProtocol";
            this.cbxTcpListenerProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxTcpListenerProtocol.Properties.Items.AddRange(new object[] {
            "tcp"});
            this.cbxTcpListenerProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxTcpListenerProtocol.Size = new System.Drawing.Size(94, 20);
            this.cbxTcpListenerProtocol.TabIndex = 24;
            this.cbxTcpListenerProtocol.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // cbxHttpListenerProtocol
            // 
            this.cbxHttpListenerProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxHttpListenerProtocol.EditValue = "https";
            this.cbxHttpListenerProtocol.Location = new System.Drawing.Point(158, 125);
            this.cbxHttpListenerProtocol.Name = "cbxHttpListenerProtocol";
            this.cbxHttpListenerProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxHttpListenerProtocol.Properties.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cbxHttpListenerProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxHttpListenerProtocol.Size = new System.Drawing.Size(94, 20);
            this.cbxHttpListenerProtocol.TabIndex = 3;
            this.cbxHttpListenerProtocol.EditValueChanged += new System.EventHandler(this.CbxHttpListenerProtocol_EditValueChanged);
            // 
            // lblAccessUri
            // 
            this.lblAccessUri.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblAccessUri.Location = new System.Drawing.Point(13, 59);
            this.lblAccessUri.Name = "lblAccessUri";
            this.lblAccessUri.Size = new System.Drawing.Size(139, 20);
            this.lblAccessUri.TabIndex = 0;
            this.lblAccessUri.Text = "Access URI";
            // 
            // lblDaldevelGatewayListeners
            // 
            this.lblDaldevelGatewayListeners.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblDaldevelGatewayListeners, 4);
            this.lblDaldevelGatewayListeners.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblDaldevelGatewayListeners.LineVisible = true;
            this.lblDaldevelGatewayListeners.Location = new System.Drawing.Point(13, 106);
            this.lblDaldevelGatewayListeners.Name = "lblDaldevelGatewayListeners";
            this.lblDaldevelGatewayListeners.Size = new System.Drawing.Size(578, 13);
            this.lblDaldevelGatewayListeners.TabIndex = 1;
            this.lblDaldevelGatewayListeners.Text = "Daldevel Gateway Listeners";
            // 
            // lblHttpListener
            // 
            this.lblHttpListener.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblHttpListener.Location = new System.Drawing.Point(13, 125);
            this.lblHttpListener.Name = "lblHttpListener";
            this.lblHttpListener.Size = new System.Drawing.Size(139, 20);
            this.lblHttpListener.TabIndex = 2;
            this.lblHttpListener.Text = "HTTP listener";
            // 
            // lblTcpListener
            // 
            this.lblTcpListener.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTcpListener.Location = new System.Drawing.Point(13, 151);
            this.lblTcpListener.Name = "lblTcpListener";
            this.lblTcpListener.Size = new System.Drawing.Size(139, 20);
            this.lblTcpListener.TabIndex = 3;
            this.lblTcpListener.Text = "TCP listener";
            // 
            // lblCertificateConfiguration
            // 
            this.lblCertificateConfiguration.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblCertificateConfiguration, 4);
            this.lblCertificateConfiguration.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCertificateConfiguration.LineVisible = true;
            this.lblCertificateConfiguration.Location = new System.Drawing.Point(13, 198);
            this.lblCertificateConfiguration.Name = "lblCertificateConfiguration";
            this.lblCertificateConfiguration.Size = new System.Drawing.Size(578, 13);
            this.lblCertificateConfiguration.TabIndex = 4;
            this.lblCertificateConfiguration.Text = "Certificate configuration";
            // 
            // lblCertificateFile
            // 
            this.lblCertificateFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificateFile.Location = new System.Drawing.Point(13, 217);
            this.lblCertificateFile.Name = "lblCertificateFile";
            this.lblCertificateFile.Size = new System.Drawing.Size(139, 20);
            this.lblCertificateFile.TabIndex = 5;
            this.lblCertificateFile.Text = "Certificate file";
            // 
            // lblCertificatePassword2
            // 
            this.lblCertificatePassword2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCertificatePassword2.Location = new System.Drawing.Point(13, 243);
            this.lblCertificatePassword2.Name = "lblCertificatePassword2";
            this.lblCertificatePassword2.Size = new System.Drawing.Size(139, 20);
            this.lblCertificatePassword2.TabIndex = 6;
            this.lblCertificatePassword2.Text = "Certificate password";
            // 
            // lblPrivateKeyFile
            // 
            this.lblPrivateKeyFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrivateKeyFile.Location = new System.Drawing.Point(13, 269);
            this.lblPrivateKeyFile.Name = "lblPrivateKeyFile";
            this.lblPrivateKeyFile.Size = new System.Drawing.Size(139, 20);
            this.lblPrivateKeyFile.TabIndex = 7;
            this.lblPrivateKeyFile.Text = "Private key file";
            // 
            // txtCertificateFilePath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtCertificateFilePath, 3);
            this.txtCertificateFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCertificateFilePath.Location = new System.Drawing.Point(158, 217);
            this.txtCertificateFilePath.Name = "txtCertificateFilePath";
            this.txtCertificateFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCertificateFilePath.Size = new System.Drawing.Size(433, 20);
            this.txtCertificateFilePath.TabIndex = 6;
            this.txtCertificateFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtCertificateFilePath_ButtonClick);
            this.txtCertificateFilePath.EditValueChanged += new System.EventHandler(this.TxtCertificateFilePath_EditValueChanged);
            // 
            // txtCertificatePrivateKeyFilePath
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtCertificatePrivateKeyFilePath, 3);
            this.txtCertificatePrivateKeyFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCertificatePrivateKeyFilePath.Location = new System.Drawing.Point(158, 269);
            this.txtCertificatePrivateKeyFilePath.Name = "txtCertificatePrivateKeyFilePath";
            this.txtCertificatePrivateKeyFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtCertificatePrivateKeyFilePath.Size = new System.Drawing.Size(433, 20);
            this.txtCertificatePrivateKeyFilePath.TabIndex = 8;
            this.txtCertificatePrivateKeyFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtCertificatePrivateKeyFilePath_ButtonClick);
            this.txtCertificatePrivateKeyFilePath.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // seExternalUrlPort
            // 
            this.seExternalUrlPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seExternalUrlPort.Location = new System.Drawing.Point(497, 59);
            this.seExternalUrlPort.Name = "seExternalUrlPort";
            this.seExternalUrlPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seExternalUrlPort.Properties.MaskSettings.Set("mask", "D0");
            this.seExternalUrlPort.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seExternalUrlPort.Size = new System.Drawing.Size(94, 20);
            this.seExternalUrlPort.TabIndex = 2;
            this.seExternalUrlPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // seHttpListenerPort
            // 
            this.seHttpListenerPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seHttpListenerPort.Location = new System.Drawing.Point(497, 125);
            this.seHttpListenerPort.Name = "seHttpListenerPort";
            this.seHttpListenerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seHttpListenerPort.Properties.MaskSettings.Set("mask", "D0");
            this.seHttpListenerPort.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seHttpListenerPort.Size = new System.Drawing.Size(94, 20);
            this.seHttpListenerPort.TabIndex = 4;
            this.seHttpListenerPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // seTcpListenerPort
            // 
            this.seTcpListenerPort.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seTcpListenerPort.Location = new System.Drawing.Point(497, 151);
            this.seTcpListenerPort.Name = "seTcpListenerPort";
            this.seTcpListenerPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.seTcpListenerPort.Properties.MaskSettings.Set("mask", "D0");
            this.seTcpListenerPort.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.seTcpListenerPort.Size = new System.Drawing.Size(94, 20);
            this.seTcpListenerPort.TabIndex = 5;
            this.seTcpListenerPort.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // cbxExternalUrlProtocol
            // 
            this.cbxExternalUrlProtocol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxExternalUrlProtocol.EditValue = "https";
            this.cbxExternalUrlProtocol.Location = new System.Drawing.Point(158, 59);
            this.cbxExternalUrlProtocol.Name = "cbxExternalUrlProtocol";
            this.cbxExternalUrlProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxExternalUrlProtocol.Properties.Items.AddRange(new object[] {
            "https",
            "http"});
            this.cbxExternalUrlProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxExternalUrlProtocol.Size = new System.Drawing.Size(94, 20);
            this.cbxExternalUrlProtocol.TabIndex = 0;
            this.cbxExternalUrlProtocol.EditValueChanged += new System.EventHandler(this.CbxExternalUrlProtocol_EditValueChanged);
            // 
            // txtExternalUrlHost
            // 
            this.txtExternalUrlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtExternalUrlHost.Location = new System.Drawing.Point(258, 59);
            this.txtExternalUrlHost.Name = "txtExternalUrlHost";
            this.txtExternalUrlHost.Size = new System.Drawing.Size(233, 20);
            this.txtExternalUrlHost.TabIndex = 1;
            this.txtExternalUrlHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // txtHttpListenerHost
            // 
            this.txtHttpListenerHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHttpListenerHost.EditValue = "0.0.0.0";
            this.txtHttpListenerHost.Enabled = false;
            this.txtHttpListenerHost.Location = new System.Drawing.Point(258, 125);
            this.txtHttpListenerHost.Name = "txtHttpListenerHost";
            this.txtHttpListenerHost.Size = new System.Drawing.Size(233, 20);
            this.txtHttpListenerHost.TabIndex = 26;
            this.txtHttpListenerHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // txtTcpListenerHost
            // 
            this.txtTcpListenerHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtTcpListenerHost.EditValue = "0.0.0.0";
            this.txtTcpListenerHost.Enabled = false;
            this.txtTcpListenerHost.Location = new System.Drawing.Point(258, 151);
            this.txtTcpListenerHost.Name = "txtTcpListenerHost";
            this.txtTcpListenerHost.Size = new System.Drawing.Size(233, 20);
            this.txtTcpListenerHost.TabIndex = 27;
            this.txtTcpListenerHost.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // txtCertificatePassword
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.txtCertificatePassword, 3);
            this.txtCertificatePassword.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtCertificatePassword.Location = new System.Drawing.Point(158, 243);
            this.txtCertificatePassword.Name = "txtCertificatePassword";
            this.txtCertificatePassword.Properties.UseSystemPasswordChar = true;
            this.txtCertificatePassword.Size = new System.Drawing.Size(433, 20);
            this.txtCertificatePassword.TabIndex = 7;
            this.txtCertificatePassword.EditValueChanged += new System.EventHandler(this.ControlEdit_EditValueChanged);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 4);
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 46F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.imgInformation, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDaldevelGatewayDocumentation, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(13, 13);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(578, 40);
            this.tableLayoutPanel2.TabIndex = 28;
            // 
            // imgInformation
            // 
            this.imgInformation.Dock = System.Windows.Forms.DockStyle.Left;
            this.imgInformation.Location = new System.Drawing.Point(3, 3);
            this.imgInformation.Name = "imgInformation";
            this.imgInformation.Size = new System.Drawing.Size(36, 34);
            this.imgInformation.TabIndex = 145;
            this.imgInformation.TabStop = false;
            // 
            // lblDaldevelGatewayDocumentation
            // 
            this.lblDaldevelGatewayDocumentation.Appearance.LinkColor = System.Drawing.Color.Blue;
            this.lblDaldevelGatewayDocumentation.Appearance.Options.UseLinkColor = true;
            this.lblDaldevelGatewayDocumentation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDaldevelGatewayDocumentation.Location = new System.Drawing.Point(49, 3);
            this.lblDaldevelGatewayDocumentation.Name = "lblDaldevelGatewayDocumentation";
            this.lblDaldevelGatewayDocumentation.Size = new System.Drawing.Size(529, 26);
            this.lblDaldevelGatewayDocumentation.TabIndex = 146;
            this.lblDaldevelGatewayDocumentation.Text = "Daldevel Gateway can be deployed in many different ways, please refer to the <href=https://docs.gateway-product.example/redirection/gateway-deployment>documentation</href> for more details";
            this.lblDaldevelGatewayDocumentation.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblDaldevelGatewayDocumentation_HyperlinkClick);
            // 
            // ofdCertificateFile
            // 
            this.ofdCertificateFile.Filter = "PFX Files (*.pfx;*.p12)|*.pfx;*.p12|Certificate Files (*.pem;*.crt)|*.pem;*.crt";
            // 
            // ofdCertificatePrivateKeyFile
            // 
            this.ofdCertificatePrivateKeyFile.Filter = "Private Key Files (*.key)|*.key";
            // 
            // UCListenersConfigurationGatewayInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCListenersConfigurationGatewayInstall";
            this.Size = new System.Drawing.Size(604, 322);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxTcpListenerProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxHttpListenerProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificateFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePrivateKeyFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seExternalUrlPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seHttpListenerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seTcpListenerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxExternalUrlProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExternalUrlHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHttpListenerHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTcpListenerHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCertificatePassword.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgInformation)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblAccessUri;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblDaldevelGatewayListeners;
        private DevExpress.XtraEditors.LabelControl lblHttpListener;
        private DevExpress.XtraEditors.LabelControl lblTcpListener;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblCertificateConfiguration;
        private DevExpress.XtraEditors.LabelControl lblCertificateFile;
        private DevExpress.XtraEditors.LabelControl lblCertificatePassword2;
        private DevExpress.XtraEditors.LabelControl lblPrivateKeyFile;
        private DevExpress.XtraEditors.ButtonEdit txtCertificateFilePath;
        private DevExpress.XtraEditors.ButtonEdit txtCertificatePrivateKeyFilePath;
        private DevExpress.XtraEditors.SpinEdit seExternalUrlPort;
        private DevExpress.XtraEditors.SpinEdit seHttpListenerPort;
        private DevExpress.XtraEditors.SpinEdit seTcpListenerPort;
        private DevExpress.XtraEditors.ComboBoxEdit cbxTcpListenerProtocol;
        private DevExpress.XtraEditors.ComboBoxEdit cbxHttpListenerProtocol;
        private DevExpress.XtraEditors.ComboBoxEdit cbxExternalUrlProtocol;
        private System.Windows.Forms.OpenFileDialog ofdCertificateFile;
        private System.Windows.Forms.OpenFileDialog ofdCertificatePrivateKeyFile;
        private DevExpress.XtraEditors.TextEdit txtExternalUrlHost;
        private DevExpress.XtraEditors.TextEdit txtHttpListenerHost;
        private DevExpress.XtraEditors.TextEdit txtTcpListenerHost;
        private DevExpress.XtraEditors.TextEdit txtCertificatePassword;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.PictureBox imgInformation;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblDaldevelGatewayDocumentation;
    }
}
