namespace SOLROTIA.Console.UI.Form.IISFeatures
{
    partial class FrmIISFeatures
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
            this.gridControlFeatures = new DevExpress.XtraGrid.GridControl();
            this.gridViewFeatures = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFeature = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstalled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.saveFileDialogDiagnostic = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlFeatures
            // 
            this.gridControlFeatures.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlFeatures.Location = new System.Drawing.Point(0, 53);
            this.gridControlFeatures.MainView = this.gridViewFeatures;
            this.gridControlFeatures.Name = "gridControlFeatures";
            this.gridControlFeatures.Size = new System.Drawing.Size(434, 275);
            this.gridControlFeatures.TabIndex = 0;
            // 
            // gridViewFeatures
            // 
            this.gridViewFeatures.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFeature,
            this.colInstalled});
            this.gridViewFeatures.Name = "gridViewFeatures";
            this.gridViewFeatures.OptionsBehavior.Editable = false;
            this.gridViewFeatures.OptionsView.ShowGroupPanel = false;
            // 
            // colFeature
            // 
            this.colFeature.Caption = "Feature";
            this.colFeature.FieldName = "Feature";
            this.colFeature.Name = "colFeature";
            this.colFeature.Visible = true;
            this.colFeature.VisibleIndex = 0;
            // 
            // colInstalled
            // 
            this.colInstalled.Caption = "Installed";
            this.colInstalled.FieldName = "Installed";
            this.colInstalled.Name = "colInstalled";
            this.colInstalled.Visible = true;
            this.colInstalled.VisibleIndex = 1;
            // 
            // saveFileDialogDiagnostic
            // 
            this.saveFileDialogDiagnostic.DefaultExt = "zip";
            this.saveFileDialogDiagnostic.Filter = "Zip files|*.zip|All files|*.*";
            // 
            // FrmIISFeatures
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 361);
            this.Controls.Add(this.gridControlFeatures);
            this.MinimumSize = new System.Drawing.Size(436, 393);
            this.Name = "FrmIISFeatures";
            this.Text = "IIS Features";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.gridControlFeatures, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gridControlFeatures;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFeatures;
        private DevExpress.XtraGrid.Columns.GridColumn colFeature;
        private DevExpress.XtraGrid.Columns.GridColumn colInstalled;
        private System.Windows.Forms.SaveFileDialog saveFileDialogDiagnostic;
    }
}
