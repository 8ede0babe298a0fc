namespace SOLROTIA.Console.UI.Form.AccessUri
{
    partial class FrmAccessUris
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gcAccessUris;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAccessUris;
        private DevExpress.XtraGrid.Columns.GridColumn gbUrl;
        private System.Windows.Forms.BindingSource bindingSourceAccessUris;
        private System.Windows.Forms.FlowLayoutPanel flowButtons;
        private DevExpress.XtraEditors.SimpleButton butAdd;
        private DevExpress.XtraEditors.SimpleButton butEdit;
        private DevExpress.XtraEditors.SimpleButton butRemove;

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
            this.components = new System.ComponentModel.Container();
            this.gcAccessUris = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceAccessUris = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewAccessUris = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gbUrl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.flowButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.butAdd = new DevExpress.XtraEditors.SimpleButton();
            this.butEdit = new DevExpress.XtraEditors.SimpleButton();
            this.butRemove = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAccessUris)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAccessUris)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccessUris)).BeginInit();
            this.flowButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlFooter
            // 
            this.panelControlFooter.Location = new System.Drawing.Point(0, 288);
            this.panelControlFooter.Size = new System.Drawing.Size(484, 33);
            // 
            // gcAccessUris
            // 
            this.gcAccessUris.DataSource = this.bindingSourceAccessUris;
            this.gcAccessUris.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcAccessUris.Location = new System.Drawing.Point(0, 53);
            this.gcAccessUris.MainView = this.gridViewAccessUris;
            this.gcAccessUris.Name = "gcAccessUris";
            this.gcAccessUris.Size = new System.Drawing.Size(384, 235);
            this.gcAccessUris.TabIndex = 2;
            this.gcAccessUris.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAccessUris});
            // 
            // gridViewAccessUris
            // 
            this.gridViewAccessUris.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gbUrl});
            this.gridViewAccessUris.GridControl = this.gcAccessUris;
            this.gridViewAccessUris.Name = "gridViewAccessUris";
            this.gridViewAccessUris.OptionsBehavior.Editable = false;
            this.gridViewAccessUris.OptionsCustomization.AllowFilter = false;
            this.gridViewAccessUris.OptionsCustomization.AllowGroup = false;
            this.gridViewAccessUris.OptionsView.ShowGroupPanel = false;
            this.gridViewAccessUris.DoubleClick += new System.EventHandler(this.ButEdit_Click);
            // 
            // gbUrl
            // 
            this.gbUrl.Caption = "Url";
            this.gbUrl.FieldName = "Url";
            this.gbUrl.Name = "gbUrl";
            this.gbUrl.OptionsColumn.AllowEdit = false;
            this.gbUrl.Visible = true;
            this.gbUrl.VisibleIndex = 0;
            // 
            // flowButtons
            // 
            this.flowButtons.Controls.Add(this.butAdd);
            this.flowButtons.Controls.Add(this.butEdit);
            this.flowButtons.Controls.Add(this.butRemove);
            this.flowButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowButtons.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowButtons.Location = new System.Drawing.Point(384, 53);
            this.flowButtons.Name = "flowButtons";
            this.flowButtons.Padding = new System.Windows.Forms.Padding(6);
            this.flowButtons.Size = new System.Drawing.Size(100, 235);
            this.flowButtons.TabIndex = 3;
            // 
            // butAdd
            // 
            this.butAdd.Name = "butAdd";
            this.butAdd.Size = new System.Drawing.Size(85, 23);
            this.butAdd.TabIndex = 0;
            this.butAdd.Text = "Add";
            this.butAdd.Click += new System.EventHandler(this.ButAdd_Click);
            // 
            // butEdit
            // 
            this.butEdit.Name = "butEdit";
            this.butEdit.Size = new System.Drawing.Size(85, 23);
            this.butEdit.TabIndex = 1;
            this.butEdit.Text = "Edit";
            this.butEdit.Click += new System.EventHandler(this.ButEdit_Click);
            // 
            // butRemove
            // 
            this.butRemove.Name = "butRemove";
            this.butRemove.Size = new System.Drawing.Size(85, 23);
            this.butRemove.TabIndex = 2;
            this.butRemove.Text = "Remove";
            this.butRemove.Click += new System.EventHandler(this.ButRemove_Click);
            // 
            // FrmAccessUris
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 321);
            this.Controls.Add(this.gcAccessUris);
            this.Controls.Add(this.flowButtons);
            this.MinimumSize = new System.Drawing.Size(420, 300);
            this.Name = "FrmAccessUris";
            this.Text = "Access URIs";
            this.Controls.SetChildIndex(this.panelControlFooter, 0);
            this.Controls.SetChildIndex(this.flowButtons, 0);
            this.Controls.SetChildIndex(this.gcAccessUris, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlFooter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcAccessUris)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAccessUris)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAccessUris)).EndInit();
            this.flowButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
