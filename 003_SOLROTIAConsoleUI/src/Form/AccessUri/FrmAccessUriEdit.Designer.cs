namespace SOLROTIA.Console.UI.Form.AccessUri
{
    public partial class FrmAccessUriEdit
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private DevExpress.XtraEditors.LabelControl lblUri;
        private DevExpress.XtraEditors.TextEdit txtAccessUriHost;
        private DevExpress.XtraEditors.ComboBoxEdit cbxAccessUriProtocol;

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
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lblUri = new DevExpress.XtraEditors.LabelControl();
            this.txtAccessUriHost = new DevExpress.XtraEditors.TextEdit();
            this.cbxAccessUriProtocol = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUriHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAccessUriProtocol.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 163);
            this.panelControlFooter.Size = new System.Drawing.Size(372, 33);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpMain.Controls.Add(this.lblUri, 0, 0);
            this.tlpMain.Controls.Add(this.txtAccessUriHost, 2, 0);
            this.tlpMain.Controls.Add(this.cbxAccessUriProtocol, 1, 0);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpMain.Location = new System.Drawing.Point(0, 53);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 2;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(372, 143);
            this.tlpMain.TabIndex = 0;
            // 
            // lblUri
            // 
            this.lblUri.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUri.Location = new System.Drawing.Point(10, 3);
            this.lblUri.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.lblUri.Name = "lblUri";
            this.lblUri.Size = new System.Drawing.Size(87, 20);
            this.lblUri.TabIndex = 0;
            this.lblUri.Text = "URI";
            // 
            // txtAccessUriHost
            // 
            this.txtAccessUriHost.Location = new System.Drawing.Point(163, 3);
            this.txtAccessUriHost.Name = "txtAccessUriHost";
            this.txtAccessUriHost.Size = new System.Drawing.Size(176, 20);
            this.txtAccessUriHost.TabIndex = 0;
            // 
            // cbxAccessUriProtocol
            // 
            this.cbxAccessUriProtocol.EditValue = "https";
            this.cbxAccessUriProtocol.Location = new System.Drawing.Point(103, 3);
            this.cbxAccessUriProtocol.Name = "cbxAccessUriProtocol";
            this.cbxAccessUriProtocol.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cbxAccessUriProtocol.Properties.Items.AddRange(new object[] { "https", "http" });
            this.cbxAccessUriProtocol.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbxAccessUriProtocol.Size = new System.Drawing.Size(54, 20);
            this.cbxAccessUriProtocol.TabIndex = 141;
            this.cbxAccessUriProtocol.EditValueChanged += new System.EventHandler(this.cbxAccessUriProtocol_EditValueChanged);
            // 
            // FrmAccessUriEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 196);
            this.Controls.Add(this.tlpMain);
            this.MinimumSize = new System.Drawing.Size(374, 228);
            this.Name = "FrmAccessUriEdit";
            this.Text = "FrmAccessUriEdit";
            this.Controls.SetChildIndex(this.tlpMain, 0);
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAccessUriHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxAccessUriProtocol.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
