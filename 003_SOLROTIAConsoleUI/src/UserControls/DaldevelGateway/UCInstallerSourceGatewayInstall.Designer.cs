namespace SOLROTIA.Console.UI.UserControls.DaldevelGateway
{
    partial class UCInstallerSourceGatewayInstall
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
            this.lblSource = new SOLROTIA.Console.UI.Controls.LineLabelControl();
            this.rbDownload = new DevExpress.XtraEditors.CheckEdit();
            this.cbxReleaseType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rbFromMsi = new DevExpress.XtraEditors.CheckEdit();
            this.txtMsiFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.ofdMsiFile = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rbDownload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFromMsi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsiFilePath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblSource, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbDownload, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbxReleaseType, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.rbFromMsi, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtMsiFilePath, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(529, 285);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblSource
            // 
            this.lblSource.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.lblSource, 2);
            this.lblSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSource.LineVisible = true;
            this.lblSource.Location = new System.Drawing.Point(3, 3);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(523, 13);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Source";
            // 
            // rbDownload
            // 
            this.rbDownload.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbDownload.Location = new System.Drawing.Point(3, 22);
            this.rbDownload.Name = "rbDownload";
            this.rbDownload.Properties.Caption = "Download from web";
            this.rbDownload.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton02;
            this.rbDownload.Properties.RadioGroupIndex = 1;
            this.rbDownload.Size = new System.Drawing.Size(174, 20);
            this.rbDownload.TabIndex = 1;
            this.rbDownload.CheckedChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // cbxReleaseType
            // 
            this.cbxReleaseType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxReleaseType.Location = new System.Drawing.Point(183, 22);
            this.cbxReleaseType.Name = "cbxReleaseType";
            this.cbxReleaseType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbxReleaseType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxReleaseType.Size = new System.Drawing.Size(343, 20);
            this.cbxReleaseType.TabIndex = 2;
            this.cbxReleaseType.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // rbFromMsi
            // 
            this.rbFromMsi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rbFromMsi.Location = new System.Drawing.Point(3, 48);
            this.rbFromMsi.Name = "rbFromMsi";
            this.rbFromMsi.Properties.Caption = "Install from MSI";
            this.rbFromMsi.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton02;
            this.rbFromMsi.Properties.RadioGroupIndex = 1;
            this.rbFromMsi.Size = new System.Drawing.Size(174, 20);
            this.rbFromMsi.TabIndex = 3;
            this.rbFromMsi.CheckedChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // txtMsiFilePath
            // 
            this.txtMsiFilePath.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMsiFilePath.Location = new System.Drawing.Point(183, 48);
            this.txtMsiFilePath.Name = "txtMsiFilePath";
            this.txtMsiFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.txtMsiFilePath.Size = new System.Drawing.Size(343, 20);
            this.txtMsiFilePath.TabIndex = 4;
            this.txtMsiFilePath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.TxtMsiFilePath_ButtonClick);
            this.txtMsiFilePath.EditValueChanged += new System.EventHandler(this.Controls_EditValueChanged);
            // 
            // ofdMsiFile
            // 
            this.ofdMsiFile.DefaultExt = "msi";
            this.ofdMsiFile.Filter = "MSI files|*.msi|All files|*.*";
            // 
            // UCInstallerSourceGatewayInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UCInstallerSourceGatewayInstall";
            this.Size = new System.Drawing.Size(529, 285);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rbDownload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxReleaseType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFromMsi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMsiFilePath.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private SOLROTIA.Console.UI.Controls.LineLabelControl lblSource;
        private DevExpress.XtraEditors.CheckEdit rbDownload;
        private DevExpress.XtraEditors.ComboBoxEdit cbxReleaseType;
        private DevExpress.XtraEditors.CheckEdit rbFromMsi;
        private DevExpress.XtraEditors.ButtonEdit txtMsiFilePath;
        private System.Windows.Forms.OpenFileDialog ofdMsiFile;
    }
}
