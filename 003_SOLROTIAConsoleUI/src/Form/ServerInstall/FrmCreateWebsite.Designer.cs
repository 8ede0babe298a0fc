namespace SOLROTIA.Console.UI.Form.ServerInstall
{
    partial class FrmCreateWebsite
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
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            lblSiteName = new DevExpress.XtraEditors.LabelControl();
            txtSiteName = new DevExpress.XtraEditors.TextEdit();
            lblBindingInformation = new Controls.LineLabelControl();
            tlpBindingInformation = new System.Windows.Forms.TableLayoutPanel();
            lblProtocol = new DevExpress.XtraEditors.LabelControl();
            lblIPAddress = new DevExpress.XtraEditors.LabelControl();
            lblPort = new DevExpress.XtraEditors.LabelControl();
            lblHostName = new DevExpress.XtraEditors.LabelControl();
            lblCertificate = new DevExpress.XtraEditors.LabelControl();
            cbxProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            cbxIpAddress = new DevExpress.XtraEditors.ComboBoxEdit();
            cbxCertificate = new DevExpress.XtraEditors.ComboBoxEdit();
            txtPort = new DevExpress.XtraEditors.SpinEdit();
            txtHostName = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).BeginInit();
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)txtSiteName.Properties).BeginInit();
            tlpBindingInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)cbxProtocol.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxIpAddress.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)cbxCertificate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtHostName.Properties).BeginInit();
            SuspendLayout();
            // 
            // panelControlFooter
            // 
            panelControlFooter.Location = new System.Drawing.Point(0, 322);
            panelControlFooter.Size = new System.Drawing.Size(478, 33);
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Controls.Add(lblSiteName, 0, 0);
            tlpMain.Controls.Add(txtSiteName, 1, 0);
            tlpMain.Controls.Add(lblBindingInformation, 0, 1);
            tlpMain.Controls.Add(tlpBindingInformation, 0, 2);
            tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpMain.Location = new System.Drawing.Point(0, 53);
            tlpMain.Name = "tlpMain";
            tlpMain.Padding = new System.Windows.Forms.Padding(5);
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpMain.Size = new System.Drawing.Size(478, 269);
            tlpMain.TabIndex = 2;
            // 
            // lblSiteName
            // 
            lblSiteName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            lblSiteName.Dock = System.Windows.Forms.DockStyle.Fill;
            lblSiteName.Location = new System.Drawing.Point(8, 8);
            lblSiteName.Name = "lblSiteName";
            lblSiteName.Size = new System.Drawing.Size(144, 20);
            lblSiteName.TabIndex = 0;
            lblSiteName.Text = "Site Name";
            // 
            // txtSiteName
            // 
            txtSiteName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtSiteName.Location = new System.Drawing.Point(158, 8);
            txtSiteName.Margin = new System.Windows.Forms.Padding(3, 3, 25, 3);
            txtSiteName.Name = "txtSiteName";
            txtSiteName.Size = new System.Drawing.Size(290, 20);
            txtSiteName.TabIndex = 0;
            txtSiteName.EditValueChanged += Control_EditValueChanged;
            // 
            // lblBindingInformation
            // 
            lblBindingInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            tlpMain.SetColumnSpan(lblBindingInformation, 2);
            lblBindingInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblBindingInformation.LineVisible = true;
            lblBindingInformation.Location = new System.Drawing.Point(8, 55);
            lblBindingInformation.Name = "lblBindingInformation";
            lblBindingInformation.Size = new System.Drawing.Size(462, 13);
            lblBindingInformation.TabIndex = 3;
            lblBindingInformation.Text = "Binding Information";
            // 
            // tlpBindingInformation
            // 
            tlpBindingInformation.ColumnCount = 3;
            tlpMain.SetColumnSpan(tlpBindingInformation, 2);
            tlpBindingInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tlpBindingInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tlpBindingInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            tlpBindingInformation.Controls.Add(lblProtocol, 0, 0);
            tlpBindingInformation.Controls.Add(lblIPAddress, 1, 0);
            tlpBindingInformation.Controls.Add(lblPort, 2, 0);
            tlpBindingInformation.Controls.Add(lblHostName, 0, 2);
            tlpBindingInformation.Controls.Add(lblCertificate, 0, 4);
            tlpBindingInformation.Controls.Add(cbxProtocol, 0, 1);
            tlpBindingInformation.Controls.Add(cbxIpAddress, 1, 1);
            tlpBindingInformation.Controls.Add(cbxCertificate, 0, 5);
            tlpBindingInformation.Controls.Add(txtPort, 2, 1);
            tlpBindingInformation.Controls.Add(txtHostName, 0, 3);
            tlpBindingInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            tlpBindingInformation.Location = new System.Drawing.Point(8, 74);
            tlpBindingInformation.Name = "tlpBindingInformation";
            tlpBindingInformation.RowCount = 6;
            tlpBindingInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpBindingInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpBindingInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpBindingInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpBindingInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            tlpBindingInformation.RowStyles.Add(new System.Windows.Forms.RowStyle());
            tlpBindingInformation.Size = new System.Drawing.Size(462, 187);
            tlpBindingInformation.TabIndex = 4;
            // 
            // lblProtocol
            // 
            lblProtocol.Location = new System.Drawing.Point(3, 3);
            lblProtocol.Name = "lblProtocol";
            lblProtocol.Size = new System.Drawing.Size(24, 13);
            lblProtocol.TabIndex = 0;
            lblProtocol.Text = "Type";
            // 
            // lblIPAddress
            // 
            lblIPAddress.Location = new System.Drawing.Point(103, 3);
            lblIPAddress.Name = "lblIPAddress";
            lblIPAddress.Size = new System.Drawing.Size(52, 13);
            lblIPAddress.TabIndex = 1;
            lblIPAddress.Text = "IP Address";
            // 
            // lblPort
            // 
            lblPort.Location = new System.Drawing.Point(365, 3);
            lblPort.Name = "lblPort";
            lblPort.Size = new System.Drawing.Size(20, 13);
            lblPort.TabIndex = 2;
            lblPort.Text = "Port";
            // 
            // lblHostName
            // 
            lblHostName.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblHostName.Location = new System.Drawing.Point(3, 59);
            lblHostName.Name = "lblHostName";
            lblHostName.Size = new System.Drawing.Size(52, 13);
            lblHostName.TabIndex = 3;
            lblHostName.Text = "Host Name";
            // 
            // lblCertificate
            // 
            lblCertificate.Dock = System.Windows.Forms.DockStyle.Bottom;
            lblCertificate.Location = new System.Drawing.Point(3, 115);
            lblCertificate.Name = "lblCertificate";
            lblCertificate.Size = new System.Drawing.Size(70, 13);
            lblCertificate.TabIndex = 4;
            lblCertificate.Text = "SSL Certificate";
            // 
            // cbxProtocol
            // 
            cbxProtocol.EditValue = "https";
            cbxProtocol.Location = new System.Drawing.Point(3, 22);
            cbxProtocol.Name = "cbxProtocol";
            cbxProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbxProtocol.Properties.Items.AddRange(new object[] { "http", "https" });
            cbxProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxProtocol.Size = new System.Drawing.Size(94, 20);
            cbxProtocol.TabIndex = 0;
            cbxProtocol.EditValueChanged += CbxProtocol_EditValueChanged;
            // 
            // cbxIpAddress
            // 
            cbxIpAddress.Dock = System.Windows.Forms.DockStyle.Fill;
            cbxIpAddress.Location = new System.Drawing.Point(103, 22);
            cbxIpAddress.Name = "cbxIpAddress";
            cbxIpAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbxIpAddress.Size = new System.Drawing.Size(256, 20);
            cbxIpAddress.TabIndex = 1;
            cbxIpAddress.EditValueChanged += Control_EditValueChanged;
            // 
            // cbxCertificate
            // 
            tlpBindingInformation.SetColumnSpan(cbxCertificate, 2);
            cbxCertificate.Dock = System.Windows.Forms.DockStyle.Top;
            cbxCertificate.Location = new System.Drawing.Point(3, 134);
            cbxCertificate.Name = "cbxCertificate";
            cbxCertificate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            cbxCertificate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cbxCertificate.Size = new System.Drawing.Size(356, 20);
            cbxCertificate.TabIndex = 4;
            // 
            // txtPort
            // 
            txtPort.EditValue = new decimal(new int[] { 443, 0, 0, 0 });
            txtPort.Location = new System.Drawing.Point(365, 22);
            txtPort.Name = "txtPort";
            txtPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            txtPort.Properties.IsFloatValue = false;
            txtPort.Properties.MaskSettings.Set("mask", "D0");
            txtPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
            txtPort.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            txtPort.Size = new System.Drawing.Size(94, 20);
            txtPort.TabIndex = 2;
            // 
            // txtHostName
            // 
            tlpBindingInformation.SetColumnSpan(txtHostName, 2);
            txtHostName.Dock = System.Windows.Forms.DockStyle.Fill;
            txtHostName.Location = new System.Drawing.Point(3, 78);
            txtHostName.Name = "txtHostName";
            txtHostName.Size = new System.Drawing.Size(356, 20);
            txtHostName.TabIndex = 3;
            // 
            // FrmCreateWebsite
            // 
            AcceptButton = butOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(478, 355);
            Controls.Add(tlpMain);
            MinimumSize = new System.Drawing.Size(480, 387);
            Name = "FrmCreateWebsite";
            Text = "Create Website";
            Shown += FrmCreateWebsite_Shown;
            Controls.SetChildIndex(panelControlFooter, 0);
            Controls.SetChildIndex(tlpMain, 0);
            ((System.ComponentModel.ISupportInitialize)panelControlFooter).EndInit();
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)txtSiteName.Properties).EndInit();
            tlpBindingInformation.ResumeLayout(false);
            tlpBindingInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)cbxProtocol.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxIpAddress.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)cbxCertificate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtHostName.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.LabelControl lblSiteName;
        private DevExpress.XtraEditors.TextEdit txtSiteName;
        private Controls.LineLabelControl lblBindingInformation;
        private System.Windows.Forms.TableLayoutPanel tlpBindingInformation;
        private DevExpress.XtraEditors.LabelControl lblProtocol;
        private DevExpress.XtraEditors.LabelControl lblIPAddress;
        private DevExpress.XtraEditors.LabelControl lblPort;
        private DevExpress.XtraEditors.LabelControl lblHostName;
        private DevExpress.XtraEditors.LabelControl lblCertificate;
        private DevExpress.XtraEditors.ComboBoxEdit cbxProtocol;
        private DevExpress.XtraEditors.ComboBoxEdit cbxIpAddress;
        private DevExpress.XtraEditors.ComboBoxEdit cbxCertificate;
        private DevExpress.XtraEditors.SpinEdit txtPort;
        private DevExpress.XtraEditors.TextEdit txtHostName;
    }
}
