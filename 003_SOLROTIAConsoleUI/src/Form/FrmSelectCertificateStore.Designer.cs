namespace SOLROTIA.Console.UI.Form
{
    partial class FrmSelectCertificateStore
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblStoreLocation;
        private DevExpress.XtraEditors.LabelControl lblStoreName;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStoreLocation;
        private DevExpress.XtraEditors.ComboBoxEdit cbxStoreName;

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
            this.lblStoreLocation = new DevExpress.XtraEditors.LabelControl();
            this.lblStoreName = new DevExpress.XtraEditors.LabelControl();
            this.cbxStoreLocation = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbxStoreName = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStoreLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStoreName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 143);
            this.panelControlFooter.Size = new System.Drawing.Size(372, 33);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblStoreLocation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbxStoreLocation, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblStoreName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbxStoreName, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 53);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(10);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(372, 90);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // lblStoreLocation
            // 
            this.lblStoreLocation.Name = "lblStoreLocation";
            this.lblStoreLocation.TabIndex = 0;
            this.lblStoreLocation.Text = "Store location";
            // 
            // cbxStoreLocation
            // 
            this.cbxStoreLocation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxStoreLocation.Name = "cbxStoreLocation";
            this.cbxStoreLocation.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStoreLocation.TabIndex = 1;
            // 
            // lblStoreName
            // 
            this.lblStoreName.Name = "lblStoreName";
            this.lblStoreName.TabIndex = 2;
            this.lblStoreName.Text = "Store name";
            // 
            // cbxStoreName
            // 
            this.cbxStoreName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbxStoreName.Name = "cbxStoreName";
            this.cbxStoreName.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxStoreName.TabIndex = 3;
            // 
            // FrmSelectCertificateStore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 176);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmSelectCertificateStore";
            this.Text = "Certificate store";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStoreLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxStoreName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
